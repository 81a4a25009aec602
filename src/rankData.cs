/*
 * Ranking row with rank, avatar, nickname and score; CompareTo sorts higher scores first, such as
 * 30 before 10, and places null entries ahead of all rows.
 */
using System;
using LitJson;
using UnityEngine;
/// <summary>
/// 查看远程排行榜数据实现格式转换类
/// </summary>
[Serializable]
public class rankData : IComparable<rankData>
{
    public string rankIndex;
    public string avatarID;

    public string nickName;

    public int score;

    public int CompareTo(rankData other)
    {
        if (other == null)
        {
            return 1;
        }
        else
        {
            return other.score.CompareTo(this.score);
        }
    }
}
