/*
 * Connects the game to a native ad and statistics SDK through the Android class SDKControl, which
 * is loaded in Awake. Showing and hiding ads, vibration and button statistics go to static Java
 * methods, and each is skipped when SDKControl is null. ToUnity, AndroidToUnity and showFPS take
 * string results back. For a video, ShowAdUnity pauses the background audio and stores the reward
 * callback; ToUnity runs it once on VideoClose and drops it on VideoError. Update runs a
 * frame-counted timer that clears oneMinute.
 */
using UnityEngine;
using System.Runtime.InteropServices;
using System;

public class ShowAdTool : MonoBehaviour
{
    [Header("版本号")]
    public UnityEngine.UI.Text Version;

    /// <summary>
    /// The reward callback for the current video. Each ShowAdUnity call that passes one replaces
    /// it, and it is cleared after it runs.
    /// </summary>
    System.Action VideoAdBack;

    [Header("是否是一分钟内")]
    public bool oneMinute = false;
    /// <summary>
    /// time0 counts frames, and time1 counts groups of 60 frames.
    /// </summary>
    int time0 = 0;
    int time1 = 0;

    #region   unity调用安卓方法
    public AndroidJavaClass instance_JClass;
    public AndroidJavaObject instance_JObject;
    public static AndroidJavaClass SDKControl;

    #endregion

    [DllImport("__Internal")]
    private static extern void InitAdSdk();


    [DllImport("__Internal")]
    private static extern void ShowAd(int AdType, int AdIndex);

    [DllImport("__Internal")]
    private static extern void ChoseAd(int AdType);

    [DllImport("__Internal")]
    private static extern void vibrations();

    [DllImport("__Internal")]
    private static extern void comment();

    [DllImport("__Internal")]
    private static extern void umStatisticsFkdqq(int id);

    [DllImport("__Internal")]
    private static extern void MoreGameIOS(int id);

    [Header("是否有视频广告")]
    public string haveVideo = "yes";
    [Header("是否有抖音活动yes是有，no是没有")]
    public string haveDouyin = "yes";

    public static ShowAdTool _instance = null;

    /// <summary>
    /// 统计按钮的编号
    /// </summary>
    public enum UMStatisticsDefine
    {
        TOUCH_RANKLIST_BTN = 1,
        CLICK_CHECKPOINT_BTN,
        CLICK_ENDLESS_BTN,
        FIRST_CLICK_ENDLESS_BTN
    }

    /// <summary>
    /// 广告位的编号
    /// </summary>
    public enum UDBlockIndex
    {
        UDBlock_OTHERGAME = 7
    }

    void Awake()
    {
        _instance = this;
        try
        {
            // If the Java class can't be created, SDKControl is set to null, the message is logged
            // and the exception is rethrown.
            SDKControl = new AndroidJavaClass("com.cloud.sdk.controls.SDKControl");
        }
        catch (Exception e)
        {
            SDKControl = null;
            Debug.Log(e.Message);
            throw e;
        }
    }

    void Start()
    {
        InitAdSdkUnity();
        Version.text = Application.version;
        if (UserData.Instance.firstTime == "false")
            ShowAdUnity("Banner", 6);

        HaveDouyin();
        // The argument is not read; the answer comes from the SDK.
        HaveVideo("yes");
    }

    void Update()
    {
        // oneMinute stays true for 60 × 60 = 3600 frames, which is one minute only at 60 frames
        // per second.
        if (oneMinute)
        {
            time0++;
            if (time0 != 0 && time0 % 60 == 0)
            {
                time0 = 0;
                time1++;
                if (time1 % 60 == 0)
                {
                    time0 = 0;
                    time1 = 0;
                    oneMinute = false;
                }
            }
        }
    }

    public void InitAdSdkUnity()
    {
        if (SDKControl != null)
        {
            // Asks the SDK for its login state and only logs the answer.
            string yesOrNo = SDKControl.CallStatic<string>("isLogin");
            Debug.LogError("showFB..." + yesOrNo);
        }
    }

    public void ShowAdUnity(string Type, int AdIndex, System.Action act = null)
    {
        //AdType_Banner, #// 横幅广告条幅来源 AdType_Video, #// 视频 AdType_FullscreenVideo, #// 全屏视频 
        int type = 0;
        // Video and FullscreenVideo pause the background audio, which ToUnity resumes on
        // VideoClose or VideoError.
        switch (Type)
        {
            case "Video":
                AudioManager.Instance.BGAudioPause();
                type = 0;
                break;

            case "Interstitial":
                type = 1;
                break;

            case "Banner":
                type = 2;
                break;

            case "FullscreenVideo":
                AudioManager.Instance.BGAudioPause();
                type = 3;
                break;
        }

        // A call without a callback leaves any earlier callback in place, so a banner call does
        // not drop a pending video reward.
        if (act != null)
        {
            Debug.LogError("添加方法...");
            VideoAdBack = act;
        }

        if (SDKControl != null)
        {
            // showAd receives the type name as given, such as Banner, and the index as text.
            SDKControl.CallStatic("showAd", Type, AdIndex.ToString());
        }
    }

