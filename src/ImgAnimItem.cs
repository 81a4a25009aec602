/*
 * A pooled pickup image that plays its "ImgAnimItem" clip each time the pool activates it and
 * returns itself to the pool once the clip stops.
 */
using UnityEngine;
using JalveTia.Pool;

/// <summary>
/// 金元宝拾取的图片，动画播完回池
/// </summary>
public class ImgAnimItem : Pooled_BehaviorUnit
{
    [Header("动画")]
    public Animation anim;

    protected override void OnInitFirst() { }
    protected override void OnInitSecond() { }

    private void OnEnable()
    {
        anim.Play("ImgAnimItem");
    }

    protected override void OnUpdate()
    {
        if (!anim.IsPlaying("ImgAnimItem"))
        {
            restore();
        }
    }
}
