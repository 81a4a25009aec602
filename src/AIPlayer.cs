/*
 * Drives a computer-controlled runner on top of BasePlayer. Instead of reading keys, UpdateInput
 * casts forward rays each frame and sets the _isLefting and _isRighting flags, which
 * BasePlayer.Update turns into sideways moves. Forward motion begins only after SetStatus(true),
 * once CheckStart sees the human player close enough behind. Die shows an effect, hides the ball
 * and frees this AI's name index in the shared UserData.AINameID list; two seconds later it hands
 * the object back to AIManager.PutAIPlayer. ResetPos and Reset prepare a reused instance, and Name
 * draws an index that no other entry of that list holds.
 */
using JalveTia.Comp;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AIPlayer : BasePlayer
{
    public GameObject dieEff;
    public List<Material> materials;

    [HideInInspector]
    public bool isDel = false;

    [SerializeField]
    public bool left = false;
    [SerializeField]
    public bool right = false;




    [Header("当前AI正在使用的名字的ID")]
    public int AINameID = 0;
    public AIName aiName;



    /// <summary>
    /// Handle of the running CheckStart coroutine, kept so SetStatus(false) can stop it; null when
    /// none runs.
    /// </summary>
    private Coroutine _checkCoroutine;

    [Header("是否Put")]
    public bool putBool = true;


    protected void Start()
    {
        // Stored so ResetPos can put the ball back here. Start hides BasePlayer.Start, so
        // base.Start must be called explicitly for the speed fields to be set.
        ballPos = ball.transform.localPosition;
        base.Start();
        RandomPlayer();
    }


    protected override void UpdateInput()
    {
        CheckObstacle();
    }


    public override void Die()
    {
        base.Die();

        dieEff.transform.localPosition = ball.transform.localPosition;
        dieEff.SetActive(true);
        tail.SetActive(false);
        ball.SetActive(false);
        StartCoroutine(HideTimeOut());

        // Frees this runner's name index so that Name can give it to another AI.
        for (int i = 0; i < UserData.Instance.AINameID.Count; i++)
        {
            if (UserData.Instance.AINameID[i] == AINameID)
            {
                UserData.Instance.AINameID.Remove(UserData.Instance.AINameID[i]);
            }
        }
    }

    IEnumerator HideTimeOut()
    {
        yield return new WaitForSeconds(2.0f);
        AIManager.Instance.PutAIPlayer(this);
    }

    public void ResetPos()
    {   if (aiName!=null)
        {
            Name();
        }
        StartCallback();
        dieEff.SetActive(false);
        ball.SetActive(true);
        ball.transform.localPosition = ballPos;
    }


    public void Reset()
    {
        isDeath = false;
        _isLefting = false;
        _isRighting = false;
        _isJumping = false;
        _speedBuff = 1.0f;
        dieEff.SetActive(false);
        ball.SetActive(true);
    }



    private int playerIndex = 1;
    private void RandomPlayer()
    {
        // The int overload excludes the upper bound, so the index is 0 to 59; PlayerMaterial,
        // TailSprite and YuanTexture each need at least 60 entries.
        playerIndex = UnityEngine.Random.Range(0,60);

        ball.GetComponent<MeshRenderer>().material = UserData.Instance.PlayerMaterial[playerIndex];
        tail.GetComponent<TrailRenderer>().material.mainTexture = UserData.Instance.TailSprite[playerIndex];

        foreach (var item in materials)
        {
            item.color = UserData.Instance.YuanTexture[playerIndex];
        }


    }

    [Header("触发距离")]
    [SerializeField]
    private float checkDis = 25;
    /// <summary>
    /// Length of the forward rays in CheckObstacle, changed by SetCheckDis; checkDis only sets the
    /// start distance in CheckStart.
    /// </summary>
    public float _dis = 10;
    private void CheckObstacle()
    {
        RaycastHit hit;
        // A side counts as blocked when a ray 0.3 to that side hits an object named "w", or when
        // that offset passes the track edge at x = ±2.5. For example, at x = 2.3 the right side is
        // blocked without any raycast, since 2.6 ≥ 2.5.
        bool isLeftBool = ball.transform.position.x-0.3f<=-2.5f|| (Physics.Raycast(ball.transform.position + Vector3.left * 0.3f
                   , Vector3.forward, out hit, _dis, ~Layer.Item_Obs) && hit.transform.gameObject.name == "w");
        bool isMidBool = Physics.Raycast(ball.transform.position
             , Vector3.forward, out hit, _dis, ~Layer.Item_Obs) && hit.transform.gameObject.name == "w";
        bool isRightBool = ball.transform.position.x + 0.3f >= 2.5f || (Physics.Raycast(ball.transform.position + Vector3.right * 0.3f
                     , Vector3.forward, out hit, _dis, ~Layer.Item_Obs) && hit.transform.gameObject.name == "w");

        // All clear stops steering, and a single free side is steered toward. All three blocked
        // widens the search, and only the middle blocked picks a side at random. Both sides
        // blocked with the middle clear matches no branch, so last frame's flags stay.
        if ((!isLeftBool) && (!isMidBool) && (!isRightBool))
        {
            _isLefting = false;
            _isRighting = false;
        }
        else
        if (!isLeftBool && isRightBool)
        {
            _isLefting = true;
            _isRighting = false;
        }
        else
        if (isLeftBool && !isRightBool)
        {
            _isRighting = true;
            _isLefting = false;
        }
        else
        if (isLeftBool && isMidBool && isRightBool)
        {
            // Widens the side offsets by 0.3 per pass, starting at 0.6, until a side is free or
            // both offsets pass the edges. At x = 0 the last pass uses 2.7, the first offset where
            // both edge tests hold, so there are at most 8 passes.
            float index = 0.6f;
            bool continueBool = false;
            do
            {
                isLeftBool = ball.transform.position.x - index <= -2.5f || (Physics.Raycast(ball.transform.position + Vector3.left * index
                           , Vector3.forward, out hit, _dis, ~Layer.Item_Obs) && hit.transform.gameObject.name == "w");
                            isRightBool = ball.transform.position.x + index >= 2.5f || (Physics.Raycast(ball.transform.position + Vector3.right * index
                            , Vector3.forward, out hit, _dis, ~Layer.Item_Obs) && hit.transform.gameObject.name == "w");
                continueBool = ball.transform.position.x - index <= -2.5f && ball.transform.position.x + index >= 2.5f;
                index += 0.3f;

            } while (!continueBool && isLeftBool && isRightBool);



            // Steers toward a side where the wider ray found a gap; if both stay blocked, a coin
            // flip picks one.
            if (!isLeftBool)
            {
                _isLefting = true;
                _isRighting = false;
            }
            else
                if (!isRightBool)
            {
                _isRighting = true;
                _isLefting = false;
            }
            else
            {
                if (Random.Range(0.0f, 1.0f) < 0.5f)
                {
                    _isLefting = true;
                    _isRighting = false;
                }
                else
                {
                    _isRighting = true;
                    _isLefting = false;
                }
            }


        }
        else
        if (!isLeftBool && isMidBool && !isRightBool)
        {
            if (Random.Range(0.0f, 1.0f) < 0.5f)
            {
                _isLefting = true;
                _isRighting = false;
            }
            else
            {
                _isRighting = true;
                _isLefting = false;
            }

        }

        left = _isLefting;
        right = _isRighting;
    }





    /// <summary>
    /// true starts CheckStart, which sets _isStart once the player is near. false clears _isStart
    /// at once and cancels a pending CheckStart.
    /// </summary>
    public void SetStatus(bool isStart = true)
    {
        if (isStart)
        {
            _checkCoroutine = StartCoroutine(CheckStart());
        }
        else
        {
            _isStart = false;
            if (_checkCoroutine != null)
            {
                StopCoroutine(_checkCoroutine);
                _checkCoroutine = null;
            }
        }
    }

    IEnumerator CheckStart()
    {
        // Waits while this runner is more than checkDis ahead of the player in z. With the AI at z
        // = 100 and checkDis 25, it starts once the player reaches z = 75.
        while (PlayerControl.Instance.transform.position.z + checkDis < transform.position.z)
        {
            yield return null;
        }

        _checkCoroutine = null;
        _isStart = true;
    }
    /// <summary>
    /// Picks a random name index that is not already in the shared UserData.AINameID list, applies
    /// that texture and records the index. The loop repeats until it finds a free index; with every
    /// index taken the old name stays. The name that AIName would give 0.1 s after an enable is
    /// dropped, so only this index is recorded.
    /// </summary>
    public void Name()
    {
        //随机一个ID出来
        aiName.StopAllCoroutines();
        // Each draw hits a taken index with chance taken/total, so with 9 of 10 indices taken it
        // needs about 10 draws on average.
        if (aiName.AINameImageList.Count > UserData.Instance.AINameID.Count)
        {
            bool isLoad = true;
            while (isLoad)
            {
                int index;
                index = Random.Range(0, aiName.AINameImageList.Count);
                if (!UserData.Instance.AINameID.Contains( index))
                {
                    AINameID = index;
                    aiName.gameObject.GetComponent<Renderer>().material.mainTexture = aiName.AINameImageList[index];
                    UserData.Instance.AINameID.Add(index);
                    isLoad = false;
                }
            }
        }
       
    }

    public void SetSpeed(float _speed)
    {
        playerSpeed = _speed;
    }

    public void SetCheckDis(float _checkDis)
    {
        _dis = _checkDis;
    }

    public void StartPosition(Vector3 v3)
    {
        this.transform.localPosition = v3;
    }

}
