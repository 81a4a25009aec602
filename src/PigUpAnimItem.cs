/*
 * A pooled pig icon that flies to PigUpAnimPool._instance.endObj, which it reads on enable, so the
 * pool must exist first. Each update it steps 25 units toward the target and shrinks. Within 1
 * unit it plays PigUpAnimItem, and when the clip ends it increments UserData.oneAddPig, calls
 * AddPigNum(1) and calls restore.
 */
using UnityEngine;
using JalveTia.Pool;
public class PigUpAnimItem : Pooled_BehaviorUnit
{
    [Header("动画")]
    public Animation anim;
    private int time;
    private bool countDown;
    private float step;
    private float dis = 100;
    private Transform endObj;
    float mSize = 3;

    protected override void OnInitFirst() { }
    protected override void OnInitSecond() { }
    private void OnEnable()
    {
        endObj = PigUpAnimPool._instance.endObj;
        dis = 100f;
        step = 0;
        time = 0;
        mSize = 3;
        countDown = true;
    }
    protected override void OnUpdate()
    {    
        if (countDown)
        {      
            step = 25;
            // mSize falls by 0.08 per update from 3 and reaches about 1 after 25 updates; below 1
            // the scale stays at its last applied value.
            mSize -= 0.08f;
            if(mSize >= 1)
                transform.localScale = new Vector3(mSize, mSize, mSize);
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, endObj.localPosition, step);
            dis = (transform.localPosition - endObj.localPosition).magnitude;

            if (dis <= 1)
            {
                countDown = false;
                PlayAnim();
            }
        }
    }

    void PlayAnim()
    {
        anim.Play("PigUpAnimItem");
        StartCoroutine(UI.Instance.AnimListener(anim,"PigUpAnimItem",() =>
        {
            UserData.Instance.oneAddPig++;
            UserData.Instance.AddPigNum(1);
            restore();
        }));
    }
}
