/*
 * Ranking panel: each time it is enabled, InitInfo builds row items from
 * UserData.Instance.localRankData once, when Content has no children, and on later enables
 * re-fills the existing rows through Refresh. It then fills the player's own row from GameData
 * (name, best score, avatar, stored rank), colours it by rank, picks a level badge and starts the
 * Move coroutine to scroll the list. WorldRankings and RankingsReciver form a separate paging
 * path: each request sends the number of rows already held, and each reply is appended to
 * _rankData. An empty reply sets YesNull, which stops further requests until InitInfo clears it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LitJson;
using System.Text;

public class RankingsDlg : UIDlg
{
    /// <summary>
    /// Assigned in Awake, so it refers to the most recently awakened panel.
    /// </summary>
    public static RankingsDlg _Instance;

    [Header("预制Item")]
    public GameObject RankItem;

    [Header("生成的预制挂载的父节点")]
    public Transform Content;

    [Header("数据列表1")]
    public List<rankData> _rankData = new List<rankData>();

    /// <summary>
    /// Holds the rows of the latest server reply; CreateItem points it at UserData's local ranking
    /// list instead.
    /// </summary>
    [Header("中间过度的变量")]
    private List<rankData> _rankData2 = new List<rankData>();

    [Header("头像的图片")]
    public List<Sprite> AvatarImage;

    [Header("排名")]
    public Text RankIndex;

    [Header("头像")]
    public Image AvatarID;

    [Header("名字")]
    public Text NickName;

    [Header("分数")]
    public Text Score;

    /// <summary>
    /// Set when a reply has an empty data array, blocks WorldRankings from sending, and is reset on
    /// every InitInfo.
    /// </summary>
    [Header("收到为空的数据的时候，不再获取了")]
    public bool YesNull = false;

    /// <summary>
    /// Index 0 to 2 colour ranks 1 to 3 and index 3 colours every other rank, so at least four
    /// entries are needed.
    /// </summary>
    public List<Color> myColo;

    [Header("等级头像")]
    public List<Sprite> leveSprite;
    public Image leveImage;

    /// <summary>
    /// Filled by CreateItem in the same order as localRankData; Refresh pairs them by index.
    /// </summary>
    public List<RankItem> objRankItem;  //所有排行Item

    private void Awake()
    {
        _Instance = this;
    }

    private void OnEnable()
    {
        InitInfo();
    }

    void Start()
    {

    }

    void Update()
    {

    }

    public void Btn()
    {
        Debug.Log("点击");
    }

    public void WorldRankings()
    {
        // Paging stops at 100 rows; with 40 rows held, the next request asks from rankIndex 40.
        if (_rankData.Count < 100 && !YesNull)
        {
            WorldRankings data = new WorldRankings();
            data.rpc = (int)RPC.WorldRankings;
            data.rankIndex = _rankData.Count;
            Dictionary<string, WorldRankings> dir = new Dictionary<string, WorldRankings>();
            dir.Add("data", data);
            string json = JsonMapper.ToJson(dir);
            // The reply arrives later through the RankingsReciver callback, not in this call.
            StartCoroutine(Net._Instance.Send(json, RankingsReciver));
        }
        else
        {
            //禁止再拉取数据
        }
    }

    public void RankingsReciver(string str)
    {
        Debug.LogError("获取世界排行返回来的数据.." + str);
        JsonData jd = JsonMapper.ToObject(str);
        JsonData dt = jd["data"];   //变成集合类型
        if (dt != null)
        {
            if (dt != null)
            {
                // An empty page means the server has no more rows.
                if (dt.Count == 0)  //空
                {
                    YesNull = true;
                    return;
                }
                _rankData2 = new List<rankData>();
                for (int i = 0; i < dt.Count; i++)
                {
                    rankData r = new rankData();
                    r.rankIndex = dt[i]["rankIndex"].ToString();
                    r.avatarID = dt[i]["avatarID"].ToString();
                    r.nickName = dt[i]["nickName"].ToString();
                    r.score = (int)(dt[i]["score"]);
                    // Each row goes into both the running total and this reply's batch.
                    _rankData.Add(r);
                    _rankData2.Add(r);
                }
            }
        }
    }

    private void CreateItem()
    {
        _rankData2 = UserData.Instance.localRankData;
        if (_rankData2.Count != 0)
        {
            // j starts at 1 so it can serve directly as the displayed rank and object name, while
            // j - 1 indexes the list.
            for (int j = 1; j <= _rankData2.Count; j++)
            {
                GameObject obj = Instantiate(RankItem);
                obj.SetActive(true);
                // Setting parent this way keeps the world transform, which is why localScale is
                // reset to 1 after InitInfo.
                obj.transform.parent = Content;
                obj.GetComponent<RankItem>().InitInfo(_rankData2[j - 1], j);
                obj.transform.localScale = new Vector3(1, 1, 1);
                objRankItem.Add(obj.GetComponent<RankItem>());
                obj.name = j.ToString();  //改名字，准备换位置
            }
        }
    }

    /// <summary>
    /// 初始化排行榜界面信息
    /// </summary>
    private void InitInfo()
    {
        // Rows are created only on the first enable; afterwards the same items are re-filled.
        if (Content.childCount == 0)
        {
            CreateItem();
        }
        else
        {
            Refresh();
        }

        YesNull = false;
        int _maxScore = GameData.Instance.GetInt("maxScore", 0);
        string _nickName = GameData.Instance.GetString("nickName", string.Empty);
        // avatarID must be stored as a numeric string, because it is parsed here and used as an
        // index into AvatarImage.
        int _AvatarIndex = int.Parse(GameData.Instance.GetString("avatarID", string.Empty));
        int _RankIndex = int.Parse(GameData.Instance.GetString("myrankIndex", "0"));


        _rankData = new List<rankData>();
        // The template stays hidden; only clones are shown, each activated in CreateItem.
        RankItem.SetActive(false);

        NickName.text = _nickName;
        Score.text = _maxScore + "超越";
        AvatarID.sprite = AvatarImage[_AvatarIndex];


        RankIndex.text = _RankIndex.ToString();

        //颜色判断
        Color c = myColo[3];
        switch (_RankIndex)
        {
            case 1:
                c = myColo[0];
                break;
            case 2:
                c = myColo[1];
                break;
            case 3:
                c = myColo[2];
                break;
        }

        RankIndex.color = c;
        NickName.color = c;
        Score.color = c;

        LevelConfig levelConfig = ConfigList.Instance.LevelConfig;
        int index = 0;
        // The badge is the first level whose Score threshold is above the best score; with
        // thresholds 500 and 1500 and a best score of 800, index becomes 1. If no threshold is
        // above it, index ends at 6.
        for (int i = 0; i < leveSprite.Count; i++)
        {
            if (GameData.Instance.GetInt("maxScore", 0) < levelConfig.GetInfo(i).Score)
            {
                index = i;
                break;
            }
            else
            {
                index = 6;
            }
        }
        leveImage.sprite = leveSprite[index];
        StartCoroutine(Move());
    }

    public void LeveBtn()
    {
        AudioManager.Instance.PlayAudioEffect("Btn");
        UI.Instance.LeveInfoDlg.SetActive(true);
    }

    /// <summary>
    /// 排行分数刷新
    /// </summary>
    public void Refresh()
    {
        for (int i = 0; i < objRankItem.Count; i++)
        {
            // Assumes localRankData has at least as many entries as there are row items.
            objRankItem[i].InitInfo(UserData.Instance.localRankData[i], (i + 1));
        }
    }

    private IEnumerator Move()
    {
        // Scroll offset comes from the stored rank in tens: rank 35 gives _index 3 and an offset
        // of 2100, while ranks below 20 give 0.
        int _RankIndex = int.Parse(GameData.Instance.GetString("myrankIndex", "0"));
        int _index = _RankIndex / 10;
        yield return new WaitForSeconds(0.1f);
        int move = 0;
        if (_index != 0 && _index != 1)
        {
            move = _index * 700;
        }
        Content.localPosition = new Vector3(0, move, 0);
    }
}
