/*
 * Serializable settings, edited in the Inspector, for one object's move: trigger distance, speed,
 * local end point and an on switch.
 */
using System;
using UnityEngine;

/// <summary>
/// 单个物体移动到指定位置的参数（Obstacles 用）
/// </summary>
[Serializable]
public class OneMove
{
    [Header("移动的物体")]
    public Transform obj;
    [Header("触发的距离")]
    public float distance;
    [Header("移动的速度")]
    public float speed;
    [Header("终点（本地坐标）")]
    public Vector3 endV3;
    [Header("是否开启")]
    public bool oneMoveBool;
}
