/*
 * Builds one ranking name from a table row: column 0 is parsed as Index and column 1 is kept as
 * Name; a non-numeric Index throws.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 本地排行榜用的名字
/// </summary>
[Serializable]
public class RankingNameInfo
{
    public int Index;
    public string Name;

    public static RankingNameInfo Parse(List<string> row)
    {
        RankingNameInfo info = new RankingNameInfo();
        info.Index = int.Parse(row[0]);
        info.Name = row[1];
        return info;
    }
}
