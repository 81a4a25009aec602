/*
 * Pickup feedback for gold ingots: PlayAnim plays the icon's clip, and Create takes an ImgAnimItem
 * from the "ImgAnimPool" pool and places it under this object.
 */
using UnityEngine;
using JalveTia.Comp;
using JalveTia.Pool;

/// <summary>
/// 金元宝的拾取效果：PlayAnim 播放金元宝图标的动画，Create 在指定位置放一个飞出的图片
/// </summary>
public class ImgAnimPool : BaseBehavior
{
    public static ImgAnimPool _instance;

    [Header("预制")]
    public GameObject item;

    [Header("金元宝图标的动画")]
    public Animation anim;

    [Tooltip("组件对象池")]
    Pool_Comp m_compPool;

    Vector3 v0 = new Vector3(0f, 0f, 0f);
    Vector3 v1 = new Vector3(1f, 1f, 1f);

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

    public void PlayAnim()
    {
        anim.Play("ImgAnim");
    }

    /// <summary>
    /// vv is a local position: the pool is reset to this object's origin at unit scale and takeUnit
    /// parents the image under the pool, so vv is measured from this object.
    /// </summary>
    public void Create(Vector3 vv)
    {
        m_compPool = Singletons.Get<Pool_Comp>("ImgAnimPool");
        m_compPool.getList<ImgAnimItem>().setTemplate(item);
        m_compPool.transform.parent = transform;
        m_compPool.transform.localPosition = v0;
        m_compPool.transform.localScale = v1;
        var img = m_compPool.takeUnit<ImgAnimItem>();
        img.transform.localScale = v1;
        img.transform.localPosition = vv;
    }
}
