/*
 * Shows an on-screen notice with a random text and head image, sliding it in and out of one of two
 * slots chosen by num. Info sets it up and starts a frame countdown. When the countdown ends,
 * OnUpdate plays the slot's exit animation, and AnimListener calls restore() once the clip stops.
 * MoveOut1 and MoveOut2 are per-call movement steps that also call restore() on arrival, and
 * MoveOut1 also frees a slot in TranscendPool's num.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using JalveTia.Pool;
using UnityEngine.UI;

public class TranscendItem : Pooled_BehaviorUnit
{
	[Header("头像图片")]
	public List<Sprite> headImgList;

	[Header("头像")]
	public Image headImg;

	[Header("多少时间消失")]
	private int restoreTime = 90;

	private int time = 0;
	private bool countDown = false;

	public Text text;

	int num;

	[Header("步长")]
	private float step;

	[Header("是否移出去1")]
	public bool moveOutBool1;

	[Header("是否移出去2")]
	public bool moveOutBool2;

	Vector3 outEnd1;

	float des = 100; 

	[Header("动画")]
	public Animation anin;

	int index;
	protected override void OnInitFirst() {
		
    }
    protected override void OnInitSecond() {
		
	}
	
	private void OnEnable() {
	}

	protected override void OnUpdate() {
		if(countDown)
		{
			time++;
			// With restoreTime 90 this fires on frame 90. countDown is cleared below, so the exit
			// plays only once.
			if(time % restoreTime == 0)
			{
				if(num == 1)
				{
					anin.Play("TranscendItemOut1");
					StartCoroutine(this.AnimListener(anin, "TranscendItemOut1", () => {
						restore();
					}));
				}

				if(num == 2)
				{
					anin.Play("TranscendItemOut2");
					StartCoroutine(this.AnimListener(anin, "TranscendItemOut2", () => {
						restore();
					}));
				}

				countDown = false;

			}
		}
	}

	/// <summary>
	/// Requires _num to be 1 or 2, because it indexes the pool's outEndV3List at _num - 1. The
	/// pool's str and headImgList must be non-empty for the random picks.
	/// </summary>
	public void Info(int _restoreTime,int _num,int _index)
	{
		index = _index;
		moveOutBool1 = false;
		step = 0;
		des = 100; 
		num = _num;
		restoreTime = _restoreTime;
		int textIndex = Random.Range(0,TranscendPool._instance.str.Count);
		text.text = TranscendPool._instance.str[textIndex];
		time = 0;
		countDown = true;
		headImg.sprite = headImgList[Random.Range(0,headImgList.Count)];
		moveOutBool1 = false;
		moveOutBool2 = false;
		// Exit target for MoveOut1: the slot's out end, lowered by 30 on y.
		outEnd1 = new Vector3(TranscendPool._instance.outEndV3List[num - 1].x,TranscendPool._instance.outEndV3List[num - 1].y-30,TranscendPool._instance.outEndV3List[num - 1].z);
		if(num == 1)
		{
			anin.Play("TranscendItemIn1");
		}
		if(num == 2)
		{
			anin.Play("TranscendItemIn2");
		}

	}

	//等待动画播放完，执行回调

	private IEnumerator AnimListener(Animation anim, string animName, System.Action act = null)
    {

        // Polls once per frame until the named clip stops playing, then invokes the callback at
        // most once.
        while (true)
        {
            if (anim.IsPlaying(animName))
            {
                yield return null;
                continue;
            }

            if (act != null)
                act();

            break;
        }
    }

	//移入
	private void MoveIn()
	{
		// Moves at 8000 units per second toward the slot's in end, and MoveTowards never
		// overshoots the target.
		step = 8000 * Time.deltaTime;
        transform.localPosition= Vector3.MoveTowards(transform.localPosition,TranscendPool._instance.inEndV3List[num - 1],step);		
	}
	//移出1
	public void MoveOut1()
	{
		step = 600 * Time.deltaTime;
        transform.localPosition = Vector3.MoveTowards(transform.localPosition,outEnd1,step);		
		des =(transform.localPosition - outEnd1).magnitude;
		if(des <= 1)
		{
			Debug.LogError("停止移动1....");
			// Frees a slot in the pool's counter, but never drives it below zero.
			if(TranscendPool._instance.num != 0)
			{
				TranscendPool._instance.num--;
			}
			moveOutBool1 = false;
			moveOutBool2 = true;
			restore();
		}
	}
	//移出2
	public void MoveOut2()
	{
		step = 6000 * Time.deltaTime;
        transform.localPosition= Vector3.MoveTowards(transform.localPosition,TranscendPool._instance.outEndV3List[num - 1],step);	

		if(transform.localPosition.y >= 860)
		{
			Debug.LogError("停止移动2....");
			moveOutBool1 = false;
			moveOutBool2 = false;
			restore();
		}

	}

}
