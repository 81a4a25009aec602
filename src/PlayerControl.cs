/*
 * Moves a rolling ball forward each frame while it is alive and the time scale is exactly 1. Along
 * the way it reads touch drags for sideways steps, runs the jump or fall step and lifts the camera
 * with the ball. Forward speed is picked by IncreaseSpeed from score bands in IncreaseSpeedConfig,
 * raised by IncreaseSpeed2 and lowered by Deceleration, with increaseNum3 as the moving value and
 * increaseNum4 as the target. Death saves a higher best score, uploads it and starts ShowDie,
 * which opens a revive or result dialog. ReviveBack rebuilds the starting state, and once a
 * checkpoint is passed, Deceleration2 brakes to zero and calls Death.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;

//玩家的控制脚本（主要操作）
public class PlayerControl : MonoBehaviour {

	/// <summary>
	/// Set in Awake, so other scripts reach the most recently awakened player through it.
	/// </summary>
	public static PlayerControl Instance;

	[Header ("无敌")]
	public bool invincible = false;

	/// <summary>
	/// Captured from playerSpeed in OnEnable; ReviveBack restores playerSpeed from it, so each
	/// restart begins at the enable-time speed rather than at the last eased speed.
	/// </summary>
	private float playerSpeedStart = 0;


	[Header("球")]
	public GameObject Ball;


	[Header ("向前运动的开关")]
	public bool SwitchMove = false;

	[Header ("球向前的整体速度")]
	public float playerSpeed = 26f;

	[Header ("球转动的速度")]
	public float rotationSpeed = 20f;

	[Header ("球转左右移动的速度")]
	public float _speed = 0.01f;

	[Header ("球左右移动的边界")]
	public float border = 2f;

	[Header ("摄像机")]
	public GameObject mCamera;

	[Header ("摄像机左右移动的边界")]
	public float borderCamera = 0.25F;

	[Header ("球跳越的速度")]
	public float jumpSpeed1 = 0.4F;

	[Header ("球跳越的高度，数值越小，越高")]
	public float acceleration = 1.1f;

	/// <summary>
	/// Current upward velocity in units per 1/60 s; reset to jumpSpeed1 at the apex and on landing.
	/// </summary>
	private float curJumpSpeed = 0.4F;

	[Header ("是否在地面上，只有在地面上才可以跳越")]
    public bool grounded = true;

	[Header ("球跳下降的速度")]
	public float dowmSpeed = 0.8F;

	/// <summary>
	/// Grows by acceleration per second while the ball is above 0.1 and is reset to 0 on landing,
	/// so every fall starts slow.
	/// </summary>
	private float fallSpeed = 0;



	[Header ("死亡")]
	public bool death = false;

	[ Header ("死亡特效")]
	public GameObject SiWang;
    [Header ("速度线")]
	public GameObject xian_liuguang;

	/// <summary>
	/// Eased speed that is copied into playerSpeed and rotationSpeed while speedEasing is set;
	/// Death zeroes it and ReviveBack sets it to the starting speed.
	/// </summary>
	public float increaseNum3 = 26f;

	/// <summary>
	/// Target speed of the current config entry; Deceleration stops lowering increaseNum3 once it
	/// reaches this value.
	/// </summary>
	public  int increaseNum4 = 26;

	/// <summary>
	/// Start speed given to both particle systems in suDuXian, taken from the config entry's
	/// PlayerSpeed.
	/// </summary>
	private  int lineSpeed = 12;

	/// <summary>
	/// Camera local height at Awake, the base to which Update adds 0.3 times the ball height.
	/// </summary>
	private float mCamera_Y;

	private Vector3 mCameraStart;

	public Animation BallAnin;

	[Header ("加速")]
	public int IncreaseNum = 40;

	[Header ("减速每针")]
	public float DecelerationNum = 0.02f;

	[Header ("实时跑动的分数")]
	public int score;

	[Header ("实时跑动的分数2")]
	public int score2;

	[Header ("改变颜色的参数")]
	public ChangeColour changeColour;

	[Header ("拖尾")]
	public GameObject Tail;

	[Header ("用一个中间变量来解决复活的时候拖尾的BUG")]
	public GameObject Tail2;
	public GameObject TailParent;

	[Header ("速度特效")]
	public List<ParticleSystem>  suDuXian;

	/// <summary>
	/// True while increaseNum3 is still moving toward increaseNum4; while it is set, Update skips
	/// IncreaseSpeed, so a boost from IncreaseSpeed2 is only lowered by Deceleration and not
	/// replaced by a new band.
	/// </summary>
	private bool speedEasing = false;

	public int increaseId;

	[Header ("改变触发距离")]
	public bool  ChangeTriggerDistance = false;

	[Header ("速度线的速度")]
	public List<Animator> xianlist;

	void Awake()
    {
        Instance = this;
        mCamera_Y = mCamera.transform.localPosition.y;
		mCameraStart = mCamera.transform.localPosition;
    }

	void OnEnable()
	{
		playerSpeedStart = playerSpeed;
		ChangeRandom ();
		SiWang.SetActive (false);
		xian_liuguang.SetActive (false);
		curJumpSpeed = jumpSpeed1;
	}

	void Start()
	{
		SwitchMove = true;
	}

	void Update ()
	{	
		// The material is copied onto the ball every frame, so a skin change in UserData shows up
		// at once.
		if (UserData.Instance != null) 
		{
			if (UserData.Instance.NowMaterial != null)
			{
				Ball.GetComponent<Renderer> ().material = UserData.Instance.NowMaterial;
			}
		}

		// The exact comparison with 1 means any pause or slowed time scale stops movement, input
		// and jumping.
		if (death == false && Time.timeScale == 1)
		{

			if (SwitchMove)
			{	

                // Both run in the same frame. When below target, IncreaseSpeed adds 0.25,
                // Deceleration subtracts DecelerationNum, then sees the value not above the target
                // and snaps straight to it: 26 with target 30 gives 26.25, then 26.23, then 30.
                // Above target, as after a boost, only Deceleration runs, stepping down 0.02 per
                // frame, so 50 reaches 30 after 1000 frames.
                if (!speedEasing) IncreaseSpeed();
                Deceleration();
				Deceleration2 ();

                ChangeColourIng ();

				ScoreIng ();

				SiWang.SetActive (false);
				Ball.SetActive(true);
				xian_liuguang.SetActive (true);

				transform.Translate(Vector3.forward * playerSpeed * Time.deltaTime);
				// Forward motion happens on this object; its height is pinned to 0, and jumping
				// only moves the child ball.
				transform.position = new Vector3(transform.position.x, 0, transform.position.z);
				Ball.transform.Rotate(Vector3.right * rotationSpeed);

				Move ();

				// Below 15 none of these bands match and the animator speeds keep their last
				// values; the third line object is shown only from 30 up.
				if (playerSpeed >= 15 && playerSpeed < 30) 
				{
					xianlist [0].speed = 0.5f;
					xianlist [1].speed = 0.5f;
					xianlist [2].gameObject.SetActive (false);
				}

				if (playerSpeed >= 30 && playerSpeed < 40) 
				{
					xianlist [0].speed = 0.6f;
					xianlist [1].speed = 0.6f;
					xianlist [2].gameObject.SetActive (true);
				}

				if (playerSpeed >= 40 )
				{
					xianlist [0].speed = 1f;
					xianlist [1].speed = 1f;
					xianlist [2].gameObject.SetActive (true);
				}


			}

			float height = 0;
			// The camera rises by 0.3 of the ball height, so a ball at height 2 lifts it by 0.6.
			height = Ball.transform.localPosition.y*0.3f+mCamera_Y;
			mCamera.transform.localPosition = new Vector3 (mCamera.transform.localPosition.x, height, mCamera.transform.localPosition.z);
			mCamera.transform.localEulerAngles = new Vector3 (-2.4f, 0, 0);

			if (Input.GetKeyDown(KeyCode.W))
			{
				// Exact zero is required, so a jump can only start after Down has snapped the ball
				// back to the ground.
				if (Ball.transform.localPosition.y == 0) 
				{
					AudioManager.Instance.PlayAudioEffect("Jump");
					grounded = false;
				}
			}

			// Jump runs until the apex sets grounded back to true; from then on Down handles the
			// fall and the landing.
			if (grounded == false)
			{
				Jump();
			}
			else
			{
				Down();
			}

		} 
		else
		{
			xian_liuguang.SetActive (false);
		}

	}

	void LateUpdate()
	{
		if (death == false && Time.timeScale == 1 && Tail2 != null) 
		{
			// The trail shows under the ball only when it is exactly on the ground, following its
			// sideways position.
			if (Ball.transform.localPosition.y == 0) 
			{
				Tail2.SetActive (true);
				Tail2.transform.localPosition = new Vector3 (Ball.transform.localPosition.x, -0.33F, 0);
			} 
			else
			{
				Tail2.SetActive (false);
			}

		}
	}


	void Move()
	{
		float y = Ball.transform.localPosition.y;

		// Only a single finger in the Moved phase steers; delta.x times _speed gives the step, so
		// 100 pixels at 0.01 is 1 unit.
		if (Input.touchCount == 1)
		{
			if (Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				Vector3 delta = Input.GetTouch(0).deltaPosition;

				float xOnce;
				xOnce = (delta.x *_speed);

				float cameraOnce;
				cameraOnce = xOnce * 0.00125f;


				// The bound is checked before the step, so a step of 1 from 1.5 lands at 2.5; the
				// next drag that way fails this test and the else branch clamps back to border.
				if ((xOnce < 0 && Ball.transform.localPosition.x > -border)||(xOnce > 0 && Ball.transform.localPosition.x < border))
				{

					Ball.transform.Translate (xOnce, 0, 0,Space.Self);
					// The camera follows at half the ball's sideways offset.
					mCamera.transform.localPosition = new Vector3 (Ball.transform.localPosition.x*0.5f, mCamera.transform.localPosition.y, mCamera.transform.localPosition.z);
				}
				else
				{

					if (Ball.transform.localPosition.x >= border) 
					{
						Ball.transform.localPosition = new Vector3 (border, y, 0);
					}

					if (Ball.transform.localPosition.x <= -border) 
					{
						Ball.transform.localPosition = new Vector3 (-border, y, 0);
					}

				}

				if (cameraOnce < 0) 
				{
					if (mCamera.transform.localPosition.x > -borderCamera) 
					{
						cameraMove ("left");
						return;
					}
				}

				if(cameraOnce > 0)
				{
					if (mCamera.transform.localPosition.x < borderCamera) 
					{
						cameraMove ("right");
					} 
				}

			}

		}

	}

	void cameraMove(string str)
	{
	}

	void Jump()
	{
		// A slower spin while airborne; Down restores rotationSpeed to playerSpeed on landing.
		rotationSpeed = 10;
		// The velocity drops by acceleration each second, and the apex is reached when it hits 0.
		// A smaller acceleration keeps it rising longer, which is why the header says a smaller
		// value means a higher jump.
		// curJumpSpeed is a rise per 1/60 s, scaled by the frame time.
		curJumpSpeed -= acceleration*Time.deltaTime;
		float y = Ball.transform.localPosition.y+curJumpSpeed*Time.deltaTime*60;
		// curJumpSpeed is added twice, once in y and again here, so each frame rises by two times
		// the velocity.
		Ball.transform.localPosition = new Vector3 (Ball.transform.localPosition.x, y+curJumpSpeed*Time.deltaTime*60, 0);
		if (curJumpSpeed <= 0) 
		{
			grounded = true;
			curJumpSpeed = jumpSpeed1;
			// Marks that a jump reached its apex, so Down vibrates exactly once on the following
			// landing.
			daoji = true;
		}

	}

	private bool daoji = false;

	void Down()
	{
		// Above 0.1 the fall speeds up each frame; at or below it the ball snaps to 0 and all jump
		// state is reset.
		if (Ball.transform.localPosition.y > 0.1f) 
		{
			fallSpeed += acceleration * Time.deltaTime;
			float y = Ball.transform.localPosition.y - fallSpeed * Time.deltaTime * 60;
			Ball.transform.localPosition = new Vector3 (Ball.transform.localPosition.x, y, 0);
		} 
		else 
		{
			if (daoji) 
			{
				daoji = false;
				ShowAdTool._instance.Vibrate ();
			}

			rotationSpeed = playerSpeed;
			fallSpeed = 0;
			grounded = true;
			curJumpSpeed = jumpSpeed1;
			Ball.transform.localPosition = new Vector3 (Ball.transform.localPosition.x, 0, 0);
		}
	}

	public void btnJum()
	{
		// The button path accepts a height at or below 0, unlike the W key path that needs exactly
		// 0, and it plays the road's jump effect instead of a sound.
		if (Ball.transform.localPosition.y <= 0) 
		{
			Road.Instance.JumpEffect();
			grounded = false;
		}
	}

	public void Death()
	{
		// The best score is written and uploaded only when this run's score beats the stored one.
		int allScore = GameData.Instance.GetInt ("maxScore", 0);
		if (allScore < score) 
		{
			GameData.Instance.SetInt ("maxScore",score);
			UploadScore ();
		}
		AudioManager.Instance.StopBGAudio ();
		// A level-clear death skips the death sound; the flag is then cleared so the next death
		// plays it.
		if (YesCheckpoint == false) 
		{
			AudioManager.Instance.PlayAudioEffect ("Death");
		}
		death = true;
		YesCheckpoint = false;
		StartCoroutine (ShowDie ());
		Ball.SetActive (false);
		// The ball's x is still readable after deactivation, so the death effect appears where the
		// ball was.
		SiWang.transform.localPosition = new Vector3 (Ball.transform.localPosition.x, 1.34f, 0);
		xian_liuguang.SetActive (false);
		// Turning the effect off and then on within the same call re-runs its OnEnable handlers
		// even if it was already active.
		SiWang.SetActive (false);
		SiWang.SetActive (true);
		increaseNum3 = 0;
	}

	/// <summary>
	/// Resumes from the current position with score and road kept; the time scale is set to 1
	/// because Update only moves at exactly 1.
	/// </summary>
	public void InSituRevive()//原地复活
	{
		Ball.SetActive (true);
		SiWang.SetActive (false);
		death = false;
		Time.timeScale = 1;


	}

	/// <summary>
	/// Full restart: clears level-clear effects, opponent names and score, then ReviveBack rebuilds
	/// the world.
	/// </summary>
	public void Revive()
	{
		UserData.Instance.transcendNun = 0;
		guoguan.SetActive (false);



		UserData.Instance.AINameID = new List<int> ();
		score = 0;
		score2 = 0;
        ReviveBack();
        death = false;
	}

    public void ReviveBack()
    {
		UserData.Instance.oneAddPig = 0;
		UserData.Instance.oneAddDiamonds = 0;

		// Pools and AI are reset before the road is destroyed and rebuilt, and the player is moved
		// back to z = -16.
		ItemPool._instance.RestoreAll ();
		AIManager.Instance.RecoveryV3 ();
		UserData.Instance.transcendNun = 0;
		UserData.Instance.addSpeed = false;
		this.playerSpeed = this.playerSpeedStart;

        increaseNum3 = playerSpeed;
        score = 0;
        score2 = 0;
        Road.Instance.desAll();
        Road.Instance.InitInfo();
        transform.position = new Vector3(0, 0, -16);
        SiWang.SetActive(false);
        Ball.transform.localPosition = new Vector3(0, 0, 0);
		mCamera.transform.localPosition = new Vector3 (0, mCameraStart.y, mCameraStart.z);
		if (RunIngDlg.Instance != null) {
			RunIngDlg.Instance.InitInfo ();
		}


		// The ball is first placed at the world start point and then reset to local zero under its
		// parent.
		Ball.transform.position = new Vector3(0, 0, -16);

		// The old trail is destroyed and a new copy of Tail is parented under TailParent;
		// LateUpdate drives whichever object Tail2 holds.
		if (Tail2 != null) {
			Destroy (Tail2);
		}

		GameObject newTail = GameObject.Instantiate (Tail);
		newTail.transform.parent = TailParent.transform;
		newTail.transform.localPosition = new Vector3 (Ball.transform.localPosition.x, -0.33F, 1F);
		Tail2 = newTail;
		Ball.SetActive(true);
		Ball.transform.localPosition = new Vector3(0, 0, 0);
   }

    //show die
	IEnumerator ShowDie () 
	{
		// WaitForSeconds uses scaled time, so the dialog waits 1.5 scaled seconds after death.
		yield return new WaitForSeconds (1.5f);

		if (UI.Instance != null)
		{
            UserData.Instance.PlaySoundMaxScore = true;
			UI.Instance.startNum = 1;




			// Remaining revives open the in-place revive dialog; with none left, the back button
			// and result dialog are shown.
			if (UserData.Instance.ReviveTime > 0) 
			{
				UI.Instance.ShowDlg (DlgId.InSituReviveDlg);
			} 
			else 
			{
				UI.Instance.ShowBtn ("BackMainBtn");

				UI.Instance.DlgList [(int)DlgId.ResultDlg].SetActive (true);
				if (UserData.Instance.gameType == "Checkpoint")
				{

					if (UserData.Instance.fristControl == "false") 
					{
						if (UserData.Instance.NowCheckpointOk.ok) 
						{
						}
					}
				
				}
			}
		}
	}

    void ScoreIng()
	{

		// The run starts at z = -16, so score2 stays at its reset value 0 until the player passes
		// z = 0 and then tracks whole units travelled.
		if (transform.position.z >= 0) 
		{
			score2 = (int)transform.position.z;
		}

		// score only mirrors transcendNun while that value is positive.
		if (UserData.Instance.transcendNun > 0) 
		{
			score = UserData.Instance.transcendNun;
		}
	}

	/// <summary>
	/// Counts frames: every 60 frames ChangeTime2 grows by one, and when it reaches a multiple of
	/// ChangeTime3 a new sky colour is chosen and ChangeTime3 is redrawn in 10 to 14, since the int
	/// upper bound is exclusive.
	/// </summary>
	public void ChangeColourIng()
	{
		changeColour.ChangeTime1 += 1;
		if (changeColour.ChangeTime1 % 60 == 0) 
		{
			changeColour.ChangeTime1 = 0;
			changeColour.ChangeTime2 += 1;
			if (changeColour.ChangeTime2 % changeColour.ChangeTime3 == 0) 
			{
				changeColour.ChangeTime3 = UnityEngine.Random.Range (10, 15);
				changeColour.ChangeTime1 = 0;
				changeColour.ChangeTime2 = 0;

				int changeIndexNum = UnityEngine.Random.Range (0, 3);
				// Redraws from 0 to 2 until the index differs from the current one, so the sky
				// always changes to another colour.
				while (true) 
				{
					if (changeIndexNum != changeIndex) {
						break;
					}
					changeIndexNum = UnityEngine.Random.Range (0, 3);
				}

				changeIndex = changeIndexNum;
				skyColor = UserData.Instance._SkyColor.MainCamera.backgroundColor;
				skyTargetColor = UserData.Instance._SkyColor.SkyBgColor [changeIndex];
				changeBool = true;
			}
		}
	}

	/// <summary>
	/// Moves each channel 0.001 per call toward the target, so going from 0.2 to 0.5 takes 300
	/// calls; fog is given the same colour.
	/// </summary>
	private void ChangeSkyColor()
	{
		if (UserData.Instance._SkyColor.MainCamera.backgroundColor != skyTargetColor) 
		{
			if (skyColor.r < skyTargetColor.r) {
				skyColor.r += 0.001f;
			}
			else if(skyColor.r > skyTargetColor.r)
			{
				skyColor.r -= 0.001f;
			}
			else
			{
				skyColor.r = skyTargetColor.r;
			}



			if (skyColor.g < skyTargetColor.g) {
				skyColor.g += 0.001f;
			}
			else if(skyColor.g > skyTargetColor.g)
			{
				skyColor.g -= 0.001f;
			}
			else
			{
				skyColor.g = skyTargetColor.g;
			}




			if (skyColor.b < skyTargetColor.b) {
				skyColor.b += 0.001f;
			}
			else if(skyColor.b > skyTargetColor.b)
			{
				skyColor.b -= 0.001f;
			}
			else
			{
				skyColor.b = skyTargetColor.b;
			}


			UserData.Instance._SkyColor.MainCamera.backgroundColor = skyColor;
			RenderSettings.fogColor = skyColor;

		}
	}


	private Color skyColor;
	private Color skyTargetColor;
	private int changeIndex;
	private bool changeBool = false;

	public void ChangeRandom()
	{
		// The int range gives 0 to 3, so ColorNum1 and ColorNum2 need at least four entries.
		int randomId = UnityEngine.Random.Range (0,4);
		changeColour.MaterialTwo [0].color = changeColour.ColorNum1 [randomId];
		changeColour.MaterialTwo [1].color = changeColour.ColorNum2 [randomId];
	}

	/// <summary>
	/// Sends the stored best score, not the run score, wrapped as a "data" object with the RPC id
	/// and device id; UploadReciver gets the reply.
	/// </summary>
	public void UploadScore()
	{
		UploadScoreJson d = new UploadScoreJson ();
		d.rpc = (int)RPC.UploadMaxScore;
		d.deviceID = GameData.Instance.GetString ("deviceID",string.Empty);
		d.score = GameData.Instance.GetInt ("maxScore", 0).ToString ();

		var dic1 = new Dictionary<string,UploadScoreJson > ();
		dic1.Add ("data",d);
		string strJson = JsonMapper.ToJson (dic1);
		StartCoroutine(Net._Instance.Send(strJson, UploadReciver));
	}

	public void UploadReciver(string str)
	{
		// Reads the data object and its rankIndex field from the reply.
		JsonData jd = JsonMapper.ToObject (str);

		JsonData data = jd ["data"];
		JsonData ranks = jd ["data"] ["rankIndex"];

	}

	public void IncreaseSpeed()
	{
		Debug.LogError (increaseNum3);
		IncreaseSpeedConfig IncreaseSpeedConfig = ConfigList.Instance.IncreaseSpeedConfig;
		// Each speedId scans its own distance column starting at a different entry: 0 for
		// Distance, 3 for Distance1, 5 for Distance2. The last band whose range holds score wins;
		// at or past entry 11's distance the id is 12, so the config needs at least 13 entries.
		// With entry 0 at 100 and entry 1 at 200 in Distance, a score of 150 gives id 1.
		if (UserData.Instance.speedId == 0) 
		{

			if (score >= 0 && score < IncreaseSpeedConfig.GetInfo (0).Distance) 
			{
				speedEasing = true;
				increaseId = 0;
			}
			if (score >= IncreaseSpeedConfig.GetInfo (0).Distance && score < IncreaseSpeedConfig.GetInfo (1).Distance) 
			{
				speedEasing = true;
				increaseId = 1;
			}
			if (score >= IncreaseSpeedConfig.GetInfo (1).Distance && score < IncreaseSpeedConfig.GetInfo (2).Distance) 
			{
				speedEasing = true;
				increaseId = 2;
			}
			if (score >= IncreaseSpeedConfig.GetInfo (2).Distance && score < IncreaseSpeedConfig.GetInfo (3).Distance) 
			{
				speedEasing = true;
				increaseId = 3;
			}
			if (score >= IncreaseSpeedConfig.GetInfo (3).Distance && score < IncreaseSpeedConfig.GetInfo (4).Distance) 
			{
				speedEasing = true;
				increaseId = 4;
			}
			if (score >= IncreaseSpeedConfig.GetInfo (4).Distance && score < IncreaseSpeedConfig.GetInfo (5).Distance) 
			{
				speedEasing = true;
				increaseId = 5;
			}
			if (score >= IncreaseSpeedConfig.GetInfo (5).Distance && score < IncreaseSpeedConfig.GetInfo (6).Distance) 
			{
				speedEasing = true;
				increaseId = 6;
			}
			if (score >= IncreaseSpeedConfig.GetInfo (6).Distance && score < IncreaseSpeedConfig.GetInfo (7).Distance) 
			{
				speedEasing = true;
				increaseId = 7;
			}
			if (score >= IncreaseSpeedConfig.GetInfo (7).Distance && score < IncreaseSpeedConfig.GetInfo (8).Distance) 
			{
				speedEasing = true;
				increaseId = 8;
			}
			if (score >= IncreaseSpeedConfig.GetInfo (8).Distance && score < IncreaseSpeedConfig.GetInfo (9).Distance) 
			{
				speedEasing = true;
				increaseId = 9;
			}
			if (score >= IncreaseSpeedConfig.GetInfo (9).Distance && score < IncreaseSpeedConfig.GetInfo (10).Distance) 
			{
				speedEasing = true;
				increaseId = 10;
			}
			if (score >= IncreaseSpeedConfig.GetInfo (10).Distance && score < IncreaseSpeedConfig.GetInfo (11).Distance) 
			{
				speedEasing = true;
				increaseId = 11;
			}
			if (score >= IncreaseSpeedConfig.GetInfo (11).Distance) 
			{
				speedEasing = true;
				increaseId = 12;
			}

			lineSpeed = IncreaseSpeedConfig.GetInfo (increaseId).PlayerSpeed;
		}

		if (UserData.Instance.speedId == 1) 
		{
			if (score >= 0 && score < IncreaseSpeedConfig.GetInfo (3).Distance1) 
			{
				speedEasing = true;
				increaseId = 3;
			}
			if (score >= IncreaseSpeedConfig.GetInfo (3).Distance1 && score < IncreaseSpeedConfig.GetInfo (4).Distance1) 
			{
				speedEasing = true;
				increaseId = 4;
			}
			if (score >= IncreaseSpeedConfig.GetInfo (4).Distance1 && score < IncreaseSpeedConfig.GetInfo (5).Distance1) 
			{
				speedEasing = true;
				increaseId = 5;
			}
			if (score >= IncreaseSpeedConfig.GetInfo (5).Distance1 && score < IncreaseSpeedConfig.GetInfo (6).Distance1) 
			{
				speedEasing = true;
				increaseId = 6;
			}
			if (score >= IncreaseSpeedConfig.GetInfo (6).Distance1 && score < IncreaseSpeedConfig.GetInfo (7).Distance1) 
			{
				speedEasing = true;
				increaseId = 7;
			}
			if (score >= IncreaseSpeedConfig.GetInfo (7).Distance1 && score < IncreaseSpeedConfig.GetInfo (8).Distance1) 
			{
				speedEasing = true;
				increaseId = 8;
			}
			if (score >= IncreaseSpeedConfig.GetInfo (8).Distance1 && score < IncreaseSpeedConfig.GetInfo (9).Distance1) 
			{
				speedEasing = true;
				increaseId = 9;
			}
			if (score >= IncreaseSpeedConfig.GetInfo (9).Distance1 && score < IncreaseSpeedConfig.GetInfo (10).Distance1) 
			{
				speedEasing = true;
				increaseId = 10;
			}
			if (score >= IncreaseSpeedConfig.GetInfo (10).Distance1 && score < IncreaseSpeedConfig.GetInfo (11).Distance1) 
			{
				speedEasing = true;
				increaseId = 11;
			}
			if (score >= IncreaseSpeedConfig.GetInfo (11).Distance1) 
			{
				speedEasing = true;
				increaseId = 12;
			}

			lineSpeed = IncreaseSpeedConfig.GetInfo (increaseId).PlayerSpeed;
		}

		if (UserData.Instance.speedId == 2) 
		{
			if (score >= 0 && score < IncreaseSpeedConfig.GetInfo (5).Distance2) 
			{
				speedEasing = true;
				increaseId = 5;
			}
			if (score >= IncreaseSpeedConfig.GetInfo (5).Distance2 && score < IncreaseSpeedConfig.GetInfo (6).Distance2) 
			{
				speedEasing = true;
				increaseId = 6;
			}
			if (score >= IncreaseSpeedConfig.GetInfo (6).Distance2 && score < IncreaseSpeedConfig.GetInfo (7).Distance2) 
			{
				speedEasing = true;
				increaseId = 7;
			}
			if (score >= IncreaseSpeedConfig.GetInfo (7).Distance2 && score < IncreaseSpeedConfig.GetInfo (8).Distance2) 
			{
				speedEasing = true;
				increaseId = 8;
			}
			if (score >= IncreaseSpeedConfig.GetInfo (8).Distance2 && score < IncreaseSpeedConfig.GetInfo (9).Distance2) 
			{
				speedEasing = true;
				increaseId = 9;
			}
			if (score >= IncreaseSpeedConfig.GetInfo (9).Distance2 && score < IncreaseSpeedConfig.GetInfo (10).Distance2) 
			{
				speedEasing = true;
				increaseId = 10;
			}
			if (score >= IncreaseSpeedConfig.GetInfo (10).Distance2 && score < IncreaseSpeedConfig.GetInfo (11).Distance2) 
			{
				speedEasing = true;
				increaseId = 11;
			}
			if (score >= IncreaseSpeedConfig.GetInfo (11).Distance2) 
			{
				speedEasing = true;
				increaseId = 12;
			}

			lineSpeed = IncreaseSpeedConfig.GetInfo (increaseId).PlayerSpeed;
		}

		// For a speedId outside 0 to 2, no band is scanned and the previous increaseId is reused.
		increaseNum4 = IncreaseSpeedConfig.GetInfo (increaseId).PlayerSpeed;


		if (speedEasing) 
		{
			increaseNum3 += 0.25f;
			if (increaseNum3 <= increaseNum4) 
			{
				playerSpeed = increaseNum3;
				rotationSpeed = increaseNum3;
			}
			else 
			{
				increaseNum3 = increaseNum4;
				speedEasing = false;
			}
		}



		ParticleSystem.MainModule main=suDuXian [0].main;
		main.startSpeed = lineSpeed;

		ParticleSystem.MainModule main2=suDuXian [1].main;
		main2.startSpeed = lineSpeed;


		// Jump height and fall rate come from the same entry; float.Parse uses the current culture
		// and throws on text it cannot read.
		jumpSpeed1 = float.Parse(IncreaseSpeedConfig.GetInfo (increaseId).JumpSpeed);
		acceleration = float.Parse(IncreaseSpeedConfig.GetInfo (increaseId).Acceleration);//球跳越的高度，数值越小，越高

	}

	public void CheckTeaching()
	{
		// Once the score reaches 250 with the tutorial still marked "false", the flag is stored as
		// "true" and UserData reloads.
		if (UserData.Instance.Teaching == "false" && score >= 250) 
		{
			GameData.Instance.SetString ("Teaching", "true");

			UserData.Instance.Refresh ();
		}
	}

	public void IncreaseSpeed2()
	{
		// Boost target is current speed plus IncreaseNum, capped at 50: 26 + 40 gives 66, capped
		// to 50, and _rotation2 becomes 50 × -3.2 = -160.
		increaseNum3 = playerSpeed + IncreaseNum;
		if (increaseNum3 > 50) 
		{
			increaseNum3 = 50;
		}
		speedEasing = true;
		SpeedInfo._instance._rotation2 = increaseNum3 * -3.2f; 
		UserData.Instance.addSpeed = true;
	}

	public void Deceleration()
	{
		if (speedEasing) 
		{
			
			increaseNum3 -= DecelerationNum;

			if (increaseNum3 > increaseNum4) 
			{
				playerSpeed = increaseNum3;
				rotationSpeed = increaseNum3;
			}
			else 
			{
				increaseNum3 = increaseNum4;
				this.playerSpeed = increaseNum4;
				this.rotationSpeed = increaseNum4;

				speedEasing = false;
			}

		}
	}

	public void PassCheckpoint()
	{
		// Level index runs 0 to 7; passing level 7 keeps it at 7 and adds one to the NoCheckpoint
		// repeat count.
		int checkpointNum = GameData.Instance.GetInt ("nowCheckpointNum", 0);
		checkpointNum += 1;

		if (checkpointNum >= 8) 
		{
			
			Debug.LogError ("没有关卡了重复第8关...");

			checkpointNum = 7;

			int num = GameData.Instance.GetInt ("NoCheckpoint", 0);
			num += 1;
			GameData.Instance.SetInt ("NoCheckpoint", num);
			UserData.Instance.NoCheckpoint = num;
		}

		GameData.Instance.SetInt ("nowCheckpointNum", checkpointNum);
		UserData.Instance.nowCheckpointNum = GameData.Instance.GetInt ("nowCheckpointNum", 0);

		// Setting this starts Deceleration2 on the next frame and silences the death sound.
		YesCheckpoint = true;
	}



	[Header ("是否过关了")]
	public bool YesCheckpoint = false;
	[Header ("关卡模式过关后的特效")]
	public GameObject guoguan;

	/// <summary>
	/// Braking works per frame, not per second: a speed of 30 reaches 0 after 30 frames, and then
	/// Death ends the run.
	/// </summary>
	private void Deceleration2()
	{
		if (YesCheckpoint) 
		{
			if (this.playerSpeed > 0) 
			{
				this.playerSpeed--;
			}
			else
			{
				this.playerSpeed = 0;
				death = true;
				Death ();
			}

		}
	}


	public Text testaa;
}
