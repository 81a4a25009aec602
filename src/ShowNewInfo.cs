/*
 * Shows a newly gained ball or a diamond count, depending on UserData.type, and handles what
 * follows on close. add plays the reveal animation, skipped when a bonus offer is pending, then
 * runs its callback and InitInfo. On close, onBtnClose starts the first-time help, runs the
 * continuation stored by AddAct2, or, with a video available, picks a random unowned skin among
 * ids 0–47 and reopens as a bonus offer. Watching that video grants and equips the skin, and
 * OnDisable clears the offer, shop and back flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class ShowNewInfo : MonoBehaviour
{

    public static ShowNewInfo _instance;
    void Awake()
    {
        _instance = this;
    }
    [Header("球")]
    public GameObject Player;
    [Header("钻石")]
    public GameObject Diamonds;
    [Header("钻石数量")]
    public Text DiamondsText;
    public GameObject BtnClose;
    [Header("展示的球的动画")]
    public Animation ShowNewAnim;
    public string animName = "ShowNewAnim";
    [Header("球的皮肤")]
    public GameObject ShowNewPlayer;
    public GameObject DiamondsBg;

    [Header("返回按钮1")]
    public GameObject backMain;

    [Header("重新开始按钮")]
    public GameObject btnRestart;
    [Header("下一关按钮")]
    public GameObject btnNextPass;

    [Header("返回按钮2")]
    public GameObject backBtn;

    private Action act2;

    [Header("钻石动画")]
    public Animation addDiamondAnim;

    [Header("跳过按钮")]
    public GameObject btnClose2;
    [Header("看视频再获一个球按钮")]
    public GameObject adAgainBtn;

    /// <summary>
    /// While true, Update shows the skip button after 120 frames.
    /// </summary>
    [Header("是否显示跳过按钮")]
    public bool btnClose2Bool = false;
    private int time1;
    private int time2;
    /// <summary>
    /// True while the panel shows a bonus offer. It skips the reveal in add and selects the offered
    /// texture in InitInfo.
    /// </summary>
    [Header("是否现在再获取一个按钮")]
    public bool showAgainBtn = false;


    /// <summary>
    /// Set from PlayerID, where 0 also means nothing was found, so a pick of skin 0 closes the
    /// panel instead of offering it.
    /// </summary>
    [Header("随机送的球的ID")]
    public int _nowSongaterialID;

    public ScrollRectHelper scrollRectHelper;


    /// <summary>
    /// onBtnClose hides backBtn, so each activation restores it and hides the diamond animation.
    /// </summary>
    void OnEnable()
    {
        backBtn.SetActive(true);
        addDiamondAnim.gameObject.SetActive(false);
    }
    [Header("是否返回主页")]
    public bool banckMain = false;
    [Header("是否去商店")]
    public bool goShop = false;
    void Start()
    {

    }

    /// <summary>
    /// With a video and a pending bonus, act and InitInfo run at once; otherwise they wait for the
    /// reveal clip. Call this while the panel is active, since it may start a coroutine.
    /// </summary>
    public void add(Action act = null)
    {
        btnClose3Obj.SetActive(false);
        btnClose2.SetActive(false);
        adAgainBtn.SetActive(false);
        this.Player.SetActive(false);
        this.Diamonds.SetActive(false);
        this.BtnClose.SetActive(false);
        if (ShowAdTool._instance.haveVideo == "yes" && showAgainBtn)
        {
            Debug.LogError("不要动画...");
            if (act != null)
            {
                act();
            }
            this.InitInfo();
        }
        else
        {
            ShowNewAnim.Play(animName);
            StartCoroutine(AnimListener(ShowNewAnim, animName, () =>
            {
                if (act != null)
                {
                    act();
                }
                this.InitInfo();
            }));
        }
    }
    /// <summary>
    /// Resets the offer state so the next opening begins as a plain reveal. act2 is not cleared
    /// here.
    /// </summary>
    private void OnDisable()
    {
        btnClose3Obj.SetActive(false);
        btnClose2Bool = false;

        time1 = 0;
        time2 = 0;
        showAgainBtn = false;
        goShop = false;
        banckMain = false;
        qiu_guangAnin.SetActive(false);
    }
    private void Update()
    {
        if (UserData.Instance.type == "Player")
        {
        }
        else
        {
            DiamondsBg.transform.Rotate(new Vector3(0, 0, -1));
        }

        // time1 wraps every 60 frames and time2 counts the wraps, so btnClose2 appears on frame
        // 120 after btnClose2Bool is set.
        if (btnClose2Bool)
        {
            time1++;
            if (time1 % 60 == 0)
            {
                time1 = 0;
                time2++;
                if (time2 == 2)
                {
                    time2 = 0;
                    time1 = 0;
                    btnClose2.SetActive(true);
                    btnClose2Bool = false;
                }
            }
        }
    }

    [Header("光的特效")]
    public GameObject qiu_guangAnin;
    /// <summary>
    /// 展示球，
    /// </summary>
    public void InitInfo()
    {
        this.Player.SetActive(true);
        // Ball branch for type "Player" or a bonus offer; any other type shows UserData.num
        // diamonds.
        if (UserData.Instance.type == "Player" || showAgainBtn)
        {
            // In a bonus offer, the light clip Guang plays, then Guang2 once it ends.
            if (ShowAdTool._instance.haveVideo == "yes" && showAgainBtn)
            {
                guangAnin.Play("Guang");
                StartCoroutine(AnimListener(guangAnin, "Guang", () =>
                {
                    Debug.LogError("播放完...");
                    guangAnin.Play("Guang2");
                    this.Player.SetActive(true);
                }));
            }
            else
            {
                this.Player.SetActive(true);
            }
            this.Diamonds.SetActive(false);
            // A normal reveal shows the equipped material, while a bonus offer indexes
            // PlayerMaterial by the picked id.
            if (!showAgainBtn)
            {
                ShowNewPlayer.GetComponent<Renderer>().material.mainTexture = UserData.Instance.NowMaterial.mainTexture;
            }
            else
            {
                ShowNewPlayer.GetComponent<Renderer>().material.mainTexture = UserData.Instance.PlayerMaterial[_nowSongaterialID].mainTexture;
            }

         
            // The skip timer and video button are offered only once firstTime is "false"; before
            // that only BtnClose shows.
            if (UserData.Instance.firstTime == "false")
            {
                if (ShowAdTool._instance.haveVideo == "yes" && showAgainBtn)
                {
                    this.BtnClose.SetActive(false);
                    adAgainBtn.SetActive(true);
                    btnClose2Bool = true;
                }
                else
                {
                    btnClose2.SetActive(false);
                    adAgainBtn.SetActive(false);
                    this.BtnClose.SetActive(true);
                }
            }
            else
            {
                btnClose2.SetActive(false);
                adAgainBtn.SetActive(false);
                this.BtnClose.SetActive(true);
            }
        }
        else
        {
            btnClose2.SetActive(false);
            adAgainBtn.SetActive(false);
            this.Player.SetActive(false);
            this.Diamonds.SetActive(true);
            DiamondsText.text = "X" + UserData.Instance.num;
            this.BtnClose.SetActive(true);
        }
    }

    public void onBtnClose()
    {

        backBtn.SetActive(false);
        this.Player.SetActive(false);
        this.Diamonds.SetActive(false);
        // An empty firstTime marks the first close. It opens the help view, stores "false" and
        // mirrors it into UserData so later closes take the other branch.
        string firsttime = GameData.Instance.GetString("firstTime");
        if (firsttime == string.Empty)
        {
            showAgainBtn = false;
            UI.Instance.Bottom.SetActive(false);
            UI.Instance.FirstHelp.SetActive(true);
            GameData.Instance.SetString("firstTime", "false");
            this.gameObject.SetActive(false);
            UserData.Instance.firstTime = GameData.Instance.GetString("firstTime");
        }
        else
        {
            // act2 is a continuation set by AddAct2, and for diamonds it runs after the add
            // animation.
            if (UI.Instance.DlgList[(int)DlgId.ShopDlg].activeInHierarchy == false)
            {
                if (act2 != null)
                {
                    // The diamond continuation waits for the gain animation, then is cleared and
                    // the panel hides.
                    if (UserData.Instance.type == "Diamonds")
                    {
                        this.addDiamondAnim.gameObject.SetActive(true);
                        this.addDiamondAnim.Play("AddDiamondAnim");
                        StartCoroutine(AnimListener(this.addDiamondAnim, "AddDiamondAnim", () =>
                         {
                             this.act2();
                             this.act2 = null;
                             this.gameObject.SetActive(false);
                         }));
                    }
                    else
                    {
                        if (ShowAdTool._instance.haveVideo == "yes")
                        {
                            // The continuation runs once, before the bonus pass.
                            this.act2();
                            this.act2 = null;
                            showAgainBtn = true;

                            // A nonzero pick reopens the panel through add as a bonus offer,
                            // skipping the reveal because showAgainBtn is now true.
                            _nowSongaterialID = PlayerID();
                            if (_nowSongaterialID == 0)
                            {
                                showAgainBtn = false;
                                this.gameObject.SetActive(false);
                            }
                            else
                            {
                                this.add();
                            }
                        }
                        else
                        {
                            // Without a video, the continuation runs and the result dialog closes
                            // along with the panel.
                            this.act2();
                            this.act2 = null;
                            UI.Instance.DlgList[(int)DlgId.ResultDlg].SetActive(false);
                            this.gameObject.SetActive(false);
                        }

                    }
                }
                else
                {
                    // No continuation stored. With a video, goShop makes the later skip or video
                    // callback open the shop; without one, the shop opens now.
                    if (ShowAdTool._instance.haveVideo == "yes")
                    {
                        goShop = true;
                        showAgainBtn = true;

                        _nowSongaterialID = PlayerID();
                        if (_nowSongaterialID == 0)
                        {
                            showAgainBtn = false;
                            this.gameObject.SetActive(false);
                        }
                        else
                        {
                            this.add();
                        }
                    }
                    else
                    {
                        UI.Instance.DlgList[(int)DlgId.ResultDlg].SetActive(false);
                        UI.Instance.ShowDlg(DlgId.ShopDlg);
                        this.gameObject.SetActive(false);
                    }
                }
            }
            else
            {
                // The shop is already open, so only the bonus offer can follow.
                if (ShowAdTool._instance.haveVideo == "yes")
                {
                    showAgainBtn = true;

                    _nowSongaterialID = PlayerID();
                    if (_nowSongaterialID == 0)
                    {
                        showAgainBtn = false;
                        this.gameObject.SetActive(false);
                    }
                    else
                    {

                        this.add();
                    }
                }
                else
                {
                    this.gameObject.SetActive(false);
                }
            }
        }
    }

    [Header("确定按钮3")]
    public GameObject btnClose3Obj;
    [Header("第二次球出来的动画特效")]
    public Animation guangAnin;
    /// <summary>
    /// Closes the panel; btnClose3Obj is shown after the bonus video grants the skin.
    /// </summary>
    public void onBtnClose3()
    {
        this.gameObject.SetActive(false);
    }



    IEnumerator AnimListener(Animation anim, string animName, Action act = null)
    {
        while (true)
        {
            if (anim.IsPlaying(animName))
            {
                yield return null;
            }
            else
            {
                if (act != null)
                {
                    act();
                }
                break;
            }
        }
    }


    /// <summary>
    /// Hides the panel, resets UI.startNum to 0 and returns to the main dialog with its setup
    /// button and bottom bar.
    /// </summary>
    public void BackMain()
    {
        this.Player.SetActive(false);
        this.Diamonds.SetActive(false);
        Debug.LogError("返回主页...");
        this.gameObject.SetActive(false);
        UI.Instance.startNum = 0;

        UI.Instance.ShowBtn("SetUpBtn");
        UI.Instance.ShowDlg(DlgId.MainDlg);
        UI.Instance.BottomRefresh(2);
    }
    public void BtnRestartClick()
    {
        Debug.LogError("重新开始...");
    }

    public void BtnNextPassClick()
    {
        Debug.LogError("下一关...");
    }

    public void AddAct2(Action act = null)
    {
        // A null act keeps any continuation already stored rather than clearing it.
        if (act != null)
        {
            act2 = act;
        }
    }



    /// <summary>
    /// Collects ids 0–47 without an ownership flag of 1 and picks one at random. If only 3 and 10
    /// are unowned, it returns 3 or 10 and stores the pick in UserData. With all 48 owned, Range(0,
    /// 0) gives 0 and 0 is returned.
    /// </summary>
    public int PlayerID()
    {
        List<int> list1 = new List<int>();
        int num = 48;

        for (int i = 0; i < num; i++)
        {
            var str1 = "Player" + i.ToString();
            if (GameData.Instance.GetInt(str1) != 1)
            {
                list1.Add(i);
            }
        }

        int index = UnityEngine.Random.Range(0, list1.Count);
        if (list1.Count != 0)
        {
            index = list1[index];
            UserData.Instance._nowSongaterialID = index;
        }
        else
        {
            index = 0;
        }
        return index;
    }

    public void onBtnClose2()
    {
        // banckMain takes priority and returns through BackMain, which hides the panel itself.
        if (banckMain)
        {
            BackMain();
            return;
        }
        if (goShop)
        {
            UI.Instance.DlgList[(int)DlgId.ResultDlg].SetActive(false);
            UI.Instance.ShowDlg(DlgId.ShopDlg);
        }
        this.gameObject.SetActive(false);
        this.showAgainBtn = false;
    }

    public void AdAgainBtnClick()
    {
        // VideoAdBack is the callback, so the bonus skin is granted only when ShowAdTool invokes
        // it.
        ShowAdTool._instance.ShowAdUnity("Video", 4, this.VideoAdBack);
    }

    private void VideoAdBack()
    {

        // Stops the skip timer, then grants and equips the picked skin by writing its material id,
        // ownership key and NowPlayer before UserData.Refresh.
        btnClose2Bool = false;
        GameData.Instance.SetInt("NowMaterialID", UserData.Instance._nowSongaterialID);

        PlayerControl.Instance.mCamera.gameObject.SetActive(true);
        // The key is unpadded ("Player5"), as every owned key is stored.
        string material = "Player" + UserData.Instance._nowSongaterialID;
        GameData.Instance.SetInt(material, 1);
        GameData.Instance.SetString("NowPlayer", material);
        UserData.Instance.Refresh();

        if (banckMain)
        {
            BackMain();
            return;
        }

        if (goShop)
        {
            UI.Instance.DlgList[(int)DlgId.ResultDlg].SetActive(false);
            UI.Instance.ShowDlg(DlgId.ShopDlg);
        }



        // The panel stays open with only btnClose3Obj to close it.
        btnClose2.SetActive(false);
        adAgainBtn.SetActive(false);
        this.Player.SetActive(true);
        this.Diamonds.SetActive(false);
        this.BtnClose.SetActive(false);
        btnClose3Obj.SetActive(true);
        showAgainBtn = false;
        qiu_guangAnin.SetActive(false);

        Refresh();
    }

    private void Refresh()
    {
        // Runs only when the shop is open: ShopDlg animates, refreshes and recolours, and the
        // scroll helper's ShowNowPlayer is called.
        if (UI.Instance.DlgList[(int)DlgId.ShopDlg].activeInHierarchy)
        {
            ShopDlg.Instance.PlayAnim(true);
            ShopDlg.Instance.Refresh();
            ShopDlg.Instance.ChangeColour();
            scrollRectHelper.ShowNowPlayer();
        }
    }
}
