/*
 * Once the ball comes within 20 units of this object along z, ahead or behind, it calls
 * Road.desObj a single time. OnEnable re-arms the flag, so a pooled segment triggers once each
 * time it is taken.
 */
using UnityEngine;

//关卡模式的最后一条路段
public class RoadEnd : MonoBehaviour
{
    public bool createBool;

    private void OnEnable()
    {
        createBool = true;
    }

    void Start()
    {

    }

    // Update is called once per frame
    void LateUpdate()
    {
        Check();
    }

    void Check()
    {
        if (PlayerControl.Instance != null)
        {
            if (createBool)
            {
                float endRoad = transform.position.z;
                float player = PlayerControl.Instance.Ball.transform.position.z;
                float distance1 = endRoad - player;
                if (Mathf.Abs(distance1) <= 20)
                {
                    Road.Instance.desObj();
                    createBool = false;
                }
            }
        }
    }
}
