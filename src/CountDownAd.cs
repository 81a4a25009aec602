/*
 * Offers diamonds for watching a video ad, limited by a view count held in
 * UserData.Instance.adTimeNum. OnEnable chooses between the usable and disabled ad buttons and
 * hides Close. Update spins the glow background and reveals Close. A finished video opens the
 * double-reward panel with Info as its callback. Info then spends one view, persists the new count
 * and disables the button when none remain.
 */
using UnityEngine;
using UnityEngine.UI;

public class CountDownAd : MonoBehaviour {

    [Header("倒计时")]
    public Text countDownTime;

    [Header("剩余次数")]
    public Text timeNum;

    [Header("关闭按钮")]
    public GameObject btnClose;

    private int frameCount;
    private int secondCount;
    private bool go;

    [Header("可以点击按钮")]
    public GameObject adBtn;

    [Header("不可以点击按钮")]
    public GameObject adBtnNo;

    [Header("转转的发光背景")]
    public Transform rotateBg;

    [Header("奖励钻石的数量")]
    public int diamondsNum = 100;

    private void OnEnable()
    {

        if (UserData.Instance.adTimeNum > 0)
        {
            adBtn.SetActive(true);
            adBtnNo.SetActive(false);
            timeNum.text = UserData.Instance.adTimeNum.ToString();
        }
        else
        {
            adBtn.SetActive(false);
            adBtnNo.SetActive(true);
            timeNum.text = "0";
        }

        // Resetting these each time the panel opens restarts the delay before Close appears.
        frameCount = 0;
        secondCount = 0;
        go = true;

        btnClose.SetActive(false);
    }

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // One degree per frame, so the spin speed follows the frame rate.
        rotateBg.Rotate(new Vector3(0, 0, -1));

        // Close stays hidden until secondCount turns even, which is after 120 frames. With no views
        // left it shows at once.
        if (go && UserData.Instance.adTimeNum > 0)
        {
            frameCount++;
            if (frameCount % 60 == 0)
            {
                frameCount = 0;
                secondCount++;
                if (secondCount % 2 == 0)
                {
                    btnClose.SetActive(true);
                    go = false;
                }
            }
        }
        else 
        {
            btnClose.SetActive(true);
        }
    }

    /// <summary>
    /// 按钮监听
    /// </summary>
    /// <param name="btn"></param>
    public void onBtnLisenter(Button btn)
    {
        AudioManager.Instance.PlayAudioEffect("Btn");

        // Cases match the clicked button's GameObject name, so renaming "AdBtnNo", "BtnClose" or
        // "AdBtn" in the scene stops that button being handled.
        switch (btn.name)
        {
            case "AdBtnNo":// 没次数
                UI.Instance.NotDiamonds.GetComponent<NotDiamonds>().mTextName = "明天再来！";
                UI.Instance.NotDiamonds.SetActive(true);
                break;

            case "BtnClose":// 关闭
                gameObject.SetActive(false);
                break;

            case "AdBtn":// 看广告有次数
                ShowAdTool._instance.ShowAdUnity("Video",3,VideoAdBack);
                break;
        }
    }

    /// <summary>
    /// 影片广告回调函数
    /// </summary>
    private void VideoAdBack()
    {
        UI.Instance.showDouble.SetActive(true);
        ShowDouble._instance.add(diamondsNum,Info);
    }

    /// <summary>
    /// 信息判断
    /// </summary>
    private void Info()
    {
        int num = UserData.Instance.adTimeNum;

        num--;

        // The count is clamped at zero, so a spend with no views left still stores 0; reaching
        // zero also stores "hideObj2" as true.
        if(num <= 0)
        {
            adBtn.SetActive(false);
            adBtnNo.SetActive(true);
            num = 0;
            GameData.Instance.SetBool("hideObj2", true);
            UserData.Instance.hideObj2 = true;
        }
        else
        {
            adBtn.SetActive(true);
            adBtnNo.SetActive(false);
        }

        GameData.Instance.SetInt("adTimeNum",num);
        UserData.Instance.adTimeNum = num;

        if (UserData.Instance.adTimeNum >= 0)
        {
            timeNum.text = UserData.Instance.adTimeNum.ToString();
        }
        

    }
}
