/*
 * Plain serializable settings holder with no behaviour of its own: two whole-number times, two
 * colour lists, a third time defaulting to 20 and a list of materials.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 设置目标颜色，并附加改变颜色的时间（例如颜色从黄色变到粉色）
/// </summary>
[System.Serializable]
public class ChangeColour
{
    [Header("时间1")]
    public int ChangeTime1;
    [Header("时间2")]
    public int ChangeTime2;
    [Header("颜色值1")]
    public List<Color> ColorNum1;
    [Header("颜色值2")]
    public List<Color> ColorNum2;

    /// <summary>
    /// 改变材质染色的时间（达到某种特殊效果，比如材质抖动）
    /// </summary>
    [Header("时间3")]
    public int ChangeTime3 = 20;

    public List<Material> MaterialTwo;
}
