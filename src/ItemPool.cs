/*
 * Gives access to the item pool named "ItemPool"; RestoreAll hands every active item under that
 * pool back through restore.
 */
using JalveTia.Comp;
using JalveTia.Pool;
using UnityEngine;

/// <summary>
/// 道具的对象池（池名 "ItemPool"）；RestoreAll 把取出的道具全部收回
/// </summary>
public class ItemPool : BaseBehavior
{
    public static ItemPool _instance;

    [Tooltip("组件对象池")]
    Pool_Comp m_compPool;

    protected override void OnInitFirst()
    {
        _instance = this;
    }

    protected override void OnInitSecond()
    {

    }

    protected override void OnUpdate()
    {

    }

    public void RestoreAll()
    {
        m_compPool = Singletons.Get<Pool_Comp>("ItemPool");
        // GetComponentsInChildren skips inactive objects, and the array is a snapshot, so
        // restoring items during the loop does not disturb it.
        ItemInfo[] items = m_compPool.GetComponentsInChildren<ItemInfo>();
        for (int i = 0; i < items.Length; i++)
        {
            items[i].restore();
        }
    }
}
