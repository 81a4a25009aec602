/*
 * Runs a countdown in seconds for the ad diamond buttons on the main and result screens, and shows
 * it on three labels. It runs only while ShowAdTool reports haveVideo as "yes". Start first
 * shortens timeReward by the real time elapsed since the stored "adShowTime", then draws it.
 * Update ticks it down once per real second and redraws it. When it reaches zero, the "hideObj2"
 * flag is saved as true and copied into UserData, and from then on Update keeps both buttons
 * hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Globalization;

public class CountDownAdTime : MonoBehaviour {
    [Header("主界面看广告的钻石按钮")]
    public GameObject box;
    [Header("结算界面看广告的钻石按钮")]
    public GameObject resultBox;
    [Header("主界面倒计时")]
    public Text countDownTimeMain; //倒计时的文字
    [Header("看广告得钻石界面的倒计时")]
    public Text countDownTimeMain2; //看广告页面的倒计时
    [Header("结算界面的倒计时")]
    public Text countDownTimeMain3; //结算界面的倒计时
    private int hour; //小时
    private int minute; //分钟
    private int second; //秒
    [Header("时间")]
    public int timeReward; //倒计时的时间 单位是秒
    /// <summary>
    /// Fraction of a second gathered between ticks; the remainder is kept, so no time is lost
    /// across frames.
    /// </summary>
    private float time1;
    private bool persistTimeout = true;
    private int time2;
    private void OnEnable() {
        persistTimeout = true;
    }
    void Start() {
        if (ShowAdTool._instance.haveVideo == "yes") {

            // TimeInterval must run before RefreshCountDown so that the first value drawn already
            // has the elapsed time taken off.
            TimeInterval();
            RefreshCountDown();
        }else {
            box.SetActive(false);
            resultBox.SetActive(false);
        }
    }

    void Update() {
        if (ShowAdTool._instance.haveVideo == "yes") {
            // While hideObj2 is set, both buttons stay hidden and the countdown does not advance.
            if (UserData.Instance.hideObj2) {
                resultBox.SetActive(false);
                box.SetActive(false);
            } else {
                resultBox.SetActive(true);
                box.SetActive(true);
                if (timeReward > 0) { //如果时间为0 则倒计时结束
                    // Counts real seconds, so the countdown matches the clock at any frame rate.
                    time1 += Time.unscaledDeltaTime;
                    if (time1 >= 1) {
                        time1 -= 1;
                        timeReward--;//持续更新
                        RefreshCountDown();
                    }
                }
            }
            // persistTimeout makes the timeout persist once per enable; OnEnable re-arms it.
            if (timeReward == 0 && persistTimeout) {
                Debug.Log("时间到...");
                persistTimeout = false;
                GameData.Instance.SetBool("hideObj2", true);
                UserData.Instance.hideObj2 = true;
            }
        }else {
            box.SetActive(false);
            resultBox.SetActive(false);
        }
    }

    /// <summary>
    /// 刷新倒计时
    /// </summary>
    public void RefreshCountDown() {
        // Example: timeReward 3725 gives hour 1, minute 2, second 5.
        hour = timeReward / 3600; //小时
        minute = (timeReward - hour * 3600) / 60; //分钟
        second = timeReward - hour * 3600 - minute * 60;
        // Each label shows minute and second as two digits each, so 3725 seconds displays as
        // 02:05.
        countDownTimeMain.text = String.Format("{1:D2}:{2:D2}", hour, minute, second);
        countDownTimeMain2.text = String.Format("{1:D2}:{2:D2}", hour, minute, second);
        countDownTimeMain3.text = String.Format("{1:D2}:{2:D2}", hour, minute, second);
    }

    /// <summary>
    /// 时间间隔
    /// </summary>
    private void TimeInterval() {
        // Skipped once hideObj2 is already true, which leaves timeReward as it was set.
        if (!UserData.Instance.hideObj2) {
            string lastTime = GameData.Instance.GetString("adShowTime", string.Empty);
            if (!string.IsNullOrEmpty(lastTime)) {
                DateTime oldTime = Convert.ToDateTime(lastTime, CultureInfo.InvariantCulture);
                DateTime newTime = DateTime.Now;
                TimeSpan oldTS = new TimeSpan(oldTime.Ticks);
                TimeSpan newTS = new TimeSpan(newTime.Ticks);
                // Duration makes the gap positive whichever time is later, so a clock moved
                // backwards still counts as elapsed time.
                TimeSpan te = oldTS.Subtract(newTS).Duration();
                // Sums days, hours, minutes and seconds into whole seconds and drops milliseconds;
                // for example, 1 minute 30 seconds gives 90.
                int spaceTime = 0;
                if (te.Days != 0) {
                    spaceTime += te.Days * 3600 * 24;
                }
                if (te.Hours != 0) {
                    spaceTime += te.Hours * 3600;
                }
                if (te.Minutes != 0) {
                    spaceTime += te.Minutes * 60;
                }
                if (te.Seconds != 0) {
                    spaceTime += te.Seconds;
                }
                // A gap under one second stores nothing, so hideObj2 keeps its saved value.
                if (spaceTime != 0) {
                    // Example: timeReward 600 with a gap of 90 leaves 510 and saves hideObj2 as
                    // false; a gap of 600 or more saves it as true.
                    int time = timeReward - spaceTime;
                    if (time > 0) {
                        timeReward = time;
                        GameData.Instance.SetBool("hideObj2", false);
                    } else {
                        GameData.Instance.SetBool("hideObj2", true);
                    }
                }
            }
            // Loads the saved flag, which defaults to false when nothing was stored.
            UserData.Instance.hideObj2 = GameData.Instance.GetBool("hideObj2", false);
        }
    }
}
