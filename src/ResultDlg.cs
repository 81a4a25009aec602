/*
 * Result screen shown after a run. On enable it credits this run's diamonds and pig counters, uses
 * RandomBtn to pick which bonus button appears, shows the checkpoint success or fail panel or the
 * endless panel, and updates the speed tier in JudgeSpeedId. It then chains animations (bottom
 * bar, then the result animation, then on a new record the newScore clip), which start
 * ShowScoreReward and ShowLvAdd; ShowLvAdd either opens the level-up dialog or rewrites the local
 * ranking through ShowRanking. Button clicks go through onBtnLisenter to a discounted unlock or to
 * rewarded-video callbacks, and every branch except a diamond shortage then reruns RandomBtn.
 * State is shared through GameData keys and the UserData singleton.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Weights out of 100 that RandomBtn compares against a roll from 1 to 100 using cumulative sums;
/// any shortfall below 100 falls to Btn3.
/// </summary>
[Serializable]
public class BtnRandomNum
{
    [Header("打折购买皮肤")]
    public int Btn0 = 20;

    [Header("看广告获得钻石")]
    public int Btn1 = 40;

    [Header("看广告开礼盒")]
    public int Btn2 = 35;

    [Header("看广告获得皮肤")]
    public int Btn3 = 5;
}

public class ResultDlg : MonoBehaviour
{
    public static ResultDlg _instance;

    [Header("最高分")]
    public Text maxScore;

    [Header("展示的球的动画")]
    public Animation ResultDlgAnim;

    public Transform Control;

    [Header("打破纪录时候显示")]
    public GameObject newScore;

    [Header("显示的按钮")]
    public List<GameObject> BtnList;

    [Header("分数奖励动画")]
    public Animation ScoreReward;
    public Text scoreRewardText;
    public Text score;

    [Header("按钮随机概率")]
    public BtnRandomNum btnRandomNum;

    [Header("展示的球")]
    public GameObject ShowPlayer;

    [Header("展示的球2")]
    public GameObject ShowPlayer2;

    [Header("展示的球3")]
    public GameObject ShowPlayer3;

    /// <summary>
    /// Set by RandomShowPlayer, and read by Btn3Click to decide which skin is granted.
    /// </summary>
    public int showPlayerId;

    [Header("Control")]
    public GameObject control;

    [Header("关卡的成功结算界面")]
    public GameObject successControl;

    [Header("关卡的失败结算界面")]
    public GameObject failControl;

    [Header("成功界面的2个按钮")]
    public List<GameObject> SuccessBtnList;  //1 广告按钮  2 钻石按钮

    [Header("失败界面的2个按钮")]
    public List<GameObject> FailBtnList;  //1 广告按钮  2 钻石按钮

    /// <summary>
    /// Scratch list of unowned skin ids, rebuilt by both Unlock and RandomShowPlayer.
    /// </summary>
    private List<int> numList = new List<int>();

    public string showPlayerName = string.Empty;

    private void Awake()
    {
        _instance = this;
    }

    private void OnEnable()
    {
        // This runs on every enable, so each showing of the screen credits the run's diamonds and
        // pig counts once more.
        GameData.Instance.SetInt("DiamondsNum", UserData.Instance.oneAddDiamonds +
            GameData.Instance.GetInt("DiamondsNum", 0));
        GameData.Instance.SetInt("pigNumDay", GameData.Instance.GetInt("pigNumDay", 0) + UserData.Instance.oneAddPig);
        GameData.Instance.SetInt("pigNumWeek", GameData.Instance.GetInt("pigNumWeek", 0) + UserData.Instance.oneAddPig);
        UI.Instance.DiamondsText.text = GameData.Instance.GetInt("DiamondsNum", 0).ToString();
        RandomBtn();
        RunIngDlg.Instance.MaxScoreObj.SetActive(false);
        // Restoring the time scale lets the WaitForSeconds delays in the reward coroutines run,
        // since they use scaled time.
        Time.timeScale = 1;
        if (UserData.Instance.gameType == "Checkpoint")
        {
            control.SetActive(false);
            if (UserData.Instance.NowCheckpointOk.ok)
            {
                AudioManager.Instance.PlayAudioEffect("Huanhu");
                successControl.SetActive(true);
                failControl.SetActive(false);
            }
            else
            {
                successControl.SetActive(false);
                failControl.SetActive(true);
                RunIngDlg.Instance.MaxScoreObj.SetActive(true);
            }

        }
        else
        {
            // The stored count is UserData's value plus one, not the stored GameData value plus
            // one.
            GameData.Instance.SetInt("endlessNum", UserData.Instance.endlessNum + 1);
            control.SetActive(true);
            successControl.SetActive(false);
            failControl.SetActive(false);
        }

        JudgeSpeedId();
        ScoreReward.gameObject.SetActive(false);
        newScore.SetActive(false);
        Control.localScale = new Vector3(0, 0, 0);

        //底部动画
        UI.Instance.Bottom.GetComponent<Animation>().Play("BottomAnim");
        // AnimListener polls every frame until the clip stops, so each stage starts only after the
        // previous animation has finished.
        StartCoroutine(AnimListener(UI.Instance.Bottom.GetComponent<Animation>(), "BottomAnim", () =>
        {
            ResultDlgAnim.Play("ResultDlgAnim");
            if (UserData.Instance.newScore)
            {
                StartCoroutine(AnimListener(ResultDlgAnim, "ResultDlgAnim", () =>
                {
                    ResultDlgAnim.Play("newScore");
                    AudioManager.Instance.PlayAudioEffect("maxScore2");
                    // Clearing the flag keeps the record animation and rewards from replaying on
                    // the next showing.
                    UserData.Instance.newScore = false;
                    newScore.SetActive(true);
                    StartCoroutine(ShowScoreReward());
                    StartCoroutine(ShowLvAdd());
                }));
            }
        }));

        int random = UnityEngine.Random.Range(0, 100);
        ShowAdTool._instance.ShowAdUnity("Interstitial", 0);
        int transcendNun = UserData.Instance.transcendNun;
        int _maxscore = GameData.Instance.GetInt("maxScore", 0);

        // The best score is written only when this run reaches or passes it.
        if (transcendNun >= _maxscore)
        {
            GameData.Instance.SetInt("maxScore", transcendNun);
        }
        maxScore.text = GameData.Instance.GetInt("maxScore", 0).ToString();
        UI.Instance.maxScore.text = GameData.Instance.GetInt("maxScore", 0).ToString() + "超越";

        //更新商城皮肤
        UI.Instance.inspectBuyPlayer();
    }

    /// <summary>
    /// 显示排行榜
    /// </summary>
    public void ShowRanking()
    {
        // localRank is UserData's own list, so the edits below change it in place before it is
        // stored again.
        List<rankData> localRank = UserData.Instance.localRankData;
        rankData d = new rankData();
        d.score = GameData.Instance.GetInt("maxScore", 0);
        d.nickName = GameData.Instance.GetString("nickName", string.Empty);
        d.avatarID = GameData.Instance.GetString("avatarID", string.Empty);
        int myRankIndex = int.Parse(GameData.Instance.GetString("myrankIndex", "0"));

        if (localRank.Count != 0)
        {
            // With myRankIndex 5, the entry at index 4 is removed and the fresh record is
            // appended. If the stored rank is 0 or beyond the list, nothing is replaced.
            for (int i = 1; i <= localRank.Count; i++)
            {
                if (i == myRankIndex)
                {
                    // Removing and then adding keeps Count unchanged, so the loop bound stays
                    // valid.
                    localRank.Remove(localRank[i - 1]);
                    localRank.Add(d);    //本地新的数据
                }
            }
            // Uses rankData's own ordering.
            localRank.Sort();

            for (int j = 0; j < localRank.Count; j++)
            {
                // rankIndex is written 0-based here, while myrankIndex below is stored 1-based.
                localRank[j].rankIndex = j.ToString();
            }

            for (int p = 0; p < localRank.Count; p++)
            {
                // If several entries match on score, name and avatar, the last one decides the
                // stored rank.
                if (localRank[p].score == d.score && localRank[p].nickName == d.nickName && localRank[p].avatarID == d.avatarID)
                {
                    GameData.Instance.SetString("myrankIndex", (p + 1).ToString());
                }
            }

            string data = JsonMapper.ToJson(localRank);
            GameData.Instance.SetString("localRankData", data);
            UserData.Instance.localRankData = localRank;
        }
    }

    void Start()
    {

    }

    private void Update()
    {
        // Rotation is applied per frame without deltaTime, so the spin speed follows the frame
        // rate.
        ShowPlayer.transform.Rotate(new Vector3(-1, -1, -1) * 2.0f);
        ShowPlayer2.transform.Rotate(new Vector3(-1, -1, -1) * 2.0f);
        ShowPlayer3.transform.Rotate(new Vector3(-1, -1, -1) * 2.0f);
    }

    /// <summary>
    /// If the clip is not playing on the first check, act runs at once; otherwise it runs once on
    /// the first frame the clip has stopped.
    /// </summary>
    private IEnumerator AnimListener(Animation _ShowAnim, string animName, Action act = null)
    {
        while (true)
        {
            if (_ShowAnim.IsPlaying(animName))
            {
                yield return null;
            }
            else
            {
                if (act != null)
                {
                    act();
                }
                break;
            }
        }
    }


    /// <summary>
    /// 选钻石打折  随机一个皮肤
    /// </summary>
    /// <param name="btn"></param>
    public void onBtnLisenter(Button btn)
    {
        AudioManager.Instance.PlayAudioEffect("Btn");
        int diamondsNum = GameData.Instance.GetInt("DiamondsNum", 0);

        switch (btn.name)
        {
            case "Btn0":
                // 320 matches the amount Unlock deducts for the non-senior pool.
                if (diamondsNum < 320)
                {
                    UI.Instance.NotDiamonds.GetComponent<NotDiamonds>().mTextName = "钻石不足！";
                    UI.Instance.NotDiamonds.SetActive(true);
                    return;
                }
                Unlock("Ordinary", true);
                break;

            case "Btn1":
                ShowAdTool._instance.ShowAdUnity("Video", 2, VideoBtn1Back);
                break;

            case "Btn2":
                ShowAdTool._instance.ShowAdUnity("Video", 2, VideoBtn2Back);
                break;

            case "Btn3":
                // RandomBtn below may pick a new preview skin before the video closes; the one
                // shown now is granted.
                int shownId = showPlayerId;
                ShowAdTool._instance.ShowAdUnity("Video", 2, () => { showPlayerId = shownId; Btn3Click(); });
                break;
        }
        RandomBtn();
    }

    /// <summary>
    /// The senior pool covers Player48 to Player58 and the other pool covers Player1 to Player46.
    /// One unowned id is drawn at random, marked owned and equipped, and 800 or 320 diamonds are
    /// deducted when reduce is true. When the pool is empty, only the message is shown and nothing
    /// is charged.
    /// </summary>
    private void Unlock(string type, bool reduce)
    {
        numList = new List<int>();

        if (type == "senior")
        {
            for (int i = 48; i < 59; i++)
            {
                string s = "Player" + i.ToString();
                if (GameData.Instance.GetInt(s, 0) != 1)
                {
                    numList.Add(i);
                }
            }
        }
        else
        {
            for (int i = 1; i < 47; i++)
            {
                string s = "Player" + i;
                if (GameData.Instance.GetInt(s, 0) != 1)
                {
                    numList.Add(i);
                }
            }
        }

        if (numList.Count == 0)
        {
            UI.Instance.NotDiamonds.GetComponent<NotDiamonds>().mTextName = "该类型的球体已经解锁完";
            UI.Instance.NotDiamonds.SetActive(true);
        }

        if (numList.Count != 0)
        {
            int diamondsNum = GameData.Instance.GetInt("DiamondsNum", 0);
            int random = UnityEngine.Random.Range(0, numList.Count);
            RoleConfig roles = ConfigList.Instance.RoleConfig;
            roles.SetInfo(numList[random]);
            string className = "Player" + numList[random];
            GameData.Instance.SetInt(className, 1);
            GameData.Instance.SetString("NowPlayer", className);

            // Statistics use the id plus one as the ball's number.
            string c = "球" + (numList[random] + 1).ToString();
            ShowAdTool._instance.UMStatisticsBtn(numList[random] + 1, c);

            int shengyu = 0;
            if (type == "senior")
            {
                // The deduction works from the balance read before the unlock began.
                shengyu = diamondsNum - 800;
            }
            else
            {
                shengyu = diamondsNum - 320;
            }

            if (reduce)
            {
                Debug.LogError("减少....");
                GameData.Instance.SetInt("DiamondsNum", shengyu);
            }

            // NowMaterialID is written before Refresh and Save, so the refreshed user data and the
            // saved state both include the new skin.
            GameData.Instance.SetInt("NowMaterialID", numList[random]);
            UserData.Instance.Refresh();
            GameData.Instance.Save();
            UserData.Instance.type = "Player";
            UI.Instance.ShowNewInfo.SetActive(true);
            ShowNewInfo._instance.add();
        }
    }

    /// <summary>
    /// 随机显示关卡按钮
    /// </summary>
    private void RandomBtn()
    {
        int btn1 = btnRandomNum.Btn0;
        int btn2 = btnRandomNum.Btn0 + btnRandomNum.Btn1;
        int btn3 = btnRandomNum.Btn0 + btnRandomNum.Btn1 + btnRandomNum.Btn2;
        int btn4 = btnRandomNum.Btn0 + btnRandomNum.Btn1 + btnRandomNum.Btn2 + btnRandomNum.Btn3;
        int index = 0;
        int random = UnityEngine.Random.Range(1, 101);   //1-100

        if (random <= btn1)
        {
            index = 0;
        }
        else if (random > btn1 && random <= btn2)
        {
            index = 1;
        }
        else if (random > btn2 && random <= btn3)
        {
            index = 2;
        }
        else
        {
            index = 3;
            // Only the skin-trial button draws a new preview skin.
            RandomShowPlayer();      //进行高级球体交换
        }

        // Without a video available, the first success and fail buttons are shown and BtnList is
        // left as it was.
        if (ShowAdTool._instance.haveVideo == "no")
        {
            SuccessBtnList[0].SetActive(true);
            SuccessBtnList[1].SetActive(false);

            FailBtnList[0].SetActive(true);
            FailBtnList[1].SetActive(false);
        }
        else
        {
            for (int i = 0; i < BtnList.Count; i++)
            {
                if (index == i)
                {
                    SuccessBtnList[0].SetActive(false);
                    SuccessBtnList[1].SetActive(true);

                    FailBtnList[0].SetActive(false);
                    FailBtnList[1].SetActive(true);
                    BtnList[i].SetActive(true);
                }
                else
                {
                    SuccessBtnList[0].SetActive(true);
                    SuccessBtnList[1].SetActive(false);

                    FailBtnList[0].SetActive(true);
                    FailBtnList[1].SetActive(false);
                    BtnList[i].SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// 分数奖励
    /// </summary>
    /// <returns></returns>
    private IEnumerator ShowScoreReward()
    {
        yield return new WaitForSeconds(1f);
        // Score is floored to steps of 500: 1730 gives num 3, a label of 1500M and a reward of (3
        // + 1) * 10 = 40.
        int num = PlayerControl.Instance.score / 500;
        score.text = (num * 500).ToString() + "M";
        int scoreReward = GameData.Instance.GetInt("scoreReward", -1);
        // Storing the reached step grants each step once; the -1 default lets step 0 qualify the
        // first time.
        if (scoreReward != num)
        {
            int addNum = (num + 1) * 10;
            scoreRewardText.text = addNum.ToString();
            GameData.Instance.SetInt("scoreReward", num);

            if (NumRoll._instance != null)
            {
                ScoreReward.gameObject.SetActive(true);
                int diamondsNum = GameData.Instance.GetInt("DiamondsNum", 0);
                // The current diamond total and addNum are handed to NumRoll, which plays the
                // reward animation.
                StartCoroutine(NumRoll._instance.Roll(diamondsNum, addNum, ScoreReward, "ScoreRewardAnim"));
            }
        }
    }

    /// <summary>
    /// 记录连续不满500米的个数
    /// </summary>
    public void AddnoFiveHundred()
    {
        int score = PlayerControl.Instance.score;
        if (score < 500)
        {
            int noFiveHundred = GameData.Instance.GetInt("noFiveHundred", 0);
            noFiveHundred++;
            GameData.Instance.SetInt("noFiveHundred", noFiveHundred);
        }
        else
        {
            GameData.Instance.SetInt("noFiveHundred", 0);
        }

        UserData.Instance.Refresh();
    }

    /// <summary>
    /// The level is found the same way as the ranking badge but over exactly seven levels, so
    /// LevelConfig must provide entries 0 to 6. A changed level name opens the level-up dialog;
    /// otherwise the local ranking is seeded with placeholder data when it is empty, or updated
    /// through ShowRanking.
    /// </summary>
    private IEnumerator ShowLvAdd()
    {
        yield return new WaitForSeconds(0.5f);
        int _maxScore = GameData.Instance.GetInt("maxScore", 0);
        LevelConfig leveldata = ConfigList.Instance.LevelConfig;
        int index = 0;

        //计算Lv
        for (int i = 0; i < 7; i++)
        {
            if (_maxScore < leveldata.GetInfo(i).Score)
            {
                index = i;
                break;
            }
            else
            {
                index = 6;
            }
        }
        string _Lv = leveldata.GetInfo(index).Name;
        if (_Lv != UserData.Instance.Lv)
        {
            UI.Instance.ShowLvAddDlg.SetActive(true);
            UserData.Instance.SaveLv();

        }
        else
        {
            List<rankData> localRank = UserData.Instance.localRankData;
            if (localRank.Count == 0)
            {
                UserData.Instance.ChangeLocalRankData(20, 0, null);  //一开始全部都是暂位的数据
            }
            else
            {
                ShowRanking();
            }
        }
    }

    //进行高级球体交换
    private void RandomShowPlayer()
    {
        // Draws from Player1 to Player46 only. When every one is owned, showPlayerId and the
        // preview textures keep their previous values.
        numList = new List<int>();
        for (int i = 1; i < 47; i++)
        {
            string s = "Player" + i;
            if (GameData.Instance.GetInt(s, 0) != 1)
            {
                numList.Add(i);
            }
        }

        if (numList.Count != 0)
        {
            int random = UnityEngine.Random.Range(0, numList.Count);
            string s = "Player" + numList[random];
            showPlayerName = s;
            showPlayerId = numList[random];

            // PlayerMaterial is indexed by the skin id itself.
            ShowPlayer.GetComponent<Renderer>().material.mainTexture = UserData.Instance.PlayerMaterial[showPlayerId].mainTexture;
            ShowPlayer2.GetComponent<Renderer>().material.mainTexture = UserData.Instance.PlayerMaterial[showPlayerId].mainTexture;
            ShowPlayer3.GetComponent<Renderer>().material.mainTexture = UserData.Instance.PlayerMaterial[showPlayerId].mainTexture;
        }
    }


    /// <summary>
    /// Unlocks and equips the skin picked by RandomShowPlayer; showPlayerId keeps its previous value
    /// if no skin was left to pick.
    /// </summary>
    private void Btn3Click()
    {
        //解锁试穿的皮肤
        GameData.Instance.SetInt("NowMaterialID", showPlayerId);
        // Follows the same unlock-and-equip order as Unlock, but without any diamond charge.
        string s = "Player" + showPlayerId;
        GameData.Instance.SetInt(s, 1);
        GameData.Instance.SetString("NowPlayer", s);
        string c = "球" + (showPlayerId + 1).ToString();   //id转换球的名字
        ShowAdTool._instance.UMStatisticsBtn(showPlayerId + 1, c);

        UserData.Instance.Refresh();
        GameData.Instance.Save();
        UserData.Instance.type = "Player";
        UI.Instance.ShowNewInfo.SetActive(true);
        ShowNewInfo._instance.add();
    }

    /// <summary>
    /// 无尽模式判断去到下一个速度
    /// </summary>
    public void JudgeSpeedId()
    {

        // The tiers are 0, 1 and 2. A run of 600 or more promotes 0 to 1 and 1 to 2, while 2 stays
        // at 2. Three consecutive runs under 500 demote tier 1 to 0 and tier 2 to 1, and clear the
        // counter.
        int speedId = UserData.Instance.speedId;  //速度Id
        int score = PlayerControl.Instance.score;
        int index = 0;

        // The counter is updated before the tier checks, so the third short run in a row triggers
        // demotion on that same run.
        int noFiveHundred = GameData.Instance.GetInt("noFiveHundred", 0);
        if (score < 500)
        {
            noFiveHundred++;
            GameData.Instance.SetInt("noFiveHundred", noFiveHundred);
        }
        else
        {
            GameData.Instance.SetInt("noFiveHundred", 0);
        }
        UserData.Instance.Refresh();

        switch (speedId)
        {
            // Any speedId other than 0 to 2 leaves index at 0, so a run of 600 or more would store
            // tier 0.
            case 0:
                index = 1;
                break;

            case 1:
                index = 2;   //回到2

                //当连续3次分数不满500M  会判断回到1
                if (noFiveHundred >= 3)
                {
                    GameData.Instance.SetInt("speedId", 0);
                    GameData.Instance.SetInt("noFiveHundred", 0);
                    UserData.Instance.Refresh();
                }
                //速度提升
                break;

            case 2:

                //当连续3次分数不满500M  会判断回到1
                if (noFiveHundred >= 3)
                {
                    GameData.Instance.SetInt("speedId", 1);
                    GameData.Instance.SetInt("noFiveHundred", 0);
                    UserData.Instance.Refresh();
                }
                index = 2;
                break;
        }

        if (score >= 600)
        {
            GameData.Instance.SetInt("speedId", index);
            UserData.Instance.Refresh();
        }

    }

    private void VideoBtn1Back()
    {
        // Integer Range excludes its upper bound, giving 125 to 175 diamonds.
        int diamonds = UnityEngine.Random.Range(125, 176);
        UserData.Instance.GiveDiamonds(diamonds);            //给钻石
    }

    private void VideoBtn2Back()
    {
        // Rolls of 1 to 70 (70%) give diamonds, and 71 to 100 (30%) give a free skin from the
        // ordinary pool.
        int roll = UnityEngine.Random.Range(1, 101);
        if (roll <= 70)
        {
            int diamonds = UnityEngine.Random.Range(125, 176);
            UserData.Instance.GiveDiamonds(diamonds);            //给钻石
        }
        else
        {
            Unlock("Ordinary", false);                  //给皮肤
        }
    }

    /// <summary>
    /// 单纯用于无尽模式死亡  再次开始游戏
    /// </summary>
    public void BtnRestartClick()
    {
        // The running dialog is hidden before the endless game restarts.
        UI.Instance.DlgList[(int)DlgId.RunIngDlg].SetActive(false);
        UI.Instance.StarPlayGameEndless();
    }

    public void BackMain()
    {
        gameObject.SetActive(false);
        // Resets the start counter before the main dialog and its buttons are shown again.
        UI.Instance.startNum = 0;
        UI.Instance.ShowBtn("SetUpBtn");
        UI.Instance.ShowDlg(DlgId.MainDlg);
        UI.Instance.BottomRefresh(2);
    }
}
