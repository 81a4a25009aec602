/*
 * Bobs the object up and down around its starting local height on a cosine wave, one step per
 * frame.
 */
using UnityEngine;

public class WallSecond : MonoBehaviour
{
    float radian = 0;                       //弧度
    Vector3 oldPos;
    [Header("上下运动的速度,正数开始时候向上，负数开始时候向下")] public float speed = 10;//移动速度
    [Header("上下运动的距离")] public float distance = 10;//上下移动的距离

    void Start()
    {
        oldPos = transform.localPosition;
    }
    void Update()
    {
        // Movement pauses whenever timeScale is not exactly 1, including slow motion.
        if (Time.timeScale == 1)
            Move();
    }

    void Move()
    {
        // The phase grows by speed/100 each frame, so speed 10 adds 0.1 radians per frame, tied to
        // frame rate.
        radian += speed / 100;
        // The offset swings between plus and minus distance/10, so distance 10 gives ±1 unit.
        float dy = Mathf.Cos(radian) * (distance * 0.1f);
        // Speed zero or below mirrors the offset, so the object starts at the bottom of its swing
        // instead of the top.
        if (speed <= 0)
            transform.localPosition = new Vector3(transform.localPosition.x, oldPos.y - dy, transform.localPosition.z);
        else
            transform.localPosition = new Vector3(transform.localPosition.x, oldPos.y + dy, transform.localPosition.z);
    }
}
