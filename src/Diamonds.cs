using UnityEngine;

/// <summary>
/// 钻石：吃到时连同风扇特效一起隐藏
/// </summary>
public class Diamonds : MonoBehaviour
{
    [Header("风扇特效")]
    public GameObject effect_electric_fan;

    /// <summary>
    /// A reused road segment shows its gems (two levels below) and the fan effect again.
    /// </summary>
    private void OnEnable()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform row = transform.GetChild(i);
            row.gameObject.SetActive(true);
            for (int j = 0; j < row.childCount; j++)
            {
                row.GetChild(j).gameObject.SetActive(true);
            }
        }
    }
}
