/*
 * Reacts to the player's trigger contacts by the layer of the other collider. Jump pads,
 * obstacles, diamonds, speed boxes, the level end, gold and pigs each run their own block, and the
 * checks are independent ifs. Hide turns off obstacle children within 50 units of the ball across
 * road5List and roadList, then revives the player in place.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerCollision : MonoBehaviour {

    /// <summary>
    /// 碰撞到的对象(父类)
    /// </summary>
    public Transform ObjParent;
    /// <summary>
    /// 碰撞到的对象（子类）
    /// </summary>
    public Transform Obj;
    private bool addDiamods = false;
    private int time1;
    private int time2;
    private Vector3 obj22;
    void Start()
    {

    }
    void Update()
    {

    }
    private void OnTriggerEnter(Collider other)
    {
        //815、813  道具跳跃
        if (other.gameObject.layer == Layer.Item_Jump)
        {
            ShowAdTool._instance.Vibrate();
            if (other.gameObject.GetComponent<Animation>() != null)
            {
                other.gameObject.GetComponent<Animation>().Play("Item_JumpAnim");
                
            }            
            // The pad plays its animation only if it has an Animation component; the jump happens
            // regardless.
            PlayerControl.Instance.btnJum();
        }

        #region 障碍物被碰撞到
        if (other.gameObject.layer == Layer.Item_Obs)
        {
            // While the player is invincible, obstacle contacts are ignored and nothing is
            // recorded.
            if (PlayerControl.Instance.invincible == false)
            {
                // ObjParent and Obj keep the collider that caused the death so other code can read
                // it later.
                ObjParent = other.transform.parent;
                Obj = other.transform;
                PlayerControl.Instance.Death();
            }
        }
        #endregion

        #region 钻石收集
        if (other.gameObject.layer == Layer.Diamonds)
        {
            AudioManager.Instance.PlayAudioEffect("Diamonds");          
            other.gameObject.SetActive(false);
            // The diamond collider must sit two levels below an object with a Diamonds component,
            // or this line throws.
            if (other.gameObject.transform.parent.parent.GetComponent<Diamonds>().effect_electric_fan != null)
            {
                other.gameObject.transform.parent.parent.GetComponent<Diamonds>().effect_electric_fan.SetActive(false);
            }


            // Adds to the run's diamond tally; the collected object itself is only deactivated.
            UserData.Instance.oneAddDiamonds++;
        }
        #endregion

        #region 加速箱
        if (other.gameObject.layer == Layer.IncreaseSpeed)
        {
            ShowAdTool._instance.Vibrate();
            // A speed box also adds one to the run's diamond tally.
            UserData.Instance.oneAddDiamonds++;
            AudioManager.Instance.PlayAudioEffect("Increase");
            PlayerControl.Instance.IncreaseSpeed2();         
            SpeedPool._instance.Create();
        }
        #endregion

        #region 终点触碰
        if (other.gameObject.layer == Layer.End)
        {
            // The revive count is reset and the checkpoint marked passed before PassCheckpoint
            // runs.
            UserData.Instance.ReviveTime = 0;
            PlayerControl.Instance.guoguan.SetActive(true);
            UserData.Instance.NowCheckpointOk.ok = true;
            PlayerControl.Instance.PassCheckpoint();
        }
        #endregion

        #region 关卡金币触碰
        if (other.gameObject.layer == Layer.Gold)
        {
            time2 = 0;
            addDiamods = true;
            // Gold and pig items go back through ItemInfo.restore instead of SetActive(false).
            other.gameObject.GetComponent<ItemInfo>().restore();
            ImgAnimPool._instance.PlayAnim();
        }
        #endregion

        #region 猪猪
        if (other.gameObject.layer == Layer.Pig)
        {
            AudioManagerPool._instance.Create("AddPig");
            var nBallX = PlayerControl.Instance.Ball.transform.localPosition.x;
            // Maps the ball's local x to a horizontal offset: x = -1 gives 540, x = 1 gives 180,
            // and x = 0 gives 0.
            if (nBallX < 0)
            {
                nBallX = (nBallX / -2) * 360f + 360f;
            }else if (nBallX > 0)
            {
                nBallX = (nBallX / 2) * 360;
            }
            else
            {
                nBallX = 0;
            }
            // The offset is negated, so a ball at x = 1 spawns the pig icon at local position
            // (-180, -815, 0).
            var pigPos = new Vector3(-nBallX,-815,0);
            PigUpAnimPool._instance.Create(pigPos);
        
            other.gameObject.GetComponent<ItemInfo>().restore();
        }
        #endregion
    }

    /// <summary>
    /// 隐藏掉障碍物
    /// </summary>
    public void Hide()
    {
        if (Road.Instance != null)
        {
            // Nothing is hidden and no revive happens while roadList is empty.
            if (Road.Instance.roadList.Count != 0)
            {

                #region 之所以用List去重组，是因为当游戏结束动画（转圈动画）过程中使用，可能会造成List出现混乱
                // nList is a copy of road5List with roadList appended; road5List itself stays as
                // it is.
                List<GameObject> nList = new List<GameObject>();
                nList.AddRange(Road.Instance.road5List);
                for (int i = 0; i < Road.Instance.roadList.Count; i++)
                {
                    nList.Add(Road.Instance.roadList[i]);
                }
                #endregion
                for (int i = 0; i < nList.Count; i++)
                {
                    // Every segment in both lists needs a RoadPerfad component with an Obstacles
                    // transform.
                    var nTran = nList[i].GetComponent<RoadPerfad>().Obstacles;
                    for (int j = 0; j < nTran.childCount; j++)
                    {
                        var obstacleZ = nTran.GetChild(j).position.z;
                        var ballZ = PlayerControl.Instance.Ball.transform.position.z;
                        var dz = obstacleZ - ballZ;
                        // Hides obstacles up to 50 units ahead of or behind the ball;
                        // Obstacles.OnEnable resets such an obstacle when it is turned on again.
                        if (Mathf.Abs(dz) <= 50)
                        {
                            nTran.GetChild(j).gameObject.SetActive(false);
                        }
                    }
                }
                PlayerControl.Instance.InSituRevive();
            }
        }


    }

    /// <summary>
    /// 改变金币材质
    /// </summary>
    IEnumerator Change()
    {
        // Waits 0.1 seconds, then asks the image animation pool to create an effect at obj22.
        yield return new WaitForSeconds(0.1f);

        Debug.Log(111);
        ImgAnimPool._instance.Create(obj22);
    }
}
