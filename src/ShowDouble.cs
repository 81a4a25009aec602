/*
 * Shows a diamond reward. add plays the reveal animation, then shows the amount, with a
 * double-by-video button when a video is available. Either confirm button or the video callback
 * leads to AddDiamonds, which plays the gain animation, hides the panel and only then adds the
 * amount to DiamondsNum. startNum holds the pending amount between add and the button press.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;
public class ShowDouble : MonoBehaviour
{

    /// <summary>
    /// Set in Awake, so it stays null until the panel has been active once.
    /// </summary>
    public static ShowDouble _instance;
    void Awake()
    {
        _instance = this;
    }
    [Header("钻石")]
    public GameObject Diamonds;
    [Header("钻石数量")]
    public Text DiamondsText;
    public GameObject BtnDouble;
    [Header("展示的球的动画")]
    public Animation ShowNewAnim;

    public GameObject DiamondsBg;


    /// <summary>
    /// Pending reward set by add and doubled in place by the video callback.
    /// </summary>
    public int startNum;

    public GameObject BtnOk;
    [Header("展示的球的动画")]
    public Animation AddDiamondAnim;


    /// <summary>
    /// While true, Update counts frames in time1 and reveals BtnOk.
    /// </summary>
    private bool countDown = false;
    private int time1;

    /// <summary>
    /// Each activation resets to the reveal animation and hides the gain animation that AddDiamonds
    /// left on.
    /// </summary>
    void OnEnable()
    {
        ShowNewAnim.gameObject.SetActive(true);
        AddDiamondAnim.gameObject.SetActive(false);
    }
    // Start is called before the first frame update
    void Start()
    {

    }

    [Header("确定按钮2")]
    public GameObject btnOk2;

    /// <summary>
    /// act runs before InitInfo, after the reveal clip stops; the coroutine needs this object to be
    /// active.
    /// </summary>
    public void add(int num, Action act = null)
    {
        startNum = num;
        this.Diamonds.SetActive(false);
        this.BtnDouble.SetActive(false);
        this.BtnOk.SetActive(false);
        ShowNewAnim.Play("ShowNewAnim");
        StartCoroutine(AnimListener(ShowNewAnim, "ShowNewAnim", () =>
        {
            if (act != null)
            {
                act();
            }
            this.InitInfo(num);
        }));
    }

    [Header("盒子打开的动画")]
    public Animation showNewAnim;

    void Update()
    {
        DiamondsBg.transform.Rotate(new Vector3(0, 0, -1));
        if (countDown)
        {
            time1++;
            // BtnOk appears when time1 reaches 90 frames, about 1.5 seconds at 60 fps, and the
            // count resets.
            if (time1 % 90 == 0)
            {
                time1 = 0;
                BtnOk.SetActive(true);
                countDown = false;
            }
        }
    }

    public void InitInfo(int num)
    {
        this.Diamonds.SetActive(true);
        DiamondsText.text = "X" + num;
        // With a video, the double button shows at once and BtnOk follows after the countdown.
        // Without one, btnOk2 confirms immediately.
        if (ShowAdTool._instance.haveVideo == "yes")
        {
            BtnDouble.SetActive(true);
            countDown = true;
            btnOk2.SetActive(false);
        }
        else
        {
            BtnDouble.SetActive(false);
            countDown = false;
            btnOk2.SetActive(true);
        }
    }

    public void onBtnClose()
    {
        gameObject.SetActive(false);
    }




    /// <summary>
    /// Polls every frame until the named clip stops, then runs act once. If the clip is not playing
    /// at the first check, act runs at once.
    /// </summary>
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
    /// Dispatches on the pressed button's GameObject name, so renaming BtnOk, BtnOk2 or BtnDouble
    /// in the scene disconnects it.
    /// </summary>
    public void onBtnLisenter(Button btn)
    {
        switch (btn.name)
        {
            case "BtnOk":
            case "BtnOk2":
                AddDiamonds(startNum);
                break;
            case "BtnDouble": //看视频
                ShowAdTool._instance.ShowAdUnity("Video", 3, this.mVideoAdBack);               
                break;
        }
    }


    /// <summary>
    /// Called by ShowAdTool after the video, e.g. a pending 50 becomes 100 and all 100 are added.
    /// </summary>
    private void mVideoAdBack()
    {
        startNum = startNum + startNum;
        AddDiamonds(startNum);
    }

    /// <summary>
    /// Every button is hidden before the gain animation so no second claim can start. The balance
    /// changes only after the clip ends.
    /// </summary>
    void AddDiamonds(int num)
    {
        UserData.Instance.type = "Diamonds";
        countDown = false;
        BtnOk.SetActive(false);
        btnOk2.SetActive(false);
        AddDiamondAnim.gameObject.SetActive(true);
        ShowNewAnim.gameObject.SetActive(false);
        BtnOk.SetActive(false);
        BtnDouble.SetActive(false);
        AddDiamondAnim.Play("AddDiamondAnim");
        StartCoroutine(AnimListener(AddDiamondAnim, "AddDiamondAnim", () =>
        {
            this.gameObject.SetActive(false);
            int _num = GameData.Instance.GetInt("DiamondsNum", 0);
            _num += num;
            GameData.Instance.SetInt("DiamondsNum", _num);
            UserData.Instance.Refresh();

            // The shop is opened only when it is not already open and the type is "Player", but
            // type was set to "Diamonds" above.
            if (UI.Instance.DlgList[(int)DlgId.ShopDlg].activeInHierarchy == false)
            {
                if (UserData.Instance.type == "Player")
                {
                    Debug.LogError("展示商店...");
                    UI.Instance.DlgList[(int)DlgId.ResultDlg].SetActive(false);
                    UI.Instance.ShowDlg(DlgId.ShopDlg);
                }
            }
        }));
    }
}
