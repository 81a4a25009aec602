/*
 * Moves a runner each frame. The root object travels forward along z, while the child ball slides
 * sideways between ±border and rises or falls on its local y. UpdateInput sets the steering flags
 * before each move step: from the A, D and W keys here, and from raycasts in AIPlayer. Ball
 * triggers call Jump, SpeedUp and Die. Movement halts while isDeath is set or _isStart is false,
 * and StartCallback resumes it. LateUpdate keeps the trail under the ball while it is on the
 * ground.
 */
using UnityEngine;

public class BasePlayer : MonoBehaviour
{
    /// <summary>
    /// 死亡
    /// </summary>
    [Header("死亡")]
    public bool isDeath;

    /// <summary>
    /// 球向前的整体速度
    /// </summary>
    [Header("球向前的整体速度")]
    public float playerSpeed = 26;
    /// <summary>
    /// playerSpeed as captured in Start; Deceleration brings the speeds back to it.
    /// </summary>
    private float baseSpeed;

    /// <summary>
    /// 球转动的速度
    /// </summary>
    [Header("球转动的速度")]
    public float rotationSpeed = 20f;

    /// <summary>
    /// 球左右移动的边界
    /// </summary>
    [Header("球左右移动的边界")]
    public float border = 2f;

    /// <summary>
    /// 衰减赋值
    /// </summary>
    private float boostSpeed;


    /// <summary>
    /// 球转左右移动的速度
    /// </summary>
    [Header("球转左右移动的速度")]
    public float speed = 0.01f;

    /// <summary>
    /// 球跳越的速度
    /// </summary>
    [Header("球跳越的速度")]
    public float jumpSpeed = 0.4f;

    /// <summary>
    /// 球上跳时衰减速度
    /// </summary>
    [Header("球上跳时衰减速度")]
    public float acceleration = 1.1f;
    /// <summary>
    /// 改变速度的值
    /// </summary>
    public float changePlayerSpeed;
    /// <summary>
    /// 减速每针
    /// </summary>
    [Header("减速每针")]
    public float DecelerationNum = 0.1f;
    /// <summary>
    /// 球
    /// </summary>
    [Header("球")]
    public GameObject ball;

    /// <summary>
    /// 拖尾特效
    /// </summary>
    [Header("拖尾特效")]
    public GameObject tail;
    /// <summary>
    /// Buff加上倍速
    /// </summary>
    [Header("Buff加上倍速")]
    public float mspeedBuff = 2f;
    /// <summary>
    /// 最高速度
    /// </summary>
    [Header("最高速度")]
    public float maxSpeed = 60f;
    protected bool _isLefting;
    protected bool _isRighting;
    protected bool _isJumping;
    protected bool _isDowning;

    protected bool _isStart;

    protected float _curJumpSpeed;

    /// <summary>
    /// Multiplier on forward speed. SpeedUp sets it to mspeedBuff and StartCallback to 1; Update
    /// makes it decay while it is at least 1.
    /// </summary>
    protected float _speedBuff = 2f;


    /// <summary>
    /// 排名
    /// </summary>
    [Header("排名")]
    public TextMesh rankNumText;

    protected Vector3 ballPos = Vector3.zero;

    bool speedUp = false;

    protected void Start()
    {
        _curJumpSpeed = jumpSpeed;
        baseSpeed = playerSpeed;
        boostSpeed = playerSpeed;

    }

    private void OnDestroy()
    {
    }

    public void StartCallback()
    {
        isDeath = false;
        _isStart = true;
        _isLefting = false;
        _isRighting = false;
        _isJumping = false;
        _speedBuff = 1;
        gameObject.SetActive(true);
    }




    void Update()
    {
        // Movement stops while the main dialog is open or while deltaTime is 0 (time scale 0).
        if (!UI.Instance.DlgList[(int)DlgId.MainDlg].activeInHierarchy && Time.deltaTime != 0)
        {
            tail.SetActive(true);
            if (isDeath || !_isStart)
            {
                return;
            }


            UpdateInput();
            if (_isLefting)
            {
                Left();
            }
            if (_isRighting)
            {
                Right();
            }
            if (_isJumping)
            {
                Jumpping();
            }
            if (_isDowning)
            {
                Down();
            }

            // With playerSpeed 26 and a fresh buff of 2, the runner moves 52 units per second. At
            // DecelerationNum 0.1 the buff drops below 1 after about 10 s; from then on plain
            // playerSpeed applies and the buff stays put.
            float speed = playerSpeed;
            if (_speedBuff >= 1)
            {
                speed = playerSpeed * _speedBuff;
                _speedBuff -= (Time.deltaTime * DecelerationNum);
                changePlayerSpeed = speed;
            }

            transform.Translate(Vector3.forward * speed * Time.deltaTime);
            // rotationSpeed is applied per frame, not scaled by deltaTime, so the spin rate
            // follows the frame rate.
            ball.transform.Rotate(Vector3.right * rotationSpeed);
            // The rank label follows the ball, 0.5 above it.
            if (rankNumText != null)
                rankNumText.gameObject.transform.localPosition = new Vector3(ball.transform.localPosition.x, 0.5f + ball.transform.localPosition.y, ball.transform.localPosition.z);
        }
        else
            tail.SetActive(false);
    }

