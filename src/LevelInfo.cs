/*
 * Builds one rank from a table row: column 0 is Index, 1 is Name, 2 is Score; a missing or
 * non-numeric column throws.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 段位：Index、段位名字、升到下一段位的分数
/// </summary>
[Serializable]
public class LevelInfo
{
    public int Index;
    public string Name;
    public int Score;

    public static LevelInfo Parse(List<string> row)
    {
        LevelInfo info = new LevelInfo();
        info.Index = int.Parse(row[0]);
        info.Name = row[1];
        info.Score = int.Parse(row[2]);
        return info;
    }
}
