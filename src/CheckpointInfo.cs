/*
 * Parses one table row: cell 0 is Index and cell 1 is Number, e.g. ["3","500"] gives level 3, 500
 * m long.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 关卡：Number 为关卡的长度（米）
/// </summary>
[Serializable]
public class CheckpointInfo
{
    public int Index;
    public int Number;

    public static CheckpointInfo Parse(List<string> row)
    {
        CheckpointInfo info = new CheckpointInfo();
        info.Index = int.Parse(row[0]);
        info.Number = int.Parse(row[1]);
        return info;
    }
}
