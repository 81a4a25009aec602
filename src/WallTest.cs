/*
 * Slides the object vertically back and forth above its starting height, over the distance between
 * ori and des.
 */
using UnityEngine;

public class WallTest : MonoBehaviour
{
    public Transform ori;
    public Transform des;
    float y;

    private void OnEnable()
    {
        Debug.LogError(transform.position.y);
    }
    void Start()
    {
        Debug.Log(transform.position.y);
        // The base height is captured once here, so later height changes elsewhere are overwritten
        // every frame.
        y = transform.position.y;
    }

    void Update()
    {
        // With ori and des 2 apart, the offset rises from 0 to 2 in 0.4 seconds, then falls back.
        float dis = Mathf.PingPong(Time.time * 5, Vector3.Distance(ori.position, des.position));
        transform.position = new Vector3(transform.position.x, y + dis, transform.position.z);
    }
}
