using UnityEngine;

/// <summary>
/// Shows the arrow once the player's ball comes within distance of this object along z.
/// </summary>
public class Arrow : MonoBehaviour
{
    /// <summary>
    /// 箭头
    /// </summary>
    [Header("箭头")]
    public GameObject arrow;

    /// <summary>
    /// 距离
    /// </summary>
    [Header("触发距离")]
    public int distance = 30;

    /// <summary>
    /// The arrow is hidden on every enable, so a reused object starts without it.
    /// </summary>
    void OnEnable()
    {
        arrow.SetActive(false);
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        float posZ = this.transform.position.z;
        float playerZ = PlayerControl.Instance.Ball.transform.position.z;
        float z = posZ - playerZ;

        // Abs makes this fire ahead or behind. Once shown, the arrow stays on until the object is
        // enabled again.
        if(Mathf.Abs(z) <= distance)
        {
            arrow.SetActive(true);
        }
    }
}
