/*
 * Mirrors the player's saved state from the GameData key-value store into public fields and
 * applies the visuals derived from it. Refresh is the central read: it reloads the keys, picks the
 * trail texture, ball material and death-effect colors from the current ball id, recolors UI text
 * for the sky setting and updates the diamond display. Start seeds first-launch defaults between
 * two Refresh calls, while GiveDiamonds, AddDiamonds, SaveLv and the leaderboard methods write
 * back to GameData. ChangeLocalRankData builds or reloads a simulated leaderboard of generated
 * entries plus the player, which mSort orders, renumbers and stores as JSON.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using UnityEngine.UI;

public class UserData : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake after the trail texture line; if TailSprite is empty, that line throws
    /// first and Instance stays null.
    /// </summary>
    public static UserData Instance;
    [Header("角色的材质球")]
    public List<Material> PlayerMaterial;
    [Header("当前球的材质的编号")]
    public int NowMaterialID;
    [Header("当前球的材质")]
    public Material NowMaterial;
    [Header("是否是随机球")]
    public int randomPlayer;//0是基本球，1是随机球..
    public bool PlaySoundMaxScore;//判断是否显示过，最好纪录的语音
    [Header("拖尾的材质球")]
    public Material TailMaterial;
    [Header("拖尾的图片")]
    public List<Texture> TailSprite;
    [Header("奖励的数量")]
    public int num;
    [Header("本局是否破纪录")]
    public bool newScore;
    [Header("死亡特效材质")]
    public List<Material> MaterialSiWang;
    [Header("死亡特效的yuan图片")]
    public List<Color> YuanTexture;
    [Header("改变天空的颜色的参数")]
    public SkyColor _SkyColor;
    [Header("可以复活的次数")]
    public int ReviveTime;//可以复活的时间，游戏运行时为2，其他为0
    /// <summary>
    /// Frame and ten-step counters read only by SaveExitGameTime.
    /// </summary>
    [Header("是否显示倒计时")]
    int time1, time2;
    [Header("最高记录奖励")]
    public int scoreReward;
    [Header("3次连续死亡不超过500分的，就让他从速度20开始")]
    public int noFiveHundred;
    [Header("当前速度档次")]
    public int speedId;
    [Header("超越多少名")]
    public int transcendNun;
    [Header("当前关卡")]
    public int nowCheckpointNum;
    [Header("是否已经生成了结束路段")]
    public bool endRoad;
    [Header("当前的关卡是否已经过了")]
    public NowCheckpointOk NowCheckpointOk;
    [Header("是否没关卡了重复第四关")]
    public int NoCheckpoint;
    [Header("每天搜集的金猪,目标")]
    public int targetPigNumDay;
    [Header("每周搜集到的金猪,目标")]
    public int targetPigNumWeek;
    [Header("每周随机的奖励钻石")]
    public int weekDiamonds;
    [Header("每天搜集的金猪")]
    public int pigNumDay;
    [Header("每周搜集到的金猪")]
    public int pigNumWeek;
    [Header("每天的是否已经领取了")]
    public bool dayBool;
    [Header("每周的是否已经领取了")]
    public bool weekBool;
    [Header("是否是第一次进来")]
    public string firstTime = string.Empty;
    [Header("当前所选的角色")]
    public string NowPlayer = "Player01";
    public bool first = true;
    [Header("是否提速")]
    public bool addSpeed;
    [Header("奖励界面的类型")]
    public string type = string.Empty;
    [Header("当前自己的排名")]
    public string myrankIndex = "0";
    [Header("是否过了教学")]
    public string Teaching = "false";//是否是过了案例.
    [Header("每天随机送的球")]
    public int EveryDayNumPlayer = 2;
    [Header("是否在展示banner")]
    public bool showBanner;
    [Header("当前段位")]
    public string Lv = string.Empty;
    [Header("是否是第一次点击无尽模式按钮")]
    public bool firstEndless;
    [Header("本地模拟的排行数据列表")]
    public List<rankData> localRankData = new List<rankData>();
    [Header("分数列表")]
    public List<int> mScoreList = new List<int>();
    /// <summary>
    /// Raw float draws, filled in step with mScoreList while bot scores are generated.
    /// </summary>
    private List<float> _mScoreList = new List<float>();
    [Header("随机的最高值")]
    public int randomNum = 139;//每去140名里超越10名
    [Header("正在使用的AI的名字的ID防止随机到重复的")]
    public List<int> AINameID = new List<int>();
    [Header("正在使用的排行版的名字的ID防止随机到重复的")]
    public List<int> rankingNameID = new List<int>();
    [Header("每天收集的目标")]
    public List<int> targetDayNumList;
    [Header("进商店的时候是否定位到第一页")]
    public bool firstPag;
    [Header("每天剩余给观看给钻石的次数")]
    public int adTimeNum;
    [Header("游戏模式")]
    public string gameType = "Endless";//游戏模式
    [Header("是否已经隐藏")]
    public bool hideObj2;
    [Header("随机送的球的ID")]
    public int _nowSongaterialID;
    [Header("是否已经评论了")]
    public bool comment;
    [Header("第几次进无尽的结算")]
    public int endlessNum;
    [Header("跑的次数")]
    public int runTime;
    [Header("是否已经过了第一关卡")]
    public string fristControl="false";
    [Header("单局游戏中获取到的钻石")]
    public int oneAddDiamonds;
    [Header("单据游戏中获取到的金猪")]
    public int oneAddPig;
    [Header("是否过了无尽关解锁的引导")]
    public string guideEndless="false";
    [Header("生成AI时候的最低速度，在这个速度上加4上随机")]
    public List<int> AISpeedLoad=new List<int>();
    [Header("超越上限时候改变生成AI的速度")]
    public List<int> mTranscendNun=new List<int>();
    [Header("进入游戏的时间")]
    public string adShowTime=string.Empty;
    [Header("是否开启FPS 0是没有，1是有")]
    public string showFPS="0";
    private void Awake()
    {
        // Sets a default trail texture before Refresh picks the one for the current ball.
        TailMaterial.mainTexture = TailSprite[0];
        Instance = this;
    }
    void OnEnable()
    {
    }
    // Use this for initialization
    void Start()
    {
        //初始化颜色

        _SkyColor.floorMaterial[0].color = _SkyColor.floorColor1[0];
        _SkyColor.floorMaterial[1].color = _SkyColor.floorColor2[0];
        _SkyColor.highWallMaterial.color = _SkyColor.floorColor2[0];


        // Written before Refresh, so the Teaching field reads "true" after Start.
        GameData.Instance.SetString("Teaching", "true");//教学
        Refresh();
        // The first Refresh loaded firstTime, so this check sees the stored value; nothing here
        // writes firstTime, so while it stays empty each Start resets diamonds to 600 and the
        // current ball to Player0.
        if (firstTime == string.Empty)
        {
            GameData.Instance.SetString("NowPlayer", "Player0");
            GameData.Instance.SetInt("DiamondsNum", 600);
            GameData.Instance.SetInt("Player0", 1);
            // Targets are seeded once; int Random.Range excludes its upper bound, so the daily
            // target is 10 to 39 and the weekly diamonds 2000 to 2999.
            if (GameData.Instance.GetInt("targetPigNumDay", 0) == 0)//没有设置过
            {
                GameData.Instance.SetInt("targetPigNumDay", Random.Range(10, 40));
                GameData.Instance.SetInt("targetPigNumWeek", 1000);
                GameData.Instance.SetInt("weekDiamonds", Random.Range(2000, 3000));
            }
        }
        // Second read, so the fields pick up the defaults just written.
        Refresh();
    }
    // Update is called once per frame
    void Update()
    {
        ExitGame();
    }
    /// <summary>
    /// Missing keys fall back to the defaults given here, e.g. scoreReward becomes -1 and NowPlayer
    /// an empty string; fields not listed keep their inspector values.
    /// </summary>
    public void Refresh()
    {
        //是否是随机球
        randomPlayer = GameData.Instance.GetInt("randomPlayer", 0);
        firstTime = GameData.Instance.GetString("firstTime", string.Empty);
        NowPlayer = GameData.Instance.GetString("NowPlayer", string.Empty);
        NowMaterialID = GameData.Instance.GetInt("NowMaterialID", 0);
        myrankIndex = GameData.Instance.GetString("myrankIndex", string.Empty);
        Teaching = GameData.Instance.GetString("Teaching", "false");
        EveryDayNumPlayer = GameData.Instance.GetInt("EveryDayNumPlayer", 0);
        scoreReward = GameData.Instance.GetInt("scoreReward", -1);
       

        noFiveHundred = GameData.Instance.GetInt("noFiveHundred", 0);
        speedId = GameData.Instance.GetInt("speedId", 0);
        Lv = GameData.Instance.GetString("Lv", string.Empty);
        nowCheckpointNum = GameData.Instance.GetInt("nowCheckpointNum", 0);//当前关卡
        fristControl = GameData.Instance.GetString("fristControl", "false");//过没过第一关卡
        NoCheckpoint = GameData.Instance.GetInt("NoCheckpoint", 0);//是否没关卡了随机生成第四关
        guideEndless=GameData.Instance.GetString("guideEndless","false");//是否过了无尽关解锁的引导
        pigNumDay = GameData.Instance.GetInt("pigNumDay", 0);
        pigNumWeek = GameData.Instance.GetInt("pigNumWeek", 0);
        targetPigNumDay = GameData.Instance.GetInt("targetPigNumDay", 0);
        targetPigNumWeek = GameData.Instance.GetInt("targetPigNumWeek", 0);
        dayBool = GameData.Instance.GetBool("dayBool", false);
        weekBool = GameData.Instance.GetBool("weekBool", false);
        firstEndless = GameData.Instance.GetBool("firstEndless", false);
        weekDiamonds = GameData.Instance.GetInt("weekDiamonds", 0);
        adTimeNum = GameData.Instance.GetInt("adTimeNum", 0);
        adShowTime = GameData.Instance.GetString("adShowTime", string.Empty);
        hideObj2 = GameData.Instance.GetBool("hideObj2", false);
        endlessNum = GameData.Instance.GetInt("endlessNum", 0);
        comment = GameData.Instance.GetBool("comment", false);
        runTime = GameData.Instance.GetInt("runTime", 0);
        //钻石
        UI.Instance.DiamondsNum = GameData.Instance.GetInt("DiamondsNum", 0);
        //设置拖尾的的样式
        if (NowMaterialID != -1)
        {
            // TailSprite is indexed by the ball id directly, so it needs an entry for every id in
            // use, e.g. id 61 needs at least 62 textures.
            TailMaterial.mainTexture = TailSprite[NowMaterialID];
            // Only ids below PlayerMaterial.Count change NowMaterial; a larger id leaves the
            // previous material in place.
            for (int i = 0; i < PlayerMaterial.Count; i++)//当前球的材质
            {
                if (NowMaterialID == i)
                {
                    NowMaterial = PlayerMaterial[i];
                }
            }
        }
        //角色死的时候的最高分闪动
        for (int i = 0; i < YuanTexture.Count; i++)
        {
            // Both loops amount to indexing YuanTexture by the ball id; an id outside the list
            // leaves the death-effect colors unchanged.
            if (i == NowMaterialID)
            {
                MaterialSiWang[0].color = YuanTexture[i];
            }
        }
        for (int i = 0; i < YuanTexture.Count; i++)
        {
            if (i == NowMaterialID)
            {
                MaterialSiWang[1].color = YuanTexture[i];
            }
        }
        // Read before ChangeColor, which branches on this index.
        _SkyColor.NewSkyColor = GameData.Instance.GetInt("NewSkyColor", 0);
        ChangeColor();
        // Runs after the per-ball colors so it replaces them; it reads YuanTexture[60], so the
        // list needs at least 61 colors.
        if (_SkyColor.NewSkyColor == 8)//假如是黑夜的话会出现的彩蛋
        {
            if (NowMaterialID == 1 || NowMaterialID == 6 || NowMaterialID == 29 || NowMaterialID == 32 || NowMaterialID == 33 || NowMaterialID == 38 || NowMaterialID == 39 || NowMaterialID == 51)
            {
                MaterialSiWang[0].color = YuanTexture[60];
                MaterialSiWang[1].color = YuanTexture[60];
            }
        }
        if(UI.Instance!=null)
                    {
                        UI.Instance.DiamondsText.text = GameData.Instance.GetInt("DiamondsNum", 0).ToString();
                    }
    }

    /// <summary>
    /// 退出游戏
    /// </summary>
    public void ExitGame()
    {
    }

    /// <summary>
    /// Sky index 7 gets black text and MaxScoreTexture[1]; index 0 and every other index share the
    /// same settings with MaxScoreTexture[0]. Each list used here needs at least two entries.
    /// </summary>
    public void ChangeColor()
    {
        if (_SkyColor.NewSkyColor == 7)//显示黑色字体
        {
            Color textColor = new Color(0, 0, 0, 255);
            _SkyColor.FingerImgAnim[0].color = textColor;
            _SkyColor.FingerImgAnim[1].color = textColor;
            _SkyColor.RunMi.color = textColor;
            _SkyColor.DiamondsText.color = textColor;
            _SkyColor.maxScoreMaterial.mainTexture = _SkyColor.MaxScoreTexture[1];
            _SkyColor.MaxScoreText.color = textColor;
            _SkyColor.MaxScoreObj[0].color = textColor;
            _SkyColor.MaxScoreObj[1].color = textColor;
            _SkyColor.mainMaxScore[0].color = textColor;
            _SkyColor.mainMaxScore[1].color = textColor;
            _SkyColor.ResultMaxScore[0].color = textColor;
            _SkyColor.ResultMaxScore[1].color = textColor;

        }
        else if (_SkyColor.NewSkyColor == 0)
        {
            Color textColor = new Color(255, 255, 255, 255);
            _SkyColor.FingerImgAnim[0].color = textColor;
            _SkyColor.FingerImgAnim[1].color = textColor;
            _SkyColor.RunMi.color = textColor;
            _SkyColor.DiamondsText.color = textColor;
            _SkyColor.maxScoreMaterial.mainTexture = _SkyColor.MaxScoreTexture[0];
            _SkyColor.MaxScoreText.color = textColor;
            _SkyColor.MaxScoreObj[0].color = textColor;
            _SkyColor.MaxScoreObj[1].color = textColor;
            _SkyColor.mainMaxScore[0].color = textColor;
            _SkyColor.mainMaxScore[1].color = textColor;
            _SkyColor.ResultMaxScore[0].color = textColor;
            _SkyColor.ResultMaxScore[1].color = textColor;
        }
        else
        {
            //主要的
            Color textColor = new Color(255, 255, 255, 255);
            _SkyColor.FingerImgAnim[0].color = textColor;
            _SkyColor.FingerImgAnim[1].color = textColor;
            _SkyColor.RunMi.color = textColor;
            _SkyColor.DiamondsText.color = textColor;
            _SkyColor.maxScoreMaterial.mainTexture = _SkyColor.MaxScoreTexture[0];
            _SkyColor.MaxScoreText.color = textColor;
            _SkyColor.MaxScoreObj[0].color = textColor;
            _SkyColor.MaxScoreObj[1].color = textColor;
            _SkyColor.mainMaxScore[0].color = textColor;
            _SkyColor.mainMaxScore[1].color = textColor;
            _SkyColor.ResultMaxScore[0].color = textColor;
            _SkyColor.ResultMaxScore[1].color = textColor;

        }

    }

    /// <summary>
    /// 奖励多少钻石
    /// </summary>
    /// <param name="num2"></param>
    public void GiveDiamonds(int num2)
    {
        // num and type are set before ShowNewInfo.add so the reward panel reads them. The stored
        // total is then raised, e.g. 600 plus 150 gives 750, and Refresh copies it into
        // UI.Instance.DiamondsNum and the diamond text.
        num = num2;
        Debug.LogError("奖励的钻石..." + num2);
        type = "Diamonds";
        UI.Instance.ShowNewInfo.SetActive(true);
        ShowNewInfo._instance.add();//显示动画
        int _num = GameData.Instance.GetInt("DiamondsNum", 0);
        _num += num2;
        GameData.Instance.SetInt("DiamondsNum", _num);
        Refresh();
    }

    /// <summary>
    /// Counts calls: every 60 bump time2, and every 10 of those write the time, so a timestamp is
    /// saved every 600 calls; the log's ten seconds holds at 60 calls per second. Invariant culture
    /// keeps the text format independent of the device locale.
    /// </summary>
    void SaveExitGameTime()
    {
        time1++;
        if (time1 % 60 == 0)
        {
            time2++;
            time1 = 0;
            if (time2 % 10 == 0)
            {
                time2 = 0;
                string now = System.DateTime.Now.ToString(System.Globalization.CultureInfo.InvariantCulture);
                Debug.Log("10秒保存一次时间... " + now);
                GameData.Instance.SetString("ReceiveTime", now);
            }
        }
    }
    /// <summary>
    /// Finds the first of tiers 0 to 6 whose Score exceeds the best score, and a score at or above
    /// tier 6's Score gives tier 6. With tier scores 100 and 300 for tiers 0 and 1 and a best of
    /// 250, tier 1 is chosen. A best of 0 leaves lvIndex at -1, so the current Lv is stored
    /// unchanged.
    /// </summary>
    public void SaveLv()
    {
        int _maxscore = GameData.Instance.GetInt("maxScore", 0);
        LevelConfig mLevelConfig = ConfigList.Instance.LevelConfig;
        int lvIndex = -1;
        for (int i = 0; i < 7; i++)
        {
            if (_maxscore < mLevelConfig.GetInfo(i).Score && _maxscore > 0)
            {
                lvIndex = i;
                break;
            }
            if (_maxscore >= mLevelConfig.GetInfo(6).Score)
            {
                lvIndex = 6;
                break;
            }
        }
        if (lvIndex != -1)
        {
            Lv = mLevelConfig.GetInfo(lvIndex).Name;//当前段位名字
        }
        GameData.Instance.SetString("Lv", Lv);
    }
    /// <summary>
    /// An empty stored board is generated; otherwise the saved JSON is reloaded and the bounds are
    /// ignored. With act given, the player's entry is then replaced by one carrying the current
    /// best score.
    /// </summary>
    public void ChangeLocalRankData(int startLv = 0, int EndLv = 0, System.Action act = null)
    {
        //获取本地的数据
        string storedJson = GameData.Instance.GetString("localRankData", string.Empty);
        rankData dataRank = new rankData();
        dataRank.score = GameData.Instance.GetInt("maxScore", 0);
        dataRank.nickName = GameData.Instance.GetString("nickName", string.Empty);
        dataRank.avatarID = GameData.Instance.GetString("avatarID", string.Empty);
        if (storedJson == string.Empty)
        {
            RankingNameConfig mRankingNameConfig = ConfigList.Instance.RankingNameConfig;
            rankingNameID = new List<int>();
            localRankData = new List<rankData>();
            mScoreList = new List<int>();
            _mScoreList = new List<float>();
            // Needs startLv below EndLv: with equal bounds, the defaults included, every draw
            // repeats the first one, which Contains keeps rejecting.
            while (_mScoreList.Count < randomNum)
            {
                int wholeScore;
                float drawnScore = Random.Range((float)startLv, (float)EndLv);
                // The cast truncates, e.g. a draw of 412.8 becomes the score 412.
                wholeScore = (int)drawnScore;
                if (!_mScoreList.Contains(wholeScore))
                {
                    _mScoreList.Add(drawnScore);
                    mScoreList.Add(wholeScore);
                }
            }
            for (int i = 0; i < randomNum; i++)
            {
                rankData mData = new rankData();
                mData.rankIndex = i.ToString();
                // Avatar ids are drawn from 0 to 5, since the upper bound is exclusive.
                mData.avatarID = Random.Range(0, 6).ToString();
                bool _continue = true;
                // rankingNameID is reset above, so it holds at most randomNum ids here; with 139
                // entries the repeat branch is not reached, and the unique-name loop needs the
                // config to hold at least randomNum names to finish.
                if (rankingNameID.Count >= 200)//当随便生成的列表大于200时，那么就开始随机。
                {
                    int k;
                    k = Random.Range(0, mRankingNameConfig._RankingNameInfo.Count);
                    mData.nickName = mRankingNameConfig.GetInfo(k).Name;
                }
                else
                {
                    while (_continue)
                    {
                        int j;
                        j = Random.Range(0, mRankingNameConfig._RankingNameInfo.Count);
                        if (!rankingNameID.Contains(j))
                        {
                            mData.nickName = mRankingNameConfig.GetInfo(j).Name;
                            rankingNameID.Add(j);
                            _continue = false;
                        }
                    }
                }

                // Scores are attached in draw order; mSort later reorders entries and rewrites
                // rankIndex.
                mData.score = mScoreList[i];
                localRankData.Add(mData);
            }
            // The player's entry goes last, giving randomNum + 1 entries, 140 by default.
            localRankData.Add(dataRank);
        }
        else
        {
            localRankData = new List<rankData>();
            JsonData mJsonData = JsonMapper.ToObject(storedJson);
            foreach (JsonData json in mJsonData)
            {
                rankData dataRank2 = new rankData();
                dataRank2.avatarID = json["avatarID"].ToString();
                dataRank2.nickName = json["nickName"].ToString();
                dataRank2.rankIndex = json["rankIndex"].ToString();
                // Each stored element must carry all four keys; score is cast from the JSON number
                // to int.
                dataRank2.score = (int)json["score"];
                localRankData.Add(dataRank2);
            }
        }
        mSort();
        if (act != null)
        {
            // mSort has just stored the player's position, so this reads the current one; the
            // default "0" makes the target index -1, and nothing is replaced.
            int _RankIndex = int.Parse(GameData.Instance.GetString("myrankIndex", "0"));
            Debug.LogError("_RankIndex0..." + _RankIndex);
            for (int i = 0; i < localRankData.Count; i++)
            {
                // myrankIndex is stored one-based, so the player's entry is at _RankIndex - 1.
                if (i == _RankIndex - 1)
                {
                    Debug.LogError("_RankIndex..." + _RankIndex);
                    localRankData.Remove(localRankData[i]);
                    // Removal plus append keeps the count unchanged, and the new entry carries the
                    // current best score; the second mSort puts it in place.
                    localRankData.Add(dataRank);
                }
            }
            mSort();
            Debug.LogError("方法..");
            act.Invoke();
        }
    }
    /// <summary>
    /// Orders the board with List.Sort, which uses rankData's own comparison. rankIndex is
    /// zero-based, while myrankIndex is stored one-based, e.g. the entry at index 4 gets "4" and
    /// the player there gets "5". The player is matched by score, nickname and avatar: if several
    /// entries match, the last one wins, and with none the stored index is left as it was. The
    /// whole list is then saved as JSON.
    /// </summary>
    void mSort()
    {
        rankData dataRank = new rankData();
        dataRank.score = GameData.Instance.GetInt("maxScore", 0);
        dataRank.nickName = GameData.Instance.GetString("nickName", string.Empty);
        dataRank.avatarID = GameData.Instance.GetString("avatarID", string.Empty);
        localRankData.Sort();
        for (int i = 0; i < localRankData.Count; i++)
        {
            localRankData[i].rankIndex = i + string.Empty;
        }
        for (int i = 0; i < localRankData.Count; i++)
        {
            if (localRankData[i].score == dataRank.score
            && localRankData[i].nickName == dataRank.nickName
            && localRankData[i].avatarID == dataRank.avatarID
           )
            {
                GameData.Instance.SetString("myrankIndex", (i + 1).ToString());
            }
        }
        string json = JsonMapper.ToJson(localRankData);
        GameData.Instance.SetString("localRankData", json);
    }
    /// <summary>
    /// Adds to the diamonds shown and stores the total.
    /// </summary>
    public void AddDiamonds(int _num2)
    {
        //钻石
        UI.Instance.DiamondsNum +=_num2;
        // Unlike GiveDiamonds, this shows no reward panel and runs no Refresh; the stored total is
        // taken from UI.Instance.DiamondsNum after the increase.
        GameData.Instance.SetInt("DiamondsNum", UI.Instance.DiamondsNum);
    }
    /// <summary>
    /// The counts are kept in memory only here; a later Refresh reloads pigNumDay and pigNumWeek
    /// from GameData, replacing these sums unless they were stored first.
    /// </summary>
    public void AddPigNum(int _num2)
    {
        pigNumDay += _num2;
        pigNumWeek += _num2;
    }
}

/// <summary>
/// Inspector-filled references that UserData recolors; NewSkyColor holds the sky index read from
/// the "NewSkyColor" key.
/// </summary>
[System.Serializable]
public class SkyColor
{
    [Header("天空的颜色")]
    public List<Color> SkyBgColor;
    [Header("地面的颜色图片")]
    public List<Texture> RoleBgTexture;
    [Header("地面的材质球")]
    public Material RoleBgMaterial;
    [Header("摄像机")]
    public Camera MainCamera;
    [Header("当前的天空颜色")]
    public int NewSkyColor;
    [Header("速度线的颜色图片")]
    public List<Texture> SuDuXianTexture;
    [Header("速度线的材质球")]
    public Material SuDuXianMaterial;
    [Header("左右滑动的动画的图片")]
    public List<Image> FingerImgAnim;
    [Header("分数")]
    public Text RunMi;
    [Header("钻石")]
    public Text DiamondsText;
    [Header("道路上分数1")]
    public List<Texture> MaxScoreTexture;
    [Header("道路上分数材质球")]
    public Material maxScoreMaterial;
    [Header("道路上分数2")]
    public TextMesh MaxScoreText;
    [Header("跑的时候最高纪录进度条的颜色")]
    public List<Text> MaxScoreObj;
    [Header("主界面的最佳纪录的颜色")]
    public List<Text> mainMaxScore;
    [Header("结算界面的最高纪录的颜色")]
    public List<Text> ResultMaxScore;
    [Header("地面材质球1暗亮")]
    public List<Material> floorMaterial;
    [Header("地面颜色1")]
    public List<Color> floorColor1;
    [Header("地面颜色2")]
    public List<Color> floorColor2;
    [Header("高墙的材质球")]
    public Material highWallMaterial;
    [Header("高墙的颜色")]
    public List<Material> highWallColor;
}

/// <summary>
/// SuccessControl reads num to pick the ball granted for a completed checkpoint.
/// </summary>
[System.Serializable]
public class NowCheckpointOk
{
    public bool ok;
    public int num;
}
