/*
 * Spawns pig fly-up icons on request. Create looks up the shared component pool named
 * "PigUpAnimPool", sets item as the PigUpAnimItem template and moves the pool under this object at
 * zero local position and unit scale. It then takes one item and places it at the given local
 * position with scale 3. The static _instance, set in OnInitFirst, is how PigUpAnimItem and
 * PlayerCollision reach this pool and its endObj.
 */
using UnityEngine;
using JalveTia.Comp;
using JalveTia.Pool;
public class PigUpAnimPool : BaseBehavior
{
    public static PigUpAnimPool _instance;
    /// <summary>
    /// 预制
    /// </summary>
    [Header("预制")]
    public GameObject item;

    /// <summary>
    /// 组件对象池
    /// </summary>
    [Tooltip("组件对象池")]
    Pool_Comp m_compPool;

    [Header("目标的位置")]
    public Transform endObj;
    Vector3 v0 = new Vector3(0f, 0f, 0f);
    Vector3 v1 = new Vector3(1f, 1f, 1f);
    Vector3 v3 = new Vector3(3f, 3f, 3f);
    float _y = 41f;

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

    public void Create(Vector3 vv)
    {

        m_compPool = Singletons.Get<Pool_Comp>("PigUpAnimPool");
        m_compPool.getList<PigUpAnimItem>().setTemplate(item);
        m_compPool.transform.parent = transform;
        m_compPool.transform.localPosition = v0;
        m_compPool.transform.localScale = v1;
        var PigUp = m_compPool.takeUnit<PigUpAnimItem>();
        PigUp.transform.localScale = v3;
        PigUp.transform.localPosition = vv;

    }
}