    void LateUpdate()
    {
        if (!UI.Instance.DlgList[(int)DlgId.MainDlg].activeInHierarchy && !isDeath && tail != null)
        {
            // The trail shows only while the ball is at or below y = 0, which includes the -0.09
            // landing height set by Down.
            if (ball.transform.localPosition.y <= 0)
            {
                if (!UI.Instance.DlgList[(int)DlgId.MainDlg].activeInHierarchy)
                {
                    tail.SetActive(true);
                }
                else
                {
                    tail.SetActive(false);
                }
                tail.transform.localPosition = new Vector3(ball.transform.localPosition.x, -0.33f, 0);
            }
            else
            {
                tail.SetActive(false);
            }
        }
    }

    protected virtual void UpdateInput()
    {
        _isLefting = false;
        _isRighting = false;
        // Keys are checked in the order A, D, W, so only one wins per frame. _isJumping is not
        // cleared here but by Jumpping when the rise ends.
        if (Input.GetKey(KeyCode.A))
        {
            _isLefting = true;
        }

        else if (Input.GetKey(KeyCode.D))
        {
            _isRighting = true;
        }
        else if (Input.GetKey(KeyCode.W))
        {
            _isJumping = true;
        }
    }

    void Left()
    {
        _isRighting = false;
        if (ball.transform.localPosition.x > -border)
        {
            // Moves speed × 1000 units per second, 10 with the default 0.01. On reaching -border
            // it clamps there and stops steering.
            ball.transform.Translate(Vector3.left * Time.deltaTime * speed * 1000);
        }

        if (ball.transform.localPosition.x <= -border)
        {
            ball.transform.localPosition = new Vector3(-border, ball.transform.localPosition.y, 0f);
            _isLefting = false;
        }

    }

    void Right()
    {
        _isLefting = false;
        if (ball.transform.localPosition.x < border)
        {
            // Mirror of Left: clamps at +border and clears _isRighting there.
            ball.transform.Translate(Vector3.right * Time.deltaTime * speed * 1000);
        }

        if (ball.transform.localPosition.x >= border)
        {
            ball.transform.localPosition = new Vector3(border, ball.transform.localPosition.y, 0f);
            _isRighting = false;
        }
    }

    void Jumpping()
    {
        // _curJumpSpeed is the rise per 1/60 s, scaled by the frame time, and it shrinks by
        // acceleration each second. Once it reaches 0 or below, the fall begins.
        _curJumpSpeed -= acceleration * Time.deltaTime;
        // With jumpSpeed 0.4 and acceleration 1.1, the rise lasts about 0.36 s and climbs roughly
        // 60 × 0.4² / 2.2 ≈ 4.4 units.
        ball.transform.localPosition = new Vector3(ball.transform.localPosition.x, ball.transform.localPosition.y + _curJumpSpeed * Time.deltaTime * 60, 0f);

        if (_curJumpSpeed <= 0)
        {
            _isDowning = true;
            _isJumping = false;
        }
    }

    void Down()
    {
        // The fall step per 1/60 s grows each second. On landing, the jump speed is reset and y is
        // set to -0.09.
        if (ball.transform.localPosition.y > 0.1f)
        {
            _curJumpSpeed += acceleration * Time.deltaTime;
            ball.transform.localPosition = new Vector3(ball.transform.localPosition.x, ball.transform.localPosition.y - _curJumpSpeed * Time.deltaTime * 60, 0f);
        }
        else
        {
            _isDowning = false;
            _curJumpSpeed = jumpSpeed;
            ball.transform.localPosition = new Vector3(ball.transform.localPosition.x, -0.09f, 0f);
        }
    }

    public void Jump()
    {
        _isJumping = true;
    }

    public void SpeedUp()
    {
        _speedBuff = mspeedBuff;
    }
    /// <summary>
    /// 死亡
    /// </summary>
    public virtual void Die()
    {
        isDeath = true;
    }

    /// <summary>
    /// 增加速度
    /// </summary>
    public void IncreaseSpeed2()
    {

        boostSpeed = playerSpeed + 15;

        // Boost is playerSpeed + 15, capped at 50: 26 gives 41, and 40 gives 50.
        if (boostSpeed > 50) boostSpeed = 50f;

        speedUp = true;


    }

    /// <summary>
    /// 速度衰减
    /// </summary>
    public void Deceleration()
    {
        // Each call takes 0.06 off the boost and copies it to playerSpeed and rotationSpeed until
        // it reaches baseSpeed; going from 41 back to 26 takes 250 calls.
        if (speedUp)
        {
            boostSpeed -= 0.06f;
            if (boostSpeed > baseSpeed)
            {
                playerSpeed = boostSpeed;
                rotationSpeed = boostSpeed;
            }
            else
            {
                boostSpeed = baseSpeed;
                playerSpeed = baseSpeed;
                rotationSpeed = baseSpeed;
                speedUp = false;
            }
        }
    }
}
