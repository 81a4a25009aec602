/*
 * Serializable Inspector settings for pulling one object in on one side: trigger distance, length,
 * speed, horizontal and vertical switches, and whether it happens only once.
 */
using System;
using UnityEngine;

/// <summary>
/// 单边缩进的参数（Obstacles 用）
/// </summary>
[Serializable]
public class Unilateral
{
    [Header("缩进的物体")]
    public Transform obj;
    [Header("触发的距离")]
    public float triggerDistance;
    [Header("缩进的长度")]
    public float distance;
    [Header("缩进的速度")]
    public float speed;
    [Header("横向缩进")]
    public bool HorizontalBool;
    [Header("纵向缩进")]
    public bool VerticalBool;
    [Header("只缩一次（不循环）")]
    public bool notLoopBool;
}
