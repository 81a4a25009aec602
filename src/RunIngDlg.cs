/*
 * Drives the in-run HUD: each frame it shows the distance run, the player's rank among the AI
 * runners, the count of runners overtaken, and a progress bar that tracks either the current
 * checkpoint's target distance or, in Endless mode, bands of level thresholds. Awake caches the
 * checkpoint config that OnEnable needs when it calls InitInfo, which sizes the rank list and
 * binds the AI transforms; Start loads the level config before the first Update. Update then reads
 * PlayerControl.Instance and UserData.Instance and calls MoveRunMi, RefreshSlider and _Ranking in
 * turn. The pause, continue and exit buttons share Time.timeScale, setting it to 0 to pause and
 * back to 1 in Hide or on exit.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 跑动界面UI
/// </summary>
public class RunIngDlg : UIDlg {

	/// <summary>
	/// Set in Awake, so it refers to the most recently awakened dialog.
	/// </summary>
	public static RunIngDlg Instance;

    #region 全局参数
    [Header("当前的分数")]
    public Text RunMi;

    [Header("历史最高分的进度条")]
    public GameObject MaxScoreObj;
    [Header("历史最高分")]
    public Text MaxScoreSlider;//历史最高分
    public Slider slider;
    /// <summary>
    /// Record loaded from GameData on each enable; 0 is treated as no record, so any run then
    /// counts as a new best.
    /// </summary>
    private int maxScore;

    [Header("进度条的球的材质")]
    public GameObject PlayerMaterial;

    [Header("进度条的球的材质")]
    public GameObject PlayerMaterial2;

    [Header("暂停界面")]
    public GameObject StopDlg;
    /// <summary>
    /// Flipped and logged only by OnApplicationPause and OnApplicationFocus, and cleared in
    /// InitInfo.
    /// </summary>
    private bool isPause;
    private bool isFocus;

    [Header("倒计时")]
    public GameObject CountDownAnim;

    [Header("暂停按钮")]
    public Button StopBtn;

    public Text NowSpeed;
    public AIManager aiManager;            //ai 列表
    /// <summary>
    /// Refers to the same list as aiManager._ais, so AIs added to it later show up here, but
    /// numlist is only resized in InitInfo.
    /// </summary>
    private List<Transform> listPlayer;         //ai的坐标列表

    /// <summary>
    /// One-based rank of the player from _Ranking; when no entry matches, it keeps the last frame's
    /// value.
    /// </summary>
    private int rankNum;

    [Header("跑动时候的排名跟AI排")]
    public Text rankNumText;

    [Header("超越多少名玩家")]
    public Text transcendText;
    public Animation TranscendAnim;

    private CheckpointConfig checkpointConfig;
    private int checkpointNumber;              //关卡数value
  
    [Header("RunMi动画")]
    public Transform runMiAnim;                 //RunMi动画

    [Header("结算界面--成功通关")]
    public GameObject SuccessControl;

    [Header("结算界面--通关失败")]
    public GameObject FailControl;

    [Header("无尽模式的进度条")]
    public EndlessSliderObj endlessSliderObj; //无尽模式的进度条

    /// <summary>
    /// Holds AI count plus one entries; each frame _Ranking rewrites them by index (AIs first,
    /// player last) before sorting, so the order left by the previous Sort does no harm.
    /// </summary>
    public List<runingRankData> numlist = new List<runingRankData>();   //存放ai和player z位置的集合，用来计算排名

    /// <summary>
    /// Previous frame's UserData.transcendNun, compared in Update to tell a rise from a fall.
    /// </summary>
    private int _transcendnum;
    private Vector3 start_v3 = new Vector3(1f, 1f, 1f);

    #endregion

    #region 无尽模式进度条的信息

    private float _score;
    public LevelConfig LevelConfig;

    [Header("速度信息")]
    public GameObject speedInfo;

    [Header("猪的数量")]
    public Text pigNum;

    [Header("当前关卡数")]
    public Text nowNum;

    [Header("下一关卡数")]
    public Text nextNum;

    [Header("暂停按钮")]
    public GameObject stopBtn;

    /// <summary>
    /// Width of the Endless band the score falls in; the score is rebased to the band's start
    /// before dividing by this.
    /// </summary>
    private float _bandScore;
    private int _nowLvIndex;
    private int _nextLvIndex;

    /// <summary>
    /// x stays at -11 in all three targets, so MoveRunMi only slides the distance label vertically.
    /// </summary>
    private Vector3 move_Top = new Vector3(-11, 560, 0);//在屏幕最上方
    private Vector3 move_Botton = new Vector3(-11, 300, 0);//在屏幕最下方
    private Vector3 move_Center = new Vector3(-11, 420, 0);//在屏幕最中心
    /// <summary>
    /// Multiplied by 100 in MoveRunMi, giving 700 units per scaled second: the 140 units from
    /// centre (y 420) to top (y 560) take 0.2 s, about 12 frames at 60 fps, and nothing moves while
    /// Time.timeScale is 0.
    /// </summary>
    private int moveSpeed = 7;

    #endregion

    private void Awake() {
        Instance = this;
        // Cached here because OnEnable calls InitInfo, which reads it, and Awake runs before the
        // first OnEnable.
        checkpointConfig = ConfigList.Instance.CheckpointConfig;
    }

    private void OnEnable() {
        if (TranscendPool._instance != null) {
            // Gives the pool a fresh empty list each run; items from the previous run were
            // restored in OnDisable.
            TranscendPool._instance.objList = new List<TranscendItem>();
        }

        transcendText.transform.localScale = start_v3;
        transcendText.transform.localPosition = new Vector3(0, 0, 0);

        // newScore starts false here and Update only ever raises it, so it reflects this run
        // alone.
        maxScore = GameData.Instance.GetInt("maxScore");
        UserData.Instance.newScore = false;

        InitInfo();
        RunMi.gameObject.SetActive(true);
        rankNumText.gameObject.SetActive(true);
    }

    private void OnDisable() {
        if (TranscendPool._instance != null&& TranscendPool._instance.objList.Count!=0) {
            for (int i = 0; i < TranscendPool._instance.objList.Count; i++) {
                TranscendPool._instance.objList[i].restore();
            }
        }
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void InitInfo() {
        numlist.Clear();
        // The <= bound adds one extra entry for the player: with 5 AIs there are 6 entries,
        // indices 0 to 4 for AIs and 5 for the player. The starting score of 1 is replaced on the
        // first _Ranking call.
        for (int i = 0; i <= aiManager._ais.Count; i++) {
            runingRankData runingRank = new runingRankData();
            runingRank.score = 1;
            numlist.Add(runingRank);
        }

        listPlayer = aiManager._ais;

        if (UserData.Instance != null && UserData.Instance.NowMaterial != null) {
        PlayerMaterial.GetComponent<Renderer>().material.mainTexture = UserData.Instance.NowMaterial.mainTexture;
         PlayerMaterial2.GetComponent<Renderer>().material.mainTexture = UserData.Instance.NowMaterial.mainTexture;
        }
        // This checkpoint's Number is the target distance: it labels the record bar and is the
        // divisor in RefreshSlider.
        checkpointNumber = checkpointConfig.GetInfo(UserData.Instance.nowCheckpointNum).Number;  //关卡数

        if (UserData.Instance.gameType != "Endless") {

            // Labels are one-based, so nowCheckpointNum 0 shows 1 for the current level and 2 for
            // the next.
            nowNum.text = "关卡" + (UserData.Instance.nowCheckpointNum+1).ToString();
            nextNum.text = "关卡" + (UserData.Instance.nowCheckpointNum + 2).ToString();

            MaxScoreObj.SetActive(true);
            MaxScoreSlider.text = checkpointNumber + "M";
            endlessSliderObj.endlessSliderObj.SetActive(false);

        } else {
            MaxScoreObj.SetActive(false);
            endlessSliderObj.endlessSliderObj.SetActive(true);
        }

        isPause = false;
        isFocus = false;
        StopDlg.SetActive(false);
        CountDownAnim.SetActive(false);

        StopBtn.enabled = true;
        if (UI.Instance.DlgList[(int)DlgId.ResultDlg].activeInHierarchy) {
            StopBtn.gameObject.SetActive(false);
        } else {
            StopBtn.gameObject.SetActive(true);
        }
    }

    private void Start() {
        LevelConfig = ConfigList.Instance.LevelConfig;
    }

    private void Update() {

        // Re-checked every frame so the speed info and pause button disappear as soon as the
        // result dialog opens and return when it closes.
        if (UI.Instance.DlgList[(int)DlgId.ResultDlg].activeInHierarchy) {
            speedInfo.SetActive(false);
            stopBtn.SetActive(false);
        } else {
            speedInfo.SetActive(true);
            stopBtn.SetActive(true);
        }
        
        MoveRunMi();

        // Only this block checks PlayerControl.Instance for null; the lines below and MoveRunMi
        // read it directly, so a player must exist while this dialog is active.
        if (PlayerControl.Instance != null) {
            RunMi.text = PlayerControl.Instance.score + "M";
            if (PlayerControl.Instance.death) {
                rankNumText.gameObject.SetActive(false);
            }
        }

        RefreshSlider();    //刷新slider
        // With no stored record every frame flags a new best; otherwise the flag is raised once
        // the score reaches the record and stays raised.
        if (maxScore!=0) {

            if (PlayerControl.Instance.score >= maxScore) {
                UserData.Instance.newScore = true;
            }
        } else {
            UserData.Instance.newScore = true;
        }


        _Ranking();
        rankNumText.text = rankNum + "th";

        // Compares against last frame: a rise plays TranscendAnim and spawns one pool item, a fall
        // plays TranscendAnim2. A jump from 3 to 5 within one frame still creates only one item.
        if (_transcendnum < UserData.Instance.transcendNun) {
            TranscendAnim.Play("TranscendAnim");

            if(TranscendPool._instance!=null) {
                TranscendPool._instance.Create();
            }

            
        }

        if (_transcendnum > UserData.Instance.transcendNun) {
            TranscendAnim.Play("TranscendAnim2");
        }

        transcendText.text = UserData.Instance.transcendNun.ToString();
        _transcendnum = UserData.Instance.transcendNun;
        transcendText.transform.localScale = start_v3;

        pigNum.text = UserData.Instance.pigNumDay.ToString();
    }

    /// <summary>
    /// 按钮方法
    /// </summary>
    /// <param name="btn"></param>
    public void onBtnLisenter(Button btn) {

        AudioManager.Instance.PlayAudioEffect("Btn");

        // Dispatches on the button's GameObject name, so buttons must be named exactly as in these
        // cases.
        switch (btn.name) {
            case "StopBtn":

                // The interstitial ad request comes before the game is paused.
                ShowAdTool._instance.ShowAdUnity("Interstitial", 0);


                ShowStopDlg();             //弹出停止界面

                break;

            case "ContinueBtn":
                // Continue only shows the countdown and closes the pause panel; Time.timeScale
                // stays 0 and background audio stays paused until Hide runs.
                AudioManager.Instance.PlayAudioEffect("CountDown1");

                CountDownAnim.SetActive(true);       //显示倒计时
                StopDlg.SetActive(false);            //关闭暂停界面
                break;

            case "ExitBtn":
                AudioManager.Instance.PlayBGAudio("Main");
                StopDlg.SetActive(false);            //关闭暂停界面
                // Restores the time scale that the pause dialog set to 0, before returning to the
                // main dialog.
                Time.timeScale = 1;
                PlayerControl.Instance.death = true;
                PlayerControl.Instance.ReviveBack();
                PlayerControl.Instance.xian_liuguang.SetActive(false);

                UI.Instance.ShowDlg(DlgId.MainDlg);
                UI.Instance.Bottom.SetActive(true);
                UI.Instance.startNum = 1;
                PlayerControl.Instance.increaseNum3 = 0;

                break;
        }
    }

    /// <summary>
    /// 弹出暂停界面
    /// </summary>
    private void ShowStopDlg() {
        // With Time.timeScale 0, Update still runs but deltaTime-driven movement such as MoveRunMi
        // stops.
        AudioManager.Instance.BGAudioPause();
        StopDlg.SetActive(true);
        Time.timeScale = 0;
        // Disabling the Button component blocks a second pause while paused; Hide and InitInfo
        // enable it again.
        StopBtn.enabled = false;
    }

    /// <summary>
    /// Undoes ShowStopDlg: audio, time scale and the pause button come back, and the countdown and
    /// pause panel are hidden.
    /// </summary>
    public void Hide() {
        AudioManager.Instance.BGAudioUnPause();
        Time.timeScale = 1;
        StopBtn.enabled = true;

        CountDownAnim.SetActive(false);
        StopDlg.SetActive(false);
    }

    /// <summary>
    /// 排名
    /// </summary>
    public void _Ranking() {
        // With no AIs nothing runs, so rankNum and the AI labels keep their earlier values.
        if (listPlayer.Count != 0) {
            for (int i = 0; i < numlist.Count; i++) {
                if (i < numlist.Count-1) {
                    numlist[i].score = listPlayer[i].position.z;
                } else {
                    numlist[i].score = PlayerControl.Instance.transform.position.z;
                }

            }
            // Sort uses runingRankData's own ordering, so whether the farthest runner is first
            // depends on that comparison.
            numlist.Sort();
            for (int i = 0; i < numlist.Count; i++) {
                // float.Epsilon is the smallest positive float, so this is in effect an exact
                // match, which holds because the same z values were copied in this frame. On a tie
                // the later sorted index wins: the player and an AI both at z 10, sorted to
                // positions 2 and 3, give rankNum 3.
                if (Math.Abs(numlist[i].score - PlayerControl.Instance.transform.position.z) < float.Epsilon) {
                    rankNum = i + 1;
                }

                for (int j = 0; j < listPlayer.Count; j++) {
                    // Each AI must carry a BasePlayer component; AIs tied on z all get the label
                    // of the last matching position.
                    if (Math.Abs(numlist[i].score - listPlayer[j].transform.position.z) < float.Epsilon && (listPlayer[j].GetComponent<BasePlayer>().rankNumText != null)) {
                        listPlayer[j].GetComponent<BasePlayer>().rankNumText.text = (i + 1) + "th";
                    }
                }
            }
        }
    }

    /// <summary>
    /// 刷新进度条
    /// </summary>
    private void RefreshSlider() {

        if (UserData.Instance.gameType=="Endless") {
            EndlessSliderInfo();
        } else {
            // Uses score2 rather than score: score2 150 against a target of 300 gives 0.5.
            slider.value = PlayerControl.Instance.score2 / (float)checkpointNumber;
        }
        
    }

    /// <summary>
    /// RunMi动画
    /// </summary>
    public void MoveRunMi() {

        // On the result screen the label rises on success and drops on failure; while the player
        // is alive the block below pulls it back to the centre, and if both apply in one frame
        // both moves run.
        if (UI.Instance.DlgList[(int)DlgId.ResultDlg].activeInHierarchy) {                                                                                                    //胜利或者失败界面

            if (SuccessControl.activeInHierarchy) {                                                                                                        //成功通过

                runMiAnim.localPosition = Vector3.MoveTowards(runMiAnim.localPosition, move_Top, moveSpeed * Time.deltaTime * 100);                        //runMi文字上升

            }
            if (FailControl.activeInHierarchy) {
                runMiAnim.localPosition = Vector3.MoveTowards(runMiAnim.localPosition, move_Botton, moveSpeed * Time.deltaTime * 100);                   //runMi文字下降
            }
        }

        if (!PlayerControl.Instance.death) {
            runMiAnim.localPosition = Vector3.MoveTowards(runMiAnim.localPosition, move_Center, moveSpeed * Time.deltaTime * 100);                           //runMi文字位置还原
        }
    }

    /// <summary>
    /// 无尽模式的信息
    /// </summary>
    public void EndlessSliderInfo() {
        // Thresholds T0 to T6 come from LevelConfig entries 0 to 6 and must rise. A score in
        // [T(k-1), Tk) falls in band k, is rebased by T(k-1) and divided by Tk - T(k-1); with T0
        // 100, T1 250 and score 175 the band is 1, the ratio 75 / 150 = 0.5, and the sprites are 1
        // and 2. A negative score matches no branch and reuses last frame's band and indices.
        _score = PlayerControl.Instance.score;

        if (_score >= 0 && _score < LevelConfig.GetInfo(0).Score) {
            _bandScore = LevelConfig.GetInfo(0).Score;

            _nowLvIndex = 0;
            _nextLvIndex = 1;
        } else if (_score >= LevelConfig.GetInfo(0).Score && _score < LevelConfig.GetInfo(1).Score) {
            _bandScore = LevelConfig.GetInfo(1).Score - LevelConfig.GetInfo(0).Score;
            _score = _score - LevelConfig.GetInfo(0).Score;

            _nowLvIndex = 1;
            _nextLvIndex = 2;
        } else if (_score >= LevelConfig.GetInfo(1).Score && _score < LevelConfig.GetInfo(2).Score) {
            _bandScore = LevelConfig.GetInfo(2).Score - LevelConfig.GetInfo(1).Score;
            _score = _score - LevelConfig.GetInfo(1).Score;

            _nowLvIndex = 2;
            _nextLvIndex = 3;
        } else if (_score >= LevelConfig.GetInfo(2).Score && _score < LevelConfig.GetInfo(3).Score) {
            _bandScore = LevelConfig.GetInfo(3).Score - LevelConfig.GetInfo(2).Score;
            _score = _score - LevelConfig.GetInfo(2).Score;

            _nowLvIndex = 3;
            _nextLvIndex = 4;
        } else if (_score >= LevelConfig.GetInfo(3).Score && _score < LevelConfig.GetInfo(4).Score) {
            _bandScore = LevelConfig.GetInfo(4).Score - LevelConfig.GetInfo(3).Score;
            _score = _score - LevelConfig.GetInfo(3).Score;

            _nowLvIndex = 4;
            _nextLvIndex = 5;
        } else if (_score >= LevelConfig.GetInfo(4).Score && _score < LevelConfig.GetInfo(5).Score) {
            _bandScore = LevelConfig.GetInfo(5).Score - LevelConfig.GetInfo(4).Score;
            _score = _score - LevelConfig.GetInfo(4).Score;

            _nowLvIndex = 5;
            _nextLvIndex = 6;
        } else if (_score >= LevelConfig.GetInfo(5).Score && _score < LevelConfig.GetInfo(6).Score) {
            _bandScore = LevelConfig.GetInfo(6).Score - LevelConfig.GetInfo(5).Score;
            _score = _score - LevelConfig.GetInfo(5).Score;

            _nowLvIndex = 6;
            _nextLvIndex = 6;
        } else if (_score >= LevelConfig.GetInfo(6).Score) {
            // Past the top threshold _score is not rebased, but the slider is forced to 1 below so
            // _bandScore is not used for the ratio.
            _bandScore = LevelConfig.GetInfo(6).Score;

            _nowLvIndex = 6;
            _nextLvIndex = 6;
        }

        // _nextLvIndex is read from LvSpriteList only up to 6 here, so LvSpriteList needs at least
        // 7 sprites. Only past the top threshold is the slider full; the last band shows its ratio.
        if (_score >= LevelConfig.GetInfo(6).Score) {
            endlessSliderObj.NextLvImg.gameObject.SetActive(false);
            endlessSliderObj.endlessSlider.value = 1;
        } else {
            endlessSliderObj.NextLvImg.sprite = endlessSliderObj.LvSpriteList[_nextLvIndex];
            endlessSliderObj.NextLvImg.gameObject.SetActive(true);

            // A ratio above 1 leaves the slider at its previous value.
            if ((_score/_bandScore)<=1) {
                endlessSliderObj.endlessSlider.value = _score / _bandScore;
            }
        }

        endlessSliderObj.NowLvImg.sprite = endlessSliderObj.LvSpriteList[_nowLvIndex];
    }

    /// <summary>
    /// Together with OnApplicationFocus this only updates and logs the two flags; neither handler
    /// touches Time.timeScale or the pause dialog. A first pause sets isPause; a second pause
    /// before any focus sets isFocus too.
    /// </summary>
    void OnApplicationPause() {

        Debug.Log("OnApplicationPause  " + isPause + "  " + isFocus);

        if (isPause) {
            isFocus = true;
        }

        isPause = true;
    }

    void OnApplicationFocus() {

        Debug.Log("OnApplicationFocus  " + isPause + "  " + isFocus);

        // Trace: a pause gives isPause true and isFocus false, the next focus sets isFocus, and a
        // further focus clears both.
        if (isFocus) {
            isPause = false;
            isFocus = false;
        }

        if (isPause) {
            isFocus = true;
        }
    }
}
