/*
 * Swings obj from side to side within 2 units of the local x it had at Start. The motion begins
 * once the ball's z is within distance of this obstacle, or at once when distance is 0, and it
 * keeps going until OnEnable clears the trigger and puts obj back.
 */
using UnityEngine;

/// <summary>
/// 障碍物的功能（左右移动）
/// </summary>
public class Obstacles2 : MonoBehaviour
{

    [Header("要移动的物体")]
    public GameObject obj;
    [Header("是否左右移动")]
    public bool moveLeftOrRight;
    [Header("移动的速度(都是用同一个速度)")]
    public int speed = 3;
    [Header("保存移动物体的坐标数据")]
    private Vector3 objV3 = Vector3.zero;
    private bool leftOrRightUse = false;
    [Header("触发的距离")]
    public float distance = 20f;
    /// <summary>
    /// Sign of the sideways step; flipped at the band edges so that, multiplied by speed, the
    /// motion heads back inside.
    /// </summary>
    private int LeftOrRightUseFlag = 1;//是+1 -1

    private Vector3 ori;
    private Vector3 des;
    private float mx;
    private float X;
    private float Y;



    private void OnEnable()
    {
        // ori is only set in Start, so before Start there is no saved position to go back to.
        if ((obj != null) && (ori != Vector3.zero))
        {
            leftOrRightUse = false;
            obj.transform.localPosition = objV3;
        }

    }
    void Start()
    {
        if (obj != null)
        {
            objV3 = obj.transform.localPosition;
            X = obj.transform.position.x;
            Y = obj.transform.position.y;
            des = new Vector3(0, obj.transform.position.y, obj.transform.position.z);
            ori = new Vector3(2, obj.transform.position.y, obj.transform.position.z);
        }      
    }
    void Update()
    {
        #region 障碍物左右方向移动     
        if (obj != null)
        {
            if (moveLeftOrRight)
            {
                float Cha = transform.position.z - PlayerControl.Instance.Ball.transform.position.z;
                if (Mathf.Abs(Cha) <= distance || distance == 0)
                {
                    leftOrRightUse = true;
                }
                if (leftOrRightUse)
                {
                    //自动识别区分左右方向
                    var right = objV3.x + 2f;
                    // The band half-width is fixed at 2: objV3.x = 1 gives edges at -1 and 3.
                    var left = objV3.x - 2f;

                    // A negative speed inverts the flags so the step still points back into the
                    // band; speed 0 takes the other branch but moves nothing.
                    if (speed > 0)
                    {
                        if (obj.transform.localPosition.x > right)
                        {
                            LeftOrRightUseFlag = -1;
                        }
                        if (obj.transform.localPosition.x < left)
                        {
                            LeftOrRightUseFlag = 1;
                        }
                    }
                    else
                    {
                        if (obj.transform.localPosition.x > right)
                        {
                            LeftOrRightUseFlag = 1;
                        }
                        if (obj.transform.localPosition.x < left)
                        {
                            LeftOrRightUseFlag = -1;
                        }
                    }
                    // Translate defaults to Space.Self, so the step follows obj's own x axis while
                    // the edges are checked on localPosition.x.
                    obj.transform.Translate(new Vector3(LeftOrRightUseFlag, 0, 0) * Time.deltaTime * speed);
                }
            }           
        }
        #endregion      
    }
}
