/*
 * Shows the player's rank tier based on the saved best score, with a spinning background, and
 * resets the local leaderboard around that tier. Init runs on each enable, picks the tier and
 * clears the saved rank data. BtnClose clears the data again, rebuilds it through
 * ChangeLocalRankData from the previous tier's score up to this tier's top score, and then hides
 * the dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
public class ShowLvAddDlg :UIDlg
{

    public List<Sprite> LvSpriteList;

    public Image LvImage;

    public Transform BG;

    public Text Name;

    [Header("当前段位的最高分")]
    public int maxLvScore;

    //当前为第几段位
    private int index;


    private void OnEnable()
    {
        Init();
    }

    private void Start()
    {

    }

    private void Update()
    {
        // Turns the background 2 degrees per frame about z.
        BG.Rotate(new Vector3(0, 0, -1) * 2);
    }

    private void Init()
    {
        int maxScore = GameData.Instance.GetInt("maxScore", 0);



        LevelConfig mConfig = ConfigList.Instance.LevelConfig;

        // Picks the first of seven tiers whose score exceeds the best score, or tier 6 if none
        // does; for example, with thresholds 100 and 300, a best score of 250 gives tier 1.
        for (int i = 0; i < 7; i++)
        {
            if (maxScore < mConfig.GetInfo(i).Score)
            {
                index = i;
                break;
            }
            else
            {
                index = 6;
            }
        }

        maxLvScore = mConfig.GetInfo(index).Score;
        

        LvImage.sprite = LvSpriteList[index];

        Name.text = mConfig.GetInfo(index).Name;

        if (maxLvScore != 0)
        {
            GameData.Instance.SetString("localRankData", string.Empty);
            UserData.Instance.localRankData = new List<rankData>();
            UserData.Instance.mScoreList = new List<int>();
        }
       
    }

    public void BtnClose()
    {
        if (maxLvScore != 0)
        {
            LevelConfig mConfig = ConfigList.Instance.LevelConfig;
            int rankingNum = 0;
            // Tier 0 has no earlier tier, so its ranking range starts at 0.
            if (index != 0)
            {
                rankingNum = mConfig.GetInfo(index - 1).Score;
            }
            //---更新排行榜--begin
            GameData.Instance.SetString("localRankData", string.Empty);
            UserData.Instance.localRankData = new List<rankData>();
            UserData.Instance.mScoreList = new List<int>();
            UserData.Instance.ChangeLocalRankData(rankingNum, maxLvScore);
            //---更新排行榜--end
        }

        AudioManager.Instance.PlayAudioEffect("Btn");
        this.gameObject.SetActive(false);
    }
}