    public void CloseAdUnity(string type)
    {
        //AdType_Video, #// 视频
        //AdType_Interstitial,#// 插屏广告
        //AdType_Banner,#// 横幅广告
        //AdType_FullscreenVideo, #// 全屏视频
        int adtype = 1;
        switch (type)
        {
            case "Video":
                adtype = 0;
                break;

            case "Interstitial":
                adtype = 1;
                break;

            case "Banner":
                adtype = 2;
                break;

            case "FullscreenVideo":
                adtype = 3;
                break;
        }

        if (SDKControl != null)
        {
            SDKControl.CallStatic("hideAd", type);
        }
    }

    public void ToUnity(string str)
    {
        Debug.LogError("IOS返回来的各种结果.." + str);

        if (str == "VideoClose")
        {

            Time.timeScale = 1;
            // The background audio paused for the video is resumed, with or without a callback.
            AudioManager.Instance.BGAudioUnPause();
            if (VideoAdBack != null)
            {
                Debug.LogError("返回来不为空...");
                VideoAdBack();
                // Cleared after running, so a later close cannot run the same reward again.
                VideoAdBack = null;
            }
        }

        if (str == "VideoError")
        {
            AudioManager.Instance.BGAudioUnPause();
            Time.timeScale = 1;
            // A failed video pays nothing, now or on a later video's close.
            VideoAdBack = null;
        }
    }

    /// <summary>
    /// 安卓回调
    /// </summary>
    /// <param name="str"></param>
    public void AndroidToUnity(string str)
    {
        // Any message other than showBanner marks the banner as not shown.
        if (str == "showBanner")
        {
            UserData.Instance.showBanner = true;
        }
        else
        {
            UserData.Instance.showBanner = false;
        }
    }

    /// <summary>
    /// 是否有视频广告（yes有，no没有）
    /// </summary>
    /// <param name="str"></param>
    public void HaveVideo(string str)
    {
        if (SDKControl != null)
        {
            // haveVideo keeps its inspector value when SDKControl is null.
            haveVideo = SDKControl.CallStatic<string>("haveVideo");
        }
    }

    /// <summary>
    /// 调用系统震动方法
    /// </summary>
    public void Vibrate()
    {
        // A stored Shock of 1 turns vibration off, as 1 turns off Music and Sound.
        if (SDKControl != null && GameData.Instance.GetInt("Shock", 0) != 1)
        {
            Debug.LogError("调用震动....");
            SDKControl.CallStatic("vibrations");
        }
    }

    /// <summary>
    /// 按钮点击统计
    /// </summary>
    /// <param name="id"></param>
    /// <param name="_name"></param>
    public void UMStatisticsBtn(int id, string _name)
    {
        if (SDKControl != null)
        {
            SDKControl.CallStatic("umStatisticsFkdqq", id, _name);
        }
    }

    /// <summary>
    /// 是否有抖音活动
    /// </summary>
    public void HaveDouyin()
    {
        if (SDKControl != null)
        {
            // haveDouyin likewise keeps its inspector value when SDKControl is null.
            haveDouyin = SDKControl.CallStatic<string>("haveDouyin");
        }
    }

    /// <summary>
    /// 是否展示fps
    /// </summary>
    /// <param name="str"></param>
    public void showFPS(string str)
    {
        // Only the exact string "1" shows the counter; anything else hides it.
        if (str == "1")
        {
            UI.Instance.objFPS.SetActive(true);
        }else
        {
            UI.Instance.objFPS.SetActive(false);
        }

        Debug.Log("----showFPS---" + str);
    }

    /// <summary>
    /// 点击更多游戏
    /// </summary>
    /// <param name="id"></param>
    public void MoreGame(int id)
    {
    }

    /// <summary>
    /// 安卓返回键
    /// </summary>
    public void AndroidExitGame()
    {
        Debug.Log("安卓返回键..");
        // While StotDlg is open the back key does nothing; otherwise the exit prompt appears.
        if (!UI.Instance.StotDlg.activeInHierarchy)
        {
            UI.Instance.ExitGame.SetActive(true);
        }
    }
}
