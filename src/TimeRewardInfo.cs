/*
 * Builds one timed-reward tier from a table row, parsing Index, Time and Number as integers in
 * that column order; a missing or non-numeric column throws.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 定时奖励的一档：Time 为倒计时（秒），Number 为钻石数量
/// </summary>
[Serializable]
public class TimeRewardInfo
{
    public int Index;
    public int Time;
    public int Number;

    public static TimeRewardInfo Parse(List<string> row)
    {
        TimeRewardInfo info = new TimeRewardInfo();
        info.Index = int.Parse(row[0]);
        info.Time = int.Parse(row[1]);
        info.Number = int.Parse(row[2]);
        return info;
    }
}
