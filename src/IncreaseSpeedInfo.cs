/*
 * Parses one speed-tier row of at least eight cells: cells 0 to 4 become the integer fields and
 * cells 5 to 7 are kept as raw text. A non-numeric integer cell throws FormatException; extra
 * cells are ignored.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 无尽模式的加速档：三种速度等级各自的距离、球速，以及跳跃和障碍物触发的参数
/// </summary>
[Serializable]
public class IncreaseSpeedInfo
{
    public int Index;
    public int Distance;
    public int Distance1;
    public int Distance2;
    public int PlayerSpeed;
    public string JumpSpeed;
    public string Acceleration;
    public string TriggerDistance;

    public static IncreaseSpeedInfo Parse(List<string> row)
    {
        IncreaseSpeedInfo info = new IncreaseSpeedInfo();
        info.Index = int.Parse(row[0]);
        info.Distance = int.Parse(row[1]);
        info.Distance1 = int.Parse(row[2]);
        info.Distance2 = int.Parse(row[3]);
        info.PlayerSpeed = int.Parse(row[4]);
        info.JumpSpeed = row[5];
        info.Acceleration = row[6];
        info.TriggerDistance = row[7];
        return info;
    }
}
