/*
 * Identifiers for five windows, numbered from zero in declaration order.
 */
using UnityEngine;
using JalveTia.Pool;

public enum WindowId
{
    MainWindow,
    GameWindow,
    ResultWindow,
    SelectWindow,
    RewardWindow
}
