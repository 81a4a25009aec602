/*
 * Drives up to four optional obstacle motions each frame while Time.timeScale is exactly 1: obj
 * bobbing within a vertical band, two pillars in openObjList sliding apart, unilateral.obj scaling
 * in a sine wave with an optional one-shot stretch, and OneMove.obj travelling once to
 * OneMove.endV3. Apart from the sine scaling, each motion waits until the ball's z is within a
 * trigger distance. Update rebuilds those distances from the base values Start saved plus a config
 * TriggerDistance whenever PlayerControl.Instance.increaseNum4 changes. Start saves those bases
 * and the starting positions and scales; OnEnable restores them and clears every trigger latch, so
 * a re-enabled obstacle replays its motions.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 障碍物的功能（上下移动，往两边缩，单边缩进，整体移动到指定位置）
/// </summary>
public class Obstacles : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so with several obstacles in a scene it refers to whichever one ran Awake
    /// last.
    /// </summary>
    public static Obstacles _Instance;

    [Header("要移动的物体")]
    public GameObject obj;
    [Header("是否左右移动")]
    public bool moveLeftOrRight;
    [Header("是否上下移动")]
    public bool moveUpOrDown;
    [Header("移动的速度(都是用同一个速度)")]
    public int speed = 3;
    [Header("左右移动的距离")]
    public float disLeftOrRight = 1.1f;
    [Header("上下移动的距离")]
    public float disUpOrDown = 1.1f;
    [Header("保存移动物体的坐标数据")]
    private Vector3 objV3 = Vector3.zero;
    private bool UpOrDownUse;
    /// <summary>
    /// Sign of the vertical step; Update flips it at the band edges so that, multiplied by speed,
    /// the motion heads back inside.
    /// </summary>
    private int UpOrDownUseFlag = 1;//是+1 -1
    private float UpOrDown_Y = 0f;
    private bool leftOrRightUse = false;
    [Header("是否往两边缩")]
    public bool moveOpen = false;
    /// <summary>
    /// Latched true once the ball is within distance and cleared only by OnEnable; the pillars then
    /// keep moving until they reach their targets.
    /// </summary>
    private bool _moveOpen = false;//真正开启事件
    [Header("往两边移动的物体")]
    public List<Transform> openObjList;

    [Header("要单边缩进的参数")]
    public Unilateral unilateral;//单边缩进物体
    [Header("保存单边缩进物体的tran")]
    private Vector3 unilateralV3;
    /// <summary>
    /// Growth added so far by the one-shot stretch, measured from the saved scale.
    /// </summary>
    private float unilateral_d2 = 0f;
    [Header("触发单边缩进")]
    private bool unilateralBool = false;
    private bool unilateralBool2 = false;

    #region 加速方式计算
    private IncreaseSpeedConfig IncreaseSpeedData;
    private int TriggerDistance;
    #endregion

    [Header("触发的距离")]
    public float distance = 20f;

    /// <summary>
    /// Trigger distances as set in the Inspector, saved by Start before any tier offset is added.
    /// </summary>
    private float baseDistance;
    private float baseUnilateralDistance;
    private float baseOneMoveDistance;

    /// <summary>
    /// Last tier counter seen from PlayerControl; Start and OnEnable set it to 0, so this Inspector
    /// default never reaches Update.
    /// </summary>
    public int _increaseNum4 = 30;

    private float move_d = 0;

    #region 单次运动的参数
    [Header("单个移动到指定位置的参数")]
    public OneMove OneMove;
    [Header("保存开始的位置")]
    private Vector3 oneMoveV3;
    [Header("触发Move")]
    private bool oneMoveOpen = false;

    #endregion

    private float X;
    private float Y;
    private Vector3 ori;
    private Vector3 des;
    private float mx;

    private Vector3 open0 = Vector3.zero;
    private Vector3 open1 = Vector3.zero;
    private void Awake()
    {
        _Instance = this;
    }
    /// <summary>
    /// Resets every trigger flag and puts moved parts back where Start saw them, so a re-enabled
    /// obstacle starts over at the current tier's distances.
    /// </summary>
    private void OnEnable()
    {
        // On the first enable Start has not stored a base yet, so the Inspector value is left
        // alone.
        if (baseDistance != 0)
        {
            distance = baseDistance;
        }
        if (baseUnilateralDistance != 0)
        {
            unilateral.triggerDistance = baseUnilateralDistance;
        }
        if (baseOneMoveDistance != 0)
        {
            OneMove.distance = baseOneMoveDistance;
        }
        // The base distances carry no tier offset, so Update adds the current one again.
        _increaseNum4 = 0;
        gameObject.SetActive(true);
        unilateral_d2 = 0f;
        unilateralBool2 = false;
        unilateralBool = false;
        move_d = 0;
        _moveOpen = false;
        oneMoveOpen = false;
        UpOrDownUse = false;
        leftOrRightUse = false;
        UpOrDown_Y = 0f;
        // IncreaseSpeedData is set in Start, so the saved positions exist, zero or not.
        //一般障碍物恢复
        if ((obj != null) && (IncreaseSpeedData != null))
        {
            leftOrRightUse = false;
            obj.transform.localPosition = objV3;
        }
        //罗马柱恢复
        if ((openObjList.Count != 0) && (IncreaseSpeedData != null))
        {
            // A non-empty openObjList must hold at least two pillars, since indices 0 and 1 are
            // both used here and in Start.
            openObjList[0].localPosition = open0;
            openObjList[1].localPosition = open1;
        }
        //单边缩进恢复
        if ((unilateral.obj != null) && (IncreaseSpeedData != null))
        {
            unilateral.obj.localScale = unilateralV3;
        }
        //单次运动恢复
        if ((OneMove.obj != null) && (IncreaseSpeedData != null))
        {
            OneMove.obj.localPosition = oneMoveV3;
        }
    }
    void Start()
    {
        // ConfigList.Instance must be ready here, since Update reads this config every frame.
        IncreaseSpeedData = ConfigList.Instance.IncreaseSpeedConfig;
        baseDistance = distance;
        baseUnilateralDistance = unilateral.triggerDistance;
        baseOneMoveDistance = OneMove.distance;
        // No tier offset is applied yet; Update compares against this and adds the current one.
        _increaseNum4 = 0;
        if (obj != null)
        {
            // Local rather than world position, because the band checks in Update and the restore
            // in OnEnable both use localPosition.
            objV3 = obj.transform.localPosition;
            X = obj.transform.position.x;
            Y = obj.transform.position.y;
            des = new Vector3(0, obj.transform.position.y, obj.transform.position.z);
            ori = new Vector3(2, obj.transform.position.y, obj.transform.position.z);
        }
        if (openObjList.Count != 0)
        {
            open0 = openObjList[0].localPosition;
            open1 = openObjList[1].localPosition;
        }
        if ((unilateral.obj != null))
        {
            unilateralV3 = unilateral.obj.localScale;
        }
        if ((OneMove.obj != null))
        {
            oneMoveV3 = OneMove.obj.localPosition;
        }
    }
    void Update()
    {
        // An exact check: a paused or slowed time scale freezes every motion and every trigger
        // test.
        if (Time.timeScale == 1)
        {
            #region 加速方式计算
            // Looked up by increaseId every frame; int.Parse throws if the config value is not a
            // whole number.
            TriggerDistance = int.Parse(IncreaseSpeedData.GetInfo(PlayerControl.Instance.increaseId).TriggerDistance);
            // Distances are rebuilt from the bases, not added onto the current values: base 20
            // with TriggerDistance 5 gives 25, and a later tier with 10 gives 30, not 35. Equal
            // counters, including both being 0 after Start, skip the rebuild and keep the current
            // distances.
            if (_increaseNum4 != PlayerControl.Instance.increaseNum4)
            {
                distance = baseDistance;
                unilateral.triggerDistance = baseUnilateralDistance;
                OneMove.distance = baseOneMoveDistance;
                _increaseNum4 = PlayerControl.Instance.increaseNum4;

                distance += TriggerDistance;
                OneMove.distance += TriggerDistance;
                unilateral.triggerDistance += TriggerDistance;
            }
            #endregion

            #region 障碍物上下方向移动
            if (obj != null)
            {
                if (moveUpOrDown)
                {
                    // Absolute z gap, so the trigger fires whether the ball is ahead of or behind
                    // the obstacle.
                    float Cha = transform.position.z - PlayerControl.Instance.Ball.transform.position.z;
                    // A distance of 0 means move from the first frame; once set, UpOrDownUse stays
                    // true until OnEnable.
                    if (Mathf.Abs(Cha) <= distance || distance == 0)
                    {
                        UpOrDownUse = true;
                    }

                    if (UpOrDownUse)
                    {
                        //自动识别区分上下方向
                        var top = objV3.y + disUpOrDown;
                        // Example: objV3.y = 0 and disUpOrDown = 1.1 give a band from -1.1 to 1.1.
                        var bottom = objV3.y - disUpOrDown;

                        // With a negative speed the flags are inverted, so flag times speed still
                        // points back into the band: with speed -3 and obj above the top, the flag
                        // is set to 1, giving -3 units per second.
                        if (speed >= 0)
                        {
                            if (obj.transform.localPosition.y > top)
                            {
                                UpOrDownUseFlag = -1;
                            }
                            if (obj.transform.localPosition.y < bottom)
                            {
                                UpOrDownUseFlag = 1;
                            }
                        }
                        else
                        {
                            if (obj.transform.localPosition.y > top)
                            {
                                UpOrDownUseFlag = 1;
                            }
                            if (obj.transform.localPosition.y < bottom)
                            {
                                UpOrDownUseFlag = -1;
                            }
                        }
                        // Translate defaults to Space.Self, so the step follows obj's own up axis
                        // while the band is checked on localPosition.y; the object can pass an
                        // edge by one frame's step before turning.
                        obj.transform.Translate(new Vector3(0, UpOrDownUseFlag, 0) * Time.deltaTime * speed);
                    }
                }
            }
            #endregion
            #region 罗马柱往两边缩
            if (moveOpen)
            {
                if (openObjList.Count != 0)
                {
                    // Movement uses the latch from earlier frames, so the pillars start one frame
                    // after the ball comes in range.
                    if (_moveOpen)
                    {
                        var open1Pos = openObjList[0].localPosition;
                        var open2Pos = openObjList[1].localPosition;
                        // Fixed local targets, independent of where the pillars started;
                        // MoveTowards never overshoots, so they stop exactly there.
                        var des1 = new Vector3(3, 0.3f, 0);
                        var des2 = new Vector3(-3, 0.3f, 0);
                        var step = speed * Time.deltaTime;
                        openObjList[0].localPosition = Vector3.MoveTowards(open1Pos, des1, step);
                        openObjList[1].localPosition = Vector3.MoveTowards(open2Pos, des2, step);
                    }
                    if (PlayerControl.Instance != null)
                    {
                        float Cha = transform.position.z - PlayerControl.Instance.Ball.transform.position.z;
                        // Unlike the vertical motion, a distance of 0 here triggers only when the
                        // z values are equal.
                        if (Mathf.Abs(Cha) <= distance)
                        {
                            _moveOpen = true;
                        }
                    }
                }
            }
            #endregion
            #region 单边缩进（持续进行）
            UnilateralIng();
            #endregion
            #region 单次物体位移
            OneMoveIng();
            #endregion
        }
    }
    #region 单边缩进
    private void UnilateralIng()
    {
        if (unilateral.obj != null)
        {
            var scaleX = unilateral.obj.localScale.x;
            var scaleY = unilateral.obj.localScale.y;
            var scaleZ = unilateral.obj.localScale.z;
            float objZ = unilateral.obj.position.z;

            // Oscillates between 0 and unilateral.distance with period pi / speed; with distance 2
            // and speed 1 it peaks at 2 when Time.time is about 1.57.
            float d = Mathf.Abs(unilateral.distance * Mathf.Sin(Time.time * unilateral.speed));

            if (unilateral.HorizontalBool)
            {
                unilateral.obj.localScale = new Vector3(unilateralV3.x + d, scaleY, scaleZ);
            }
            // Both writes use sizes read before either one, so with both flags set the vertical
            // write keeps the original x and only the vertical change remains this frame.
            if (unilateral.VerticalBool)
            {
                unilateral.obj.localScale = new Vector3(scaleX, unilateralV3.y + d, scaleZ);
            }
            // The one-shot stretch runs after the oscillation, so in frames where it is active its
            // x scale replaces the oscillating one.
            if (unilateral.notLoopBool && unilateralBool2 == false)
            {
                var nPlayZ = PlayerControl.Instance.Ball.transform.position.z;
                var playerDistance = Mathf.Abs(objZ - nPlayZ);
                if (playerDistance <= unilateral.triggerDistance)
                {
                    unilateralBool = true;
                }
                if (unilateralBool == true)
                {
                    // Each frame adds about distance * speed * deltaTime: distance 2, speed 3 and
                    // deltaTime 0.02 add about 0.12, so a growth of 1.8 takes roughly 15 frames.
                    unilateral_d2 += Mathf.Abs(unilateral.distance * Mathf.Sin(Time.deltaTime * unilateral.speed));
                    if (unilateral.speed >= 0)
                    {
                        unilateral.obj.localScale = new Vector3(unilateralV3.x + unilateral_d2, scaleY, scaleZ);
                        // Ends 0.2 short of the full distance; the latches then stop this branch
                        // until OnEnable, and only the second collider centre, (-0.5, 0.5, 0),
                        // stays in effect. This GameObject needs a BoxCollider.
                        if (unilateral.obj.localScale.x >= unilateralV3.x + unilateral.distance - 0.2f)
                        {
                            unilateralBool2 = true;
                            unilateralBool = false;
                            gameObject.GetComponent<BoxCollider>().center = new Vector3(0, 0.5f, 0);
                            gameObject.GetComponent<BoxCollider>().center = new Vector3(-0.5f, 0.5f, 0f);

                        }
                    }
                    else
                    {
                        // A negative speed shrinks instead: the Abs above keeps the increment
                        // positive, so it is subtracted, and the stretch ends 0.2 above the saved
                        // x minus the distance.
                        unilateral.obj.localScale = new Vector3(unilateralV3.x - unilateral_d2, scaleY, scaleZ);
                        if (unilateral.obj.localScale.x <= unilateralV3.x - unilateral.distance + 0.2f)
                        {
                            unilateralBool2 = true;
                            unilateralBool = false;
                            gameObject.GetComponent<BoxCollider>().center = new Vector3(0, 0.5f, 0);
                            gameObject.GetComponent<BoxCollider>().center = new Vector3(-0.5f, 0.5f, 0f);
                        }
                    }

                }
            }
        }
    }
    #endregion
    #region 单次物体位移
    private void OneMoveIng()
    {
        if (OneMove.obj != null)
        {
            if (OneMove.oneMoveBool)
            {
                // Measured from this obstacle's z, not from OneMove.obj's, unlike the unilateral
                // trigger.
                float z = transform.position.z;

                float playerZ = PlayerControl.Instance.Ball.transform.position.z;
                float dz = Mathf.Abs(z - playerZ);
                if (dz <= OneMove.distance)
                {
                    oneMoveOpen = true;
                }

                if (oneMoveOpen)
                {
                    var step = OneMove.speed * Time.deltaTime;
                    OneMove.obj.localPosition = Vector3.MoveTowards(OneMove.obj.localPosition, OneMove.endV3, step);

                    // MoveTowards lands exactly on the target, so this ends the move; if the ball
                    // is still in range the latch turns on again but the object stays at endV3
                    // until OnEnable restores it.
                    if (OneMove.obj.localPosition == OneMove.endV3)
                    {
                        oneMoveOpen = false;
                    }
                }
            }
        }
    }
    #endregion
}
