/*
 * Runs the main menu of a Unity game and starts level and endless runs from it. One instance,
 * reachable through Instance, shows one entry of DlgList at a time. Button and toggle handlers
 * pick an action by the clicked object's name and then work through ShowDlg, BottomRefresh and
 * RefreshStarBtn. RefreshStarBtn reads UserData flags to choose which start-button image, or the
 * endless-mode guide, is visible. startNum counts taps on the start toggle, so that a second tap
 * launches endless mode. Diamonds, best score, sky colour, run count and unlocked skins are read
 * from and written to GameData keys, and UserData holds the copies used during the session.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UI : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so other scripts can reach the menu through it only after this object has
    /// awoken; a second UI would overwrite it.
    /// </summary>
    public static UI Instance;
    public PlayerControl playerControl;
    public GameObject Bottom;

    /// <summary>
    /// Indexed by casting a DlgId to int, so the order of this list in the inspector must match the
    /// order of the enum.
    /// </summary>
    [Header("界面列表")]
    public List<GameObject> DlgList;
    /// <summary>
    /// OnEnable sets this to 1, so the next start tap raises it to 2 and launches endless mode. At
    /// 0 the first tap only returns to the main dialog, and the second tap launches.
    /// </summary>
    [Header("记录第几次点击开始按钮")]
    public int startNum;

    [Header("图片")]
    public List<Sprite> Imge;
    public Image StartBtnCheckmark;

    [Header("最高分")]
    public Text maxScore;

    /// <summary>
    /// Cached from GameData in OnEnable; during a run Update displays this value plus the diamonds
    /// collected so far.
    /// </summary>
    [Header("钻石数量")]
    public int DiamondsNum;
    public Text DiamondsText;

    [Header("钻石不足提示界面")]
    public GameObject NotDiamonds;


    [Header("每日登陆奖励界面")]
    public GameObject LoginEveryDayDlg;


    [Header("底部的按钮")]
    public List<Toggle> BottomToggleList;

    [Header("底部的按钮2")]
    public List<GameObject> BottomToggleList2;


    [Header("新手第一次进来会显示一个帮助界面")]
    public GameObject FirstHelp;


    [Header("奖励界面")]
    public GameObject ShowNewInfo;


    [Header("退出游戏界面")]
    public GameObject ExitGame;


    [Header("底部的5个按钮列表")]
    public List<GameObject> BottomList;

    [Header("天空变颜色按钮")]
    public List<GameObject> ChangeSkyImg;

    [Header("设置按钮")]
    public GameObject SetUpBtn;
    public GameObject BackMainBtn;

    [Header("段位信息")]
    public GameObject LeveInfoDlg;

    [Header("段位升级的时候弹框")]
    public GameObject ShowLvAddDlg;

    [Header("换场景颜色按钮")]
    public GameObject ChangeLightBtn;

    [Header("版本号")]
    public Text Version;

    [Header("改变颜色的按钮")]
    public List<Toggle> ChangeLightBtnToggle;

    /// <summary>
    /// Invoked at the end of both StarPlayGame and StarPlayGameEndless; when unset the run still
    /// starts and only a log line is written.
    /// </summary>
    public Action startCallback;

    /// <summary>
    /// RefreshStarBtn keeps at most one of these four start-button images active.
    /// </summary>
    [Header("开始按钮锁住放大状态")]
    public GameObject lockBig;

    [Header("开始按钮锁住正常状态")]
    public GameObject lockNormal;

    [Header("开始按解锁放大状态")]
    public GameObject noLockBig;

    [Header("开始按解锁正常状态")]
    public GameObject noLockNormal;

    [Header("无限模式引导界面")]
    public GameObject GuideEndlessDlg;

    [Header("底部的三个按钮列表")]
    public List<Image> BottomList3;

    [Header("在设置界面，排行版界面跟帮助界面的返回按钮")]
    public GameObject allBackMainBtn;

    [Header("抖音提示界面")]
    public GameObject douYinTiShiObj;

    [Header("钻石足够购买皮肤的动画")]
    public GameObject ConformingBuyAmin;


    [Header("看视频的钻石界面")]
    public GameObject countDownAd;

    [Header("钻石加倍界面")]
    public GameObject showDouble;

    [Header("FPS节点")]
    public GameObject objFPS;

    [Header("评论界面")]
    public GameObject commentDlg;//评论界面

    [Header("主界面弹插屏")]
    public bool mainShowAd;


    [Header("跑动的暂停界面")]
    public GameObject StotDlg;


    /// <summary>
    /// Rebuilt from scratch on every AddPlayer call.
    /// </summary>
    List<int> numList = new List<int>();

    private void Awake()
    {
        Instance = this;
        Application.targetFrameRate = 60;
    }
    /// <summary>
    /// Resets the menu each time this object is enabled, reloading the diamond count and best score
    /// from GameData.
    /// </summary>
    void OnEnable()
    {
        mainShowAd = false;
        ChangeLightBtn.SetActive(false);
        AudioManager.Instance.PlayBGAudio("Main");
        DiamondsNum = GameData.Instance.GetInt("DiamondsNum", 0);
        startNum = 1;
        maxScore.text = GameData.Instance.GetInt("maxScore", 0).ToString() + "超越";
        // Marks the linked player as dead while the menu is up; Update adds run diamonds to the
        // display only while PlayerControl.Instance reports death as false.
        playerControl.death = true;
        ShowDlg(DlgId.MainDlg);
        Bottom.SetActive(true);
        LoginEveryDayDlg.SetActive(false);
        ShowBtn("SetUpBtn");
        DiamondsText.text = DiamondsNum.ToString();
        if(ShowAdTool._instance!=null)
        {
        }
        
    }
    // Use this for initialization
    void Start()
    {

        Bottom.GetComponent<Animation>().Play("BottomAnim");//底部动画
        // UserData may not exist yet when Start runs, so the level save and rank update are
        // skipped in that case.
        if (UserData.Instance != null)
        {
            UserData.Instance.SaveLv();
            UserData.Instance.ChangeLocalRankData(20);
        }
        // Runs once per Start, so the buy-skin animation reflects the stored diamond count from
        // that point.
        inspectBuyPlayer();
    }

    /// <summary>
    /// Shows banked plus in-run diamonds, for example 120 stored and 15 collected displays 135; the
    /// menu handlers reset the text to the banked value.
    /// </summary>
    private void Update()
    {
        if (PlayerControl.Instance != null)
        {
            if (PlayerControl.Instance.death == false)
            {
                DiamondsText.text = (DiamondsNum + UserData.Instance.oneAddDiamonds).ToString();
            }
        }

    }

    public void onBtnLisenter(Button btn)
    {
        // While the shop is open, every menu button is ignored.
        if (DlgList[(int)DlgId.ShopDlg].activeInHierarchy)
        {
            return;
        }
        // Undoes the running total that Update may have left in the text.
        DiamondsText.text = DiamondsNum.ToString();
        switch (btn.name)
        {

            // Counts the run, persists runTime, then starts level mode.
            case "StartBtn":
                allBackMainBtn.SetActive(false);
                UserData.Instance.runTime++;
                GameData.Instance.SetInt("runTime", UserData.Instance.runTime);
                StarPlayGame();
                //----------返回大厅后可以解锁无尽模式的引导UI---------------
                if (UserData.Instance.guideEndless == "false" && UserData.Instance.fristControl == "true" && UserData.Instance.runTime > 2)
                {
                    // Reached only from the third run on: runTime 2 before the tap becomes 3 and
                    // passes the > 2 test. Only GameData is written here, not
                    // UserData.guideEndless.
                    GameData.Instance.SetString("guideEndless", "true");
                }
                break;
            case "RankingsBtn":
                break;
            case "ChangeSkyBtn":
                Debug.Log("改变天空颜色按钮...");
                //----------返回大厅后可以解锁无尽模式的引导UI---------------
                if (UserData.Instance.guideEndless == "false" && UserData.Instance.fristControl == "true")
                {
                    GameData.Instance.SetString("guideEndless", "true");
                }
                break;
            // Acts as a toggle for the sky colour panel: if it is open it is closed and the sky
            // images are swapped, otherwise the stored colour's toggle is ticked and the panel is
            // shown.
            case "HelpBtn":
                //----------返回大厅后可以解锁无尽模式的引导UI---------------
                if (UserData.Instance.guideEndless == "false" && UserData.Instance.fristControl == "true")
                {
                    GameData.Instance.SetString("guideEndless", "true");
                }
                allBackMainBtn.SetActive(true);
                if (ChangeLightBtn.activeInHierarchy)
                {
                    ChangeLightBtn.SetActive(false);
                    ChangeSkyImg[0].SetActive(false);
                    ChangeSkyImg[1].SetActive(true);
                }
                else
                {
                    // Only the toggle at the stored index is ticked; an index at or past the end
                    // of the list leaves every toggle off.
                    int oneSkyColor = GameData.Instance.GetInt("NewSkyColor", 0);
                    for (int i = 0; i < ChangeLightBtnToggle.Count; i++)
                    {
                        ChangeLightBtnToggle[i].isOn = false;
                        if (i == oneSkyColor)
                        {
                            ChangeLightBtnToggle[i].isOn = true;
                        }
                    }
                    ChangeLightBtn.SetActive(true);
                }
                // When returning from the result dialog, startNum is 0, so two start taps are
                // needed. From any other screen it is 1, so one tap starts endless mode.
                if (DlgList[(int)DlgId.MainDlg].activeInHierarchy == false)
                {
                    if (DlgList[(int)DlgId.ResultDlg].activeInHierarchy)
                    {
                        startNum = 0;
                    }
                    else
                    {
                        startNum = 1;
                    }
                    ShowDlg(DlgId.MainDlg);
                    BottomRefresh(2);
                    ChangeLightBtn.SetActive(true);
                }
                break;
            // startNum is set to 0 here, so from this point two start taps are needed before
            // endless mode launches.
            case "BackMainBtn":
                //----------返回大厅后可以解锁无尽模式的引导UI---------------
                if (UserData.Instance.guideEndless == "false" && UserData.Instance.fristControl == "true")
                {
                    GameData.Instance.SetString("guideEndless", "true");
                }
                allBackMainBtn.SetActive(false);
                startNum = 0;
                ShowBtn("SetUpBtn");
                ShowDlg(DlgId.MainDlg);
                BottomRefresh(2);
                break;

            default:
                break;
        }
    }

    //改变颜色的按钮
    public void OnToggleClick(Toggle toggle)
    {
        // Called for every toggle event, including a toggle being switched off; every branch below
        // acts only when isOn is true.
        string name = toggle.name;
        bool isOn = toggle.isOn;

        // These common steps run even for switch-off events. ShowBottomImage(5) re-enables every
        // bottom image, because no entry has index 5 unless the list holds six or more.
        allBackMainBtn.SetActive(false);


        ShowBottomImage(5);
        RefreshStarBtn();
        DiamondsText.text = DiamondsNum.ToString();

        AudioManager.Instance.PlayAudioEffect("Btn");//播放声音

        // Handled before the shop check below, so the skin shop opens even while the shop is
        // up.
        if (name == "RoleSkinBtn" && isOn == true)
        {
            //----------返回大厅后可以解锁无尽模式的引导UI---------------
            if (UserData.Instance.guideEndless == "false" && UserData.Instance.fristControl == "true")
            {
                GameData.Instance.SetString("guideEndless", "true");
            }
            UserData.Instance.firstPag = true;
            allBackMainBtn.SetActive(false);
            ChangeLightBtn.SetActive(false);
            AudioManager.Instance.PlayBGAudio("Main");//播放背景音乐
            Bottom.SetActive(false);
            ShowDlg(DlgId.ShopDlg);//皮肤商店
            ShowBtn("SetUpBtn");
        }

        if (DlgList[(int)DlgId.ShopDlg].activeInHierarchy)
        {
            return;
        }

        if (name == "SetUpBtn" && isOn == true)
        {
            //----------返回大厅后可以解锁无尽模式的引导UI---------------
            if (UserData.Instance.guideEndless == "false" && UserData.Instance.fristControl == "true")
            {
                GameData.Instance.SetString("guideEndless", "true");
            }
            allBackMainBtn.SetActive(true);

            ShowBottomImage(0);

            ChangeLightBtn.SetActive(false);
            AudioManager.Instance.PlayBGAudio("Main");//播放背景音乐
            ShowDlg(DlgId.SetUpDlg);//设置
            // Moves the setup toggle to a fixed spot at the same y of -38 that MoveBtn uses for
            // the centre slot.
            toggle.gameObject.transform.localPosition = new Vector3(-290f,-38f,0f);
        }

        if (name == "StartBtn" && isOn == true)
        {
            allBackMainBtn.SetActive(false);
            // One revive is granted only when the ad tool reports a video as available.
            if (ShowAdTool._instance.haveVideo == "yes")
            {
                UserData.Instance.ReviveTime = 1;
            }
            else
            {
                UserData.Instance.ReviveTime = 0;
            }
            // From 1, which is OnEnable's value, the tap makes 2 and launches endless mode. From
            // 0, set by BackBtn or by any other toggle, it makes 1 and only shows the main dialog
            // and calls ReviveBack; the next tap makes 2.
            startNum++;
            if (startNum >= 2)
            {
                // Returning here also skips the ball reset below and leaves startNum at 2 or more.
                if (UserData.Instance.fristControl == "false")
                {
                    Debug.LogError("没有过第一关，无法解锁无尽模式");
                    return;
                }
                UserData.Instance.runTime++;
                GameData.Instance.SetInt("runTime", UserData.Instance.runTime);
                StarPlayGameEndless();
                //----------返回大厅后可以解锁无尽模式的引导UI---------------
                if (UserData.Instance.guideEndless == "false" && UserData.Instance.fristControl == "true" && UserData.Instance.runTime >= 2)
                {
                    GameData.Instance.SetString("guideEndless", "true");
                }
            }
            else
            {
                AudioManager.Instance.PlayBGAudio("Main");//播放背景音乐
                ShowDlg(DlgId.MainDlg);
                playerControl.ReviveBack();//复活现在就回来主场景
            }
            playerControl.Ball.transform.localPosition = new Vector3(0, 0, 0);
        }
        else
        {
            // Any other toggle event, including the start toggle itself being switched off, sets
            // this to 0, so two taps are needed again.
            startNum = 0;
        }

        if (name == "RankingsBtn" && isOn == true)
        {
            //----------返回大厅后可以解锁无尽模式的引导UI---------------
            if (UserData.Instance.guideEndless == "false" && UserData.Instance.fristControl == "true")
            {
                GameData.Instance.SetString("guideEndless", "true");
            }
            ShowAdTool._instance.UMStatisticsBtn((int)ShowAdTool.UMStatisticsDefine.TOUCH_RANKLIST_BTN, "点击排行榜按钮");
            allBackMainBtn.SetActive(true);

            ShowBottomImage(1);

            ChangeLightBtn.SetActive(false);
            AudioManager.Instance.PlayBGAudio("Main");//播放背景音乐
            ShowDlg(DlgId.RankingsDlg);
            ShowBtn("SetUpBtn");
        }

        if (name == "HelpBtn" && isOn == true)
        {
            //----------返回大厅后可以解锁无尽模式的引导UI---------------
            if (UserData.Instance.guideEndless == "false" && UserData.Instance.fristControl == "true")
            {
                GameData.Instance.SetString("guideEndless", "true");
            }
            allBackMainBtn.SetActive(true);

            ShowBottomImage(2);
            ShowDlg(DlgId.HelpDlg);
        }

        // Resets startNum to 0 like BackMainBtn in onBtnLisenter, so from this point two start
        // taps are needed.
        if (name == "BackBtn" && isOn == true)
        {
            //----------返回大厅后可以解锁无尽模式的引导UI---------------
            if (UserData.Instance.guideEndless == "false" && UserData.Instance.fristControl == "true")
            {
                GameData.Instance.SetString("guideEndless", "true");
            }
            allBackMainBtn.SetActive(false);
            ChangeLightBtn.SetActive(false);
            AudioManager.Instance.PlayBGAudio("Main");//播放背景音乐
            startNum = 0;
            ShowDlg(DlgId.MainDlg);
        }
    }

    /// <summary>
    /// Activates only the entry whose index equals the cast dlgId and deactivates all others; an id
    /// outside the list hides every dialog. The start button state is refreshed afterwards.
    /// </summary>
    public void ShowDlg(DlgId dlgId)
    {
        for (int i = 0; i < DlgList.Count; i++)
        {
            if (i == (int)dlgId)
            {
                DlgList[i].SetActive(true);
            }
            else
            {
                DlgList[i].SetActive(false);
            }
        }
        RefreshStarBtn();
    }

    public void BtnSound()
    {
        AudioManager.Instance.PlayAudioEffect("Btn");//播放声音
    }

    /// <summary>
    /// Swaps centreObj into the centre slot. Any BottomList item at local x of exactly 0 takes
    /// centreObj's old position, for example (150, -38, 0), and centreObj moves to (0, -38, 0).
    /// Nothing happens if centreObj is already at x 0.
    /// </summary>
    void MoveBtn(GameObject centreObj)
    {
        Vector3 target = centreObj.transform.localPosition;
        float x = centreObj.transform.localPosition.x;
        if (x != 0)
        {
            for (int i = 0; i < BottomList.Count; i++)
            {
                Debug.LogError(BottomList[i].transform.localPosition.x);
                if (BottomList[i].transform.localPosition.x == 0)
                {
                    BottomList[i].transform.localPosition = target;
                    Debug.LogError(BottomList[i].transform.name);
                }
            }

            centreObj.transform.localPosition = new Vector3(0, -38f, 0);
        }
    }

    /// <summary>
    /// Only the toggle at id is left on; after that the bottom bar is shown and UserData's colour
    /// is reapplied.
    /// </summary>
    public void BottomRefresh(int id)
    {
        for (int i = 0; i < BottomToggleList.Count; i++)
        {
            BottomToggleList[i].isOn = false;
            if (i == id)
            {
                BottomToggleList[i].isOn = true;
            }
        }
        Bottom.SetActive(true);
        UserData.Instance.ChangeColor();
    }

    /// <summary>
    /// Makes exactly one of the two top buttons visible; unknown names change nothing.
    /// </summary>
    public void ShowBtn(string name)
    {
        switch (name)
        {
            case "SetUpBtn":
                SetUpBtn.SetActive(true);
                BackMainBtn.SetActive(false);
                break;
            case "BackMainBtn":
                SetUpBtn.SetActive(false);
                BackMainBtn.SetActive(true);
                break;
            default:
                break;
        }
    }

    //改变颜色的按钮
    public void OnToggleChangeLight(Toggle toggle)
    {
        AudioManager.Instance.PlayAudioEffect("Btn");//播放声音
        string name = toggle.name;
        bool isOn = toggle.isOn;

        // Defaults to 1, so a switch-off event or an unmatched name also stores 1. For example,
        // LightBtn3 being switched off writes NewSkyColor 1.
        int oneSkyColor = 1;
        if (name == "LightBtn0" && isOn == true)
        {
            oneSkyColor = 0;
        }
        else if (name == "LightBtn1" && isOn == true)
        {
            oneSkyColor = 1;
        }
        else if (name == "LightBtn2" && isOn == true)
        {
            oneSkyColor = 2;
        }
        else if (name == "LightBtn3" && isOn == true)
        {
            oneSkyColor = 3;
        }
        else if (name == "LightBtn4" && isOn == true)
        {
            oneSkyColor = 4;
        }
        else if (name == "LightBtn5" && isOn == true)
        {
            oneSkyColor = 5;
        }
        else if (name == "LightBtn6" && isOn == true)
        {
            oneSkyColor = 6;
        }
        else if (name == "LightBtn7" && isOn == true)
        {
            oneSkyColor = 7;
        }
        // Stored before Refresh and ChangeColor, so that UserData picks up the new index.
        GameData.Instance.SetInt("NewSkyColor", oneSkyColor);
        UserData.Instance.Refresh();
        UserData.Instance.ChangeColor();
    }
    public void ShowBottomToggleList2()
    {
        for (int i = 0; i < BottomToggleList2.Count; i++)
        {
            // Every entry is shown except index 5; a list of five or fewer entries shows all of
            // them.
            if (i == 5)
            {
                BottomToggleList2[i].SetActive(false);
            }
            else
            {
                BottomToggleList2[i].SetActive(true);
            }
        }
    }

    /// <summary>
    /// Sets up a level run: records the current checkpoint as not yet passed, sets ReviveTime from
    /// video availability, hides the menu, revives the player, clears startNum, puts the ball at
    /// the origin and fires startCallback.
    /// </summary>
    public void StarPlayGame()
    {
        ShowAdTool._instance.ShowAdUnity("Banner", (int)ShowAdTool.UDBlockIndex.UDBlock_OTHERGAME, null);
        ShowAdTool._instance.UMStatisticsBtn((int)ShowAdTool.UMStatisticsDefine.CLICK_CHECKPOINT_BTN, "点击关卡模式的按钮");
        UserData.Instance.NowCheckpointOk.ok = false;
        UserData.Instance.NowCheckpointOk.num = UserData.Instance.nowCheckpointNum;
        UserData.Instance.gameType = "Checkpoint";
        ChangeLightBtn.SetActive(false);

        if (ShowAdTool._instance.haveVideo == "yes")
        {
            Debug.Log("有视频有复活...");
            UserData.Instance.ReviveTime = 1;
        }
        else
        {
            Debug.Log("没有视频没有复活...");
            UserData.Instance.ReviveTime = 0;
        }
        UserData.Instance.PlaySoundMaxScore = false;
        AudioManager.Instance.RangeBg();//播放背景音乐
        ShowDlg(DlgId.RunIngDlg);
        Bottom.SetActive(false);

        playerControl.Revive();

        startNum = 0;
        playerControl.Ball.transform.localPosition = new Vector3(0, 0, 0);

        if (startCallback != null)
        {
            startCallback();
        }
        else
        {
            Debug.Log("startCallback null");
        }
    }

    /// <summary>
    /// Sets up an endless run; unlike StarPlayGame it does not set ReviveTime or move the ball, and
    /// OnToggleClick does both around this call.
    /// </summary>
    public void StarPlayGameEndless()
    {
        ShowAdTool._instance.ShowAdUnity("Banner", (int)ShowAdTool.UDBlockIndex.UDBlock_OTHERGAME, null);
        ShowAdTool._instance.UMStatisticsBtn((int)ShowAdTool.UMStatisticsDefine.CLICK_ENDLESS_BTN, "点击无尽模式的按钮");
        // The first-endless analytics event is sent once, after which the flag is saved to
        // GameData and mirrored in UserData.
        if (UserData.Instance.firstEndless == false)
        {
            ShowAdTool._instance.UMStatisticsBtn((int)ShowAdTool.UMStatisticsDefine.FIRST_CLICK_ENDLESS_BTN, "第一次玩无尽模式");
            GameData.Instance.SetBool("firstEndless", true);
            UserData.Instance.firstEndless = true;
        }

        UserData.Instance.gameType = "Endless";
        ChangeLightBtn.SetActive(false);
        UserData.Instance.PlaySoundMaxScore = false;
        AudioManager.Instance.RangeBg();//播放背景音乐
        // Deactivating the dialog first makes ShowDlg re-enable it, so its components get a fresh
        // disable and enable even if it was already showing.
        DlgList[(int)DlgId.RunIngDlg].SetActive(false);
        ShowDlg(DlgId.RunIngDlg);
        Bottom.SetActive(false);

        playerControl.Revive();

        startNum = 0;
        if (startCallback != null)
        {
            startCallback();
        }
        else
        {
            Debug.Log("startCallback null");
        }
    }

    /// <summary>
    /// Chooses one of three states after reloading UserData. If the first level is not cleared, a
    /// lock image is shown. If it is cleared but the endless guide has not been unlocked, all four
    /// images are hidden and the guide is shown. Otherwise an unlocked image is shown. The enlarged
    /// variant is used while the start toggle at BottomToggleList[2] is on.
    /// </summary>
    public void RefreshStarBtn()
    {
        UserData.Instance.Refresh();
        GuideEndlessDlg.SetActive(false);
        if (UserData.Instance.fristControl == "false")
        {
            noLockBig.SetActive(false);
            noLockNormal.SetActive(false);
            if (BottomToggleList[2].isOn)
            {
                lockBig.SetActive(true);
                lockNormal.SetActive(false);
            }
            else
            {
                lockBig.SetActive(false);
                lockNormal.SetActive(true);
            }

        }
        else if (UserData.Instance.guideEndless == "false")
        {

            noLockBig.SetActive(false);
            noLockNormal.SetActive(false);
            lockBig.SetActive(false);
            lockNormal.SetActive(false);
            GuideEndlessDlg.SetActive(true);
        }
        else
        {
            if (BottomToggleList[2].isOn)
            {
                noLockBig.SetActive(true);
                noLockNormal.SetActive(false);
            }
            else
            {
                noLockBig.SetActive(false);
                noLockNormal.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Disables the image at id and enables all the others; an out-of-range id enables every image.
    /// </summary>
    void ShowBottomImage(int id)
    {
        for (int i = 0; i < BottomList3.Count; i++)
        {
            if (id == i)
            {
                BottomList3[i].enabled = false;
            }
            else
            {
                BottomList3[i].enabled = true;
            }
        }

    }

    //所有界面返回按钮  在设置界面，排行版界面
    public void AllBackMainBtn()
    {
        // BottomRefresh(2) turns the start toggle back on to match the main dialog.
        ShowDlg(DlgId.MainDlg);
        BottomRefresh(2);
    }

    /// <summary>
    /// 监听动画播放结束
    /// </summary>
    /// <param name="anim">实例化动画</param>
    /// <param name="animName">动画名</param>
    /// <param name="act">回调函数</param>
    public IEnumerator AnimListener(Animation anim, string animName, Action act = null)
    {
        // Must be run with StartCoroutine; it checks once per frame, and if the animation is not
        // playing at the first check, act runs at once.
        while (true)
        {
            if (anim.IsPlaying(animName) == true)
            {
                //正在播放动画
                yield return null;
            }
            else
            {
                //动画播放完毕
                if (act != null)
                {
                    act();
                }
                break;
            }
        }
    }

    /// <summary>
    /// Collects every index 0 to 49 whose "PlayerN" key is not 1 and picks one at random. For
    /// example, with three locked skins Random.Range(0, 3) returns 0, 1 or 2. The chosen skin is
    /// then unlocked, made current, saved and shown in the reward dialog.
    /// </summary>
    public void AddPlayer(Action act = null)
    {
        numList = new List<int>();
        for (int i = 0; i < 50; i++)
        {
            string onePlayer = "Player" + i.ToString();
            int onePlayerNum = GameData.Instance.GetInt(onePlayer, 0);
            if (onePlayerNum != 1)
            {
                numList.Add(i);
            }
        }

        // When every skin is unlocked, the notice dialog is shown instead and act is never
        // invoked.
        if (numList.Count == 0)
        {
            NotDiamonds.GetComponent<NotDiamonds>().mTextName = "球体已经解锁完";
            NotDiamonds.SetActive(true);
            return;
        }

        int num = UnityEngine.Random.Range(0, numList.Count);

        RoleConfig onePlayerInfo = ConfigList.Instance.RoleConfig;
        onePlayerInfo.SetInfo(numList[num]);

        string skin = "Player" + numList[num];
        GameData.Instance.SetInt(skin, 1);
        GameData.Instance.SetString("NowPlayer", skin);
        GameData.Instance.SetInt("NowMaterialID", numList[num]);
        UserData.Instance.Refresh();
        GameData.Instance.Save();
        UserData.Instance.type = "Player";
        ShowNewInfo.SetActive(true);

        // Both branches forward act to the reward dialog, null included.
        if (act != null)
        {
            ShowNewInfo.GetComponent<ShowNewInfo>().add(act);
        }
        else
        {
            ShowNewInfo.GetComponent<ShowNewInfo>().add(null);
        }
    }

    /// <summary>
    /// 通过皮肤检测是否钻石足够
    /// </summary>
    public void inspectBuyPlayer()
    {
        bool showNotDiamonds = false;
        string str = "Player";
        for (int i = 1; i < 48; i++)
        {
            str = "Player" + i.ToString();
            if (GameData.Instance.GetInt(str, 0) != 1)
            {
                if (GameData.Instance.GetInt("DiamondsNum", 0) >= 400)
                {
                    showNotDiamonds = true;
                }
                else
                {
                    showNotDiamonds = false;
                }
                break;
            }
        }
        // Forces the animation off whenever GetString returns string.Empty for firstTime, whatever
        // the diamond count.
        if (GameData.Instance.GetString("firstTime", string.Empty) == string.Empty)
        {
            showNotDiamonds = false;
        }

        if (showNotDiamonds == true)
        {
            ConformingBuyAmin.SetActive(true);
        }
        else
        {
            ConformingBuyAmin.SetActive(false);
        }
    }

    /// <summary>
    /// Same steps as the StartBtn case in onBtnLisenter, without the shop guard.
    /// </summary>
    public void StartClik()
    {
        allBackMainBtn.SetActive(false);
        UserData.Instance.runTime++;
        GameData.Instance.SetInt("runTime", UserData.Instance.runTime);
        StarPlayGame();
        //----------返回大厅后可以解锁无尽模式的引导UI---------------
        if (UserData.Instance.guideEndless == "false" && UserData.Instance.fristControl == "true" && UserData.Instance.runTime > 2)
        {
            GameData.Instance.SetString("guideEndless", "true");
        }
    }
}
