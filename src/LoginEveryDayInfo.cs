/*
 * Builds one sign-in day from a table row in the order Index, Type, Number, Have. bool.Parse
 * accepts only true or false in any letter case, so a 0 or 1 in the last column throws.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 七日签到的一天：Type 为 "Diamonds" 或 "Player"，Number 为奖励数量，Have 为是否领取过
/// </summary>
[Serializable]
public class LoginEveryDayInfo
{
    public int Index;
    public string Type;
    public int Number;
    public bool Have;

    public static LoginEveryDayInfo Parse(List<string> row)
    {
        LoginEveryDayInfo info = new LoginEveryDayInfo();
        info.Index = int.Parse(row[0]);
        info.Type = row[1];
        info.Number = int.Parse(row[2]);
        info.Have = bool.Parse(row[3]);
        return info;
    }
}
