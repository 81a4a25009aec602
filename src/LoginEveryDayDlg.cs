/*
 * Each time the dialog is shown, every day cell gets its zero-based position through InitInfo, so
 * the first cell gets 0. Awake stores the live dialog in _Instance.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 七日签到界面：每次打开时把第几天交给七个格子
/// </summary>
public class LoginEveryDayDlg : MonoBehaviour
{
    public static LoginEveryDayDlg _Instance;//单例

    [Header("七天的格子")]
    public List<EveryDayItem> dayItems;

    private void Awake()
    {
        _Instance = this;
    }

    private void OnEnable()
    {
        for (int i = 0; i < dayItems.Count; i++)
        {
            dayItems[i].InitInfo(i);
        }
    }
}
