/*
 * Builds one ball entry from a table row. Only Index is parsed as a number; Price and Have keep
 * the row's text as it is, so any number in them is left unparsed here.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 球的配置：Index、名字（"Player" + Index）、价格、是否拥有（"1" 为拥有）
/// </summary>
[Serializable]
public class RoleInfo
{
    public int Index;
    public string Name;
    public string Price;
    public string Have;

    public static RoleInfo Parse(List<string> row)
    {
        RoleInfo info = new RoleInfo();
        info.Index = int.Parse(row[0]);
        info.Name = row[1];
        info.Price = row[2];
        info.Have = row[3];
        return info;
    }
}
