/*
 * Fills one leaderboard row from a rankData entry. It sets a level badge chosen against
 * LevelConfig scores, plus the rank, name and score. It also picks an avatar by the parsed
 * avatarID and applies the top-three text colors. A background is shown only when the row's rank
 * matches the saved own rank.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RankItem : MonoBehaviour {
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
    [Header("字的颜色值")]//4 第4个表示普通的字
    public List<Color> textColor;
    [Header("当排行里面有自己的时候才显示背景")]
    public GameObject Bg;
    [Header("等级头像")]
    public List<Sprite> leveSprite;
    public Image leveImage;
    public int myrankIndex;
    public string maxScore;
    public string nickName;
    void OnEnable () {
    }

	void Update () {
	}

    public void InitInfo(rankData data,int _RankIndex) {
        LevelConfig LevelConfig = ConfigList.Instance.LevelConfig;
        //等级头像
        int levelIndex = 0;
        // levelIndex becomes the first level whose Score is above data.score; a score past every
        // level gets 6.
        for (int i = 0; i < leveSprite.Count; i++) {
            // Example: with level scores 100 and 200, a score of 150 passes level 0 and stops at
            // level 1.
            if (data.score < LevelConfig.GetInfo(i).Score) {
                levelIndex = i;
                break;
            }else {
                levelIndex = 6;
            }
        }
        leveImage.sprite = leveSprite[levelIndex];
        RankIndex.text = _RankIndex.ToString();
        NickName.text = data.nickName;
        Score.text = data.score + "超越";
        // avatarID must parse as an integer that indexes AvatarImage.
        AvatarID.sprite = AvatarImage[int.Parse(data.avatarID)];
        // Ranks 1 to 3 use colors 0 to 2; every other rank uses color 3.
        Color color = textColor[3];
        switch (_RankIndex) {
            case 1:
                color = textColor[0];
                break;
            case 2:
                color = textColor[1];
                break;
            case 3:
                color = textColor[2];
                break;
            default:
                break;
        }
        RankIndex.color = color;
        NickName.color = color;
        Score.color = color;
        // "myrankIndex" is stored as an integer string; before it is stored no row is marked.
        myrankIndex = int.Parse(GameData.Instance.GetString("myrankIndex", "0"));
        if (myrankIndex == _RankIndex) {
            Bg.SetActive(true);
        }else {
            Bg.SetActive(false);
        }
    }
}
