/*
 * Moves an object up and down along a cosine around its starting local y, stepping only while
 * Time.timeScale is exactly 1.
 */
using UnityEngine;

public class WallFirst : MonoBehaviour
{
    [Header("上下运动的速度,正数开始时候向上，负数开始时候向下")]
    public float speed = 10;
    [Header("上下运动的距离")]
    public float distance = 10;

    float radian;
    Vector3 oldPos;

    void Start ()
    {
        oldPos = transform.localPosition;
    }
	
	void Update ()
    {
        if (Time.timeScale == 1)
        {
            Move();
        }
	}

    void Move()
    {
        radian += speed * 0.01f;
        // Amplitude is distance times 0.1: distance 10 keeps y between oldPos.y - 1 and oldPos.y +
        // 1; negative speed mirrors the offset.
        float x = Mathf.Cos(radian) * (distance * 0.1f);


        if (speed <= 0)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, oldPos.y - x, transform.localPosition.z);
        }
        else
        {
            transform.localPosition = new Vector3(transform.localPosition.x, oldPos.y + x, transform.localPosition.z);
        }

    }
}
