/*
 * Lets the player claim a free diamond reward, then locks the button behind a countdown before the
 * next claim. State persists through GameData under "ShowTime", "NowTimeIndx" and "ReceiveTime".
 * BtnClick grants the reward, advances the index and starts the countdown. OnEnable reloads that
 * state and takes off the real time elapsed since the last claim. Update ticks the countdown and
 * unlocks the button at zero.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Globalization;

/// <summary>
/// 倒计时界面
/// 就是领取时间免费奖励界面
/// </summary>
public class CountDown : MonoBehaviour
{
    [Header("当前的按钮")]
    public Button CountDownBtn;

    [Header("时间")]
    public int timeReward;//8小时后 时间给出。  睡眠换不同

    [Header("奖励的数量")]
    public int Number;//领取时间奖励此时奖励几个钻石。

    [Header("上次领取免费奖品的时间")]
    public string ReceiveTime = string.Empty;

    [Header("当前的领取次数")]
    public int NowTimeIndx = 1;

    [Header("是否显示倒计时")]
    public string ShowTime = "false";

    [Header("可以领取")]
    public GameObject Unlocked;

    [Header("不可以领取")]
    public GameObject Lock;

    [Header("倒计时")]
    public Text CountDownText;

    //时分秒
    private int hour;
    private int minute;
    private int second;

    //统计时间
    private float time1;
    private int time2;

    [Header("翻倍界面")]
    public GameObject showDouble;

    [Header("时间奖励表")]
    public TimeRewardConfig TimeRewardConfig;


    private void OnEnable()
    {
        ShowTime = GameData.Instance.GetString("ShowTime", string.Empty);
        NowTimeIndx = GameData.Instance.GetInt("NowTimeIndx", 1);

        // Only after a claim is there a stored ReceiveTime to measure against; the elapsed gap is
        // taken off the full time for this index, read from the serialized TimeRewardConfig field.
        if (NowTimeIndx > 1)
        {
            timeReward = TimeRewardConfig.GetInfo(NowTimeIndx).Time;
            Number = TimeRewardConfig.GetInfo(NowTimeIndx).Number;
            TimeInterval();
        }


        if (NowTimeIndx == 1)
        {
            ShowTime = "false";
        }


        if (NowTimeIndx > 1 && ShowTime == "true")
        {
            RefreshCountDown();
        }

    }

    private void Update()
    {
        //一开始的时候
        if (ShowTime == "true")
        {
            Unlocked.SetActive(false);
            Lock.SetActive(true);
            CountDownBtn.enabled = false;

            // Every real second takes one second off timeReward, whatever the frame rate.
            if (timeReward > 0)
            {
                time1 += Time.unscaledDeltaTime;
                if (time1 >= 1)
                {
                    // Subtracting rather than zeroing keeps the leftover fraction: frames of 0.6 s
                    // give 0.6, then 1.2, which ticks once and leaves 0.2.
                    time1 -= 1;

                    timeReward--;
                    RefreshCountDown();

                }
            }

            // When the countdown ends, "false" is stored and read back so memory and storage
            // agree, and timeReward is reloaded with the full time for the current index.
            if (timeReward == 0)
            {
                GameData.Instance.SetString("ShowTime", "false");
                ShowTime = GameData.Instance.GetString("ShowTime", string.Empty);

                CountDownBtn.enabled = true;

                TimeRewardConfig _config = ConfigList.Instance.TimeRewardConfig;

                timeReward = _config.GetInfo(NowTimeIndx).Time;
                Number = _config.GetInfo(NowTimeIndx).Number;

                UserData.Instance.Refresh();
            }

        }
        else
        {
            CountDownBtn.enabled = true;
            Unlocked.SetActive(true);
            Lock.SetActive(false);
        }
    }

    /// <summary>
    /// 按钮点击
    /// </summary>
    public void BtnClick()
    {
        ShowAdTool._instance.UMStatisticsBtn(82, "点击红包按钮");

        AudioManager.Instance.PlayAudioEffect("Btn");
        UserData.Instance.type = "Diamonds";

        TimeRewardConfig _config = ConfigList.Instance.TimeRewardConfig;
        // The reward granted is the one for the index before it advances; after the increment,
        // timeReward and Number are loaded for the next index to drive the new countdown.
        Number = _config.GetInfo(NowTimeIndx).Number;


        //第一次给多少个
        //下一次给多少个

        NowTimeIndx++;

        // Index 7 is the last one, so every claim after reaching it reuses the index-7 time and
        // reward.
        if (NowTimeIndx > 7)
        {
            NowTimeIndx = 7;
        }


        GameData.Instance.SetInt("NowTimeIndx", NowTimeIndx);
        GameData.Instance.SetString("ShowTime", "true");
        ShowTime = GameData.Instance.GetString("ShowTime", string.Empty);

        showDouble.SetActive(true);
        ShowDouble._instance.add(Number, null);

        timeReward = _config.GetInfo(NowTimeIndx).Time;
        Number = _config.GetInfo(NowTimeIndx).Number;


        UserData.Instance.Refresh();

        //记录点击按钮的时间
        ReceiveTime = DateTime.Now.ToString(CultureInfo.InvariantCulture);
        // TimeInterval measures from this value and parses it back in the same invariant format,
        // whatever the device's language or region.
        GameData.Instance.SetString("ReceiveTime", ReceiveTime);

    }

    /// <summary>
    /// 刷新倒计时
    /// </summary>
    public void RefreshCountDown()
    {
        //时分秒
        hour = timeReward / 3600;
        // Example: 3725 seconds gives hour 1, minute (3725 - 3600) / 60 = 2 and second 5, shown as
        // "01:02:05".
        minute = (timeReward - hour * 3600) / 60;
        second = timeReward - hour * 3600 - minute * 60;

        //再把时分秒赋值给Text显示出来
        CountDownText.text = string.Format("{0:D2}:{1:D2}:{2:D2}", hour, minute, second);

    }


    /// <summary>
    /// 时间间隔
    /// </summary>
    private void TimeInterval()
    {
        string date = GameData.Instance.GetString("ReceiveTime", string.Empty);

        if (date != null)
        {

            //上次点击
            DateTime oldTime = Convert.ToDateTime(date, CultureInfo.InvariantCulture);

            //现在点击
            DateTime newTime = DateTime.Now;

            TimeSpan ts1 = new TimeSpan(oldTime.Ticks);
            TimeSpan ts2 = new TimeSpan(newTime.Ticks);
            // Duration makes the gap positive whichever time is later, so a clock set backwards
            // also counts as elapsed time.
            TimeSpan te = ts1.Subtract(ts2).Duration();

            // Summing days, hours, minutes and seconds gives the whole seconds of the gap, with
            // the fraction dropped: 1 day 2 h 3 min 4 s gives 86400 + 7200 + 180 + 4 = 93784.
            int spaceTime = 0;

            if (te.Days != 0)
            {
                spaceTime += te.Days * 60 * 60 * 24;//得到秒数
            }
            if (te.Hours != 0)
            {
                spaceTime += te.Hours * 60 * 60;
            }
            if (te.Minutes != 0)
            {
                spaceTime += te.Minutes * 60;
            }
            if (te.Seconds != 0)
            {
                spaceTime += te.Seconds;
            }

            //相隔的秒数
            if (spaceTime != 0)
            {
                // A zero gap leaves timeReward and the stored flag unchanged; otherwise the flag
                // records whether any time remains.
                int time = timeReward - spaceTime;
                if (time > 0)
                {
                    timeReward = time;
                    GameData.Instance.SetString("ShowTime", "true");
                }
                else
                {
                    GameData.Instance.SetString("ShowTime", "false");
                }

            }

            ShowTime = GameData.Instance.GetString("ShowTime", string.Empty);
        }

    }


}
