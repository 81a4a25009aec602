using UnityEngine;

/// <summary>
/// 钻石：吃到时连同风扇特效一起隐藏
/// </summary>
public class Diamonds : MonoBehaviour
{
    [Header("风扇特效")]
    public GameObject effect_electric_fan;
}
