/*
 * Drives the main screen: it keeps a static instance for other scripts, resets shared UI and
 * closes the banner ad on enable, and 0.2 seconds later decides the review button and the
 * golden-pig prompt from UserData and GameData. Update refreshes the level label and the Douyin
 * button each frame and spins the glow background. Button clicks share one handler that plays a
 * sound, may mark the endless guide done, then opens the matching panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 主界面
/// </summary>
public class MainDlg : UIDlg
{
    /// <summary>
    /// Set in Awake; CommentDlg calls ShowComment through it after a review.
    /// </summary>
    public static MainDlg _instance;    //单例

    public Text nowCheckpointNumText;//当前关卡数

    [Header("已经收集到的金猪每日")]
    public Text pigNumDay;

    [Header("目标收集到的金猪每日")]
    public Text targetPigNumDay;

    [Header("猪的抖动动画")]
    public Animation pigImageAnim;

    [Header("主界面红包进入的动画")]
    public Animation hongBaoAnim;

    public CountDown countDown;//倒计时4分钟脚本

    [Header("提示红点")]
    public GameObject prompt;

    [Header("红包抖动动画")]
    public Animation hongBaoAnim2;

    [Header("抖音按钮")]
    public GameObject douyinBtn;

    [Header("转转的发光背景")]
    public Transform rotateBg;

    [Header("更多游戏按钮")]
    public GameObject moreGame;

    [Header("评论按钮")]
    public GameObject commentBtn;

    private void Awake()
    {
        _instance = this;
    }
    private void OnEnable()
    {
        // Both start hidden; Show may turn the review button back on after its delay.
        moreGame.SetActive(false);
        commentBtn.SetActive(false);
        // Each shared singleton is checked for null, so enabling still works when one of them is
        // absent.
        if (UserData.Instance != null)
        {
            UserData.Instance.ChangeColor();
        }
        if (UI.Instance != null)
        {
            UI.Instance.SetUpBtn.SetActive(true);
            UI.Instance.BackMainBtn.SetActive(false);
        }
        if (ShowAdTool._instance != null)
        {
            ShowAdTool._instance.CloseAdUnity("Banner");
        }

        if (AIManager.Instance != null)
        {
            AIManager.Instance.RecoveryV3();
        }
        if (UI.Instance != null && UserData.Instance != null)
        {
            UI.Instance.inspectBuyPlayer();
        }
        StartCoroutine(Show());
    }
    /// <summary>
    /// On the first activation this follows OnEnable, so inspectBuyPlayer runs twice then; later
    /// re-enables reach it only through OnEnable.
    /// </summary>
    private void Start()
    {
        if (UI.Instance != null && UserData.Instance != null)
        {
            UI.Instance.inspectBuyPlayer();
        }
    }
    private void OnDisable()
    {
        // Puts both red packet objects back to their start pose, so the entry animation begins
        // from the same place next time.
        hongBaoAnim2.transform.localPosition = new Vector3(0, 0, 0);
        hongBaoAnim2.transform.localScale = new Vector3(1, 1, 1);
        hongBaoAnim2.Stop("HongBaoAnim2");
        hongBaoAnim.transform.localPosition = new Vector3(461.5f, 404.5f, 0);
    }

    private void Update()
    {
        // nowCheckpointNum counts from zero, so 0 is shown as level 1.
        nowCheckpointNumText.text = (1 + UserData.Instance.nowCheckpointNum).ToString();
        if (ShowAdTool._instance.haveDouyin == "yes")
        {
            douyinBtn.SetActive(true);
        }
        else
        {
            douyinBtn.SetActive(false);
        }

        // Together with the same call below, the glow background turns 2 degrees about z per
        // frame, so its speed follows the frame rate.
        rotateBg.Rotate(new Vector3(0, 0, -1));

        if (ShowAdTool._instance.haveDouyin == "yes")
        {
            douyinBtn.SetActive(true);
        }
        else
        {
            douyinBtn.SetActive(false);
        }

        rotateBg.Rotate(new Vector3(0, 0, -1));

    }

    /// <summary>
    /// 不同按钮功能实现
    /// </summary>
    public void onBtnLisenter(Button btn)
    {
        // Any button except BoxImgBtn marks the endless guide done in GameData when guideEndless
        // is "false" and fristControl is "true"; both are compared as strings.
        if (btn.name != "BoxImgBtn")
        {
            if (UserData.Instance.guideEndless == "false" && UserData.Instance.fristControl == "true")
                GameData.Instance.SetString("guideEndless", "true");
        }

        AudioManager.Instance.PlayAudioEffect("Btn");

        switch (btn.name)
        {
            // The sky and MoreGame cases only get the click sound and the guide flag above.
            case "ChangeSkyBtn_Black":
                break;

            case "ChangeSkyBtn_White":
                break;
            case "PigInfoBtn"://金猪按钮
                ShowAdTool._instance.UMStatisticsBtn(83, "点击主界面金猪按钮");
                // The bottom bar is hidden here; PigInfoDlg shows it again when it closes.
                UI.Instance.Bottom.SetActive(false);
                UI.Instance.ShowDlg(DlgId.PigInfoDlg);
                break;
            case "DouyinBtn"://抖音
                UI.Instance.douYinTiShiObj.SetActive(true);
                break;
            case "BoxImgBtn":
                UI.Instance.countDownAd.SetActive(true);
                break;
            case "CommentBtn":
                UI.Instance.commentDlg.SetActive(true);
                break;
            case "MoreGame":
                break;
        }
    }

    IEnumerator Show()
    {
        yield return new WaitForSeconds(0.2f);
        if (UserData.Instance != null)
        {
            ShowComment();
            // Flags for whether each of the four daily targets was claimed; targetDayNumList needs
            // at least four entries, or the indexing below throws.
            bool dayBool0 = GameData.Instance.GetBool("dayBool0", false);
            bool dayBool1 = GameData.Instance.GetBool("dayBool1", false);
            bool dayBool2 = GameData.Instance.GetBool("dayBool2", false);
            bool dayBool3 = GameData.Instance.GetBool("dayBool3", false);
            int dayNum0 = UserData.Instance.targetDayNumList[0];
            int dayNum1 = UserData.Instance.targetDayNumList[1];
            int dayNum2 = UserData.Instance.targetDayNumList[2];
            int dayNum3 = UserData.Instance.targetDayNumList[3];
            hongBaoAnim.Play("HongBaoAnim");
            StartCoroutine(UI.Instance.AnimListener(hongBaoAnim, "HongBaoAnim", () =>
            {
                hongBaoAnim2.Play("HongBaoAnim2");
            }));
            int dayPigs = UserData.Instance.pigNumDay;
            int weekPigs = UserData.Instance.pigNumWeek;
            int weekTarget = UserData.Instance.targetPigNumWeek;
            // Prompts when a daily target is reached and unclaimed, or the weekly one is. For
            // example, 12 pigs with targets 5, 10, 20 and 30, and only the first claimed, matches
            // the second target.
            if ((dayPigs >= dayNum0 && !dayBool0) || (dayPigs >= dayNum1 && !dayBool1) || (dayPigs >= dayNum2 && !dayBool2) || (dayPigs >= dayNum3 && !dayBool3) || (weekPigs >= weekTarget && !UserData.Instance.weekBool))
            {
                pigImageAnim.Play("PigImageAnim");
                prompt.SetActive(true);
                if (weekPigs >= weekTarget && !UserData.Instance.weekBool)
                {
                    // weekPigs is at least weekTarget here, so either branch shows the weekly
                    // target number, capping the count at the goal.
                    if (weekPigs <= weekTarget)
                    {
                        pigNumDay.text = weekPigs.ToString();
                    }
                    else
                    {
                        pigNumDay.text = weekTarget.ToString();
                    }
                    targetPigNumDay.text = weekTarget.ToString();
                }
                else
                {
                    // Shows the first reached, unclaimed daily target as both count and goal; in
                    // the example above, index 1 gives 10 and 10.
                    int reachedIndex = 0;
                    for (int i = 0; i < UserData.Instance.targetDayNumList.Count; i++)
                    {
                        string j = "dayBool" + i;
                        if (dayPigs >= UserData.Instance.targetDayNumList[i] && !GameData.Instance.GetBool(j, false))
                        {
                            reachedIndex = i;
                            break;
                        }
                    }
                    pigNumDay.text = UserData.Instance.targetDayNumList[reachedIndex].ToString();
                    targetPigNumDay.text = UserData.Instance.targetDayNumList[reachedIndex].ToString();
                }
            }
            else
            {
                prompt.SetActive(false);
                // The shake animation is not played in this branch, so the pig is set upright.
                pigImageAnim.transform.localRotation = Quaternion.Euler(0, 0, 0);
                pigNumDay.text = dayPigs.ToString();
                int nextIndex = 0;
                int passed = 0;
                for (int i = 0; i < UserData.Instance.targetDayNumList.Count; i++)
                {
                    string j = "dayBool" + i;
                    // Finds the next unclaimed target not yet reached; passed counts the targets
                    // skipped before it.
                    if (dayPigs < UserData.Instance.targetDayNumList[i] && !GameData.Instance.GetBool(j, false))
                    {
                        nextIndex = i;
                        break;
                    }
                    passed++;
                }
                // passed reaches 4 when none of the first four targets is both unreached and
                // unclaimed, and the weekly target is then shown instead. For example, 3 pigs with
                // an unclaimed first target of 5 gives nextIndex 0, passed 0 and a goal of 5.
                if (passed < 4)
                {
                    targetPigNumDay.text = UserData.Instance.targetDayNumList[nextIndex].ToString();
                }
                else
                {
                    targetPigNumDay.text = weekTarget.ToString();
                }
            }
        }
    }



    private static Dictionary<string, int> aw;

    /// <summary>
    /// 监听开启评论评分按钮
    /// </summary>   
    public void ShowComment()
    {
        // The review button appears once endlessNum is 2 or more and no review is recorded; an
        // endlessNum of 1 keeps it hidden.
        if (UserData.Instance.endlessNum >= 2 && !UserData.Instance.comment)
        {
            commentBtn.SetActive(true);
        }
        else
        {
            commentBtn.SetActive(false);
        }

    }

}
