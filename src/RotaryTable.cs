/*
 * Runs a prize wheel: a marquee marker steps through GoodsTransform in order, slowing near the
 * end, and the slot where it stops is the prize. Move_Marquee turns a requested index into a slot,
 * then StarMove steps the marker and plays Twinkle. AnimListener waits for that clip to end before
 * AddPlayer opens the new-item panel, with AddPlayerBack as its callback. Number holds the
 * marker's slot between spins, and Number_Turns is refilled after each spin.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 转盘抽奖
/// </summary>
public class RotaryTable : MonoBehaviour {
    public static RotaryTable Instance;

    private int Number = -1;
    public int Number_Turns = 36;//转多少圈
    private int NumRandom = 1;

    public List<Transform> GoodsTransform;
    //跑马灯
    public Transform Marquee;
    //第几个
    public int Index = 0;
    public int OldNum = 0;

    [Header("随后闪烁的动画")]
    public Animation Twinkle;

    [Header("是否禁止操作")]
    public bool operation = false;

    void Awake()
    {
        Instance = this;
    }

    private void OnEnable()
    {
        operation = false;
        Marquee.gameObject.SetActive(false);
    }

    void Start()
    {
        OldNum = 0;
    }

    public void Move_Marquee(int _index)
    {
        // Maps the index to one of 12 slots: 30 gives 30 % 12 = 6. From 60 on, 4 is subtracted
        // first, so 63 gives 59 % 12 = 11.
        if (_index <= 59)
        {
            _index = _index % 12;
        }
        else
        {
            _index = (_index - 4) %  12;
        }
        Index = _index;
        Number_Turns = Number_Turns + Index;
        StartCoroutine(StarMove(0.05f));
    }

    #region 跑马灯相关

    /// <summary>
    /// 开始移动
    /// </summary>
    IEnumerator StarMove(float time)
    {
        Marquee.gameObject.SetActive(true);
        // Takes Number_Turns + 1 steps at 0.05 s each. From step Number_Turns - 10 the wait is
        // 0.15 s, from Number_Turns - 5 it is 0.2 s, and from Number_Turns - 2 it is 0.3 s.
        for (int i = 0; i <= Number_Turns; i++)
        {
            if (i >= Number_Turns - 10)
            {
                time = 0.15f;
            }
            if (i >= Number_Turns - 5)
            {
                time = 0.2f;
            }
            if (i >= Number_Turns - 2)
            {
                time = 0.3f;
            }

            //每次变化的时间更改
            yield return new WaitForSeconds(time);

            // Number starts at -1, so the first spin's first step lands on slot 0, and it wraps to
            // 0 after the last slot.
            Number = Number + 1;
            if (Number >= GoodsTransform.Count)
            {
                Number = 0;
            }
            Marquee.transform.position = GoodsTransform[Number].position;

            AudioManager.Instance.PlayAudioEffect("turnAudio");
        }

        for(int i=0;i< GoodsTransform.Count; i++)
        {
            if(Marquee.transform.position == GoodsTransform[i].position)
            {
                Index = i;
            }
        }
        OldNum = Index;
        // With 12 slots this makes the next spin end on the requested slot. Stopping at 4 sets 43;
        // a request for 7 then makes 50 turns, and 51 steps from slot 4 end on slot 7.
        Number_Turns = 36 + (11 - OldNum);

        Twinkle.Play("Twinkle");
        AudioManager.Instance.PlayAudioEffect("endAudio");

        StartCoroutine(AnimListener(Twinkle, "Twinkle", () =>
        {
                        
            AddPlayer();
        }));
    }
    #endregion

    public void AddPlayer()
    {
        operation = false;
        UserData.Instance.type = "Player";
        UI.Instance.ShowNewInfo.SetActive(true);
        ShowNewInfo._instance.add(AddPlayerBack);
    }

    public void handOnBack()
    {
    }


    IEnumerator AnimListener(Animation _ShowAnim, string animName, System.Action act = null)
    {
        while (true)
        {
            if (_ShowAnim.IsPlaying(animName))
            {
                // Polls once per frame until the clip stops, then runs act once.
                yield return null;
            }
            else
            {
                act?.Invoke();
                break;
            }
        }
    }

    public void AddPlayerBack()
    {
        // Index is the slot where the marker stopped, and that slot's parent must carry
        // ShopPlayerBtn.
        GoodsTransform[Index].parent.GetComponent<ShopPlayerBtn>().ShowOk();
        ShopDlg.Instance.Refresh();
    }
}
