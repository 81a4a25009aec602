/*
 * Holds the lists of windows and dialogs, shows them by id, and on Start runs the once-a-day
 * reset. MountWindow keeps one current window: asking for the current id does nothing, and
 * otherwise the old window is hidden before the new one is shown. TimeInFo compares today's date
 * string with the saved one. On the same day it opens sign-in only when NextDay and DayTimeNum
 * differ; on a new day it resets daily ad, task and sign-in data, draws a daily skin, and clears
 * weekly data on Mondays.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class UIMount : MonoBehaviour {

    public static UIMount Instance;

    [SerializeField]
    public List<UIWindow> windows;
    [SerializeField]
    public List<UIDlg> dlgs;

    public int NextDay;

    private UIWindow curWindow;

    List<int> numList = new List<int>();

	private void Awake()
	{
		Instance = this;
	}

    private void Start()
    {
        TimeInFo();
    }

    /// <summary>
    /// If no window has the id, the old window is still hidden and curWindow becomes null, so
    /// nothing is shown.
    /// </summary>
    public void MountWindow(WindowId id, object param = null)
    {
        if (curWindow != null)
        {
            if (curWindow.id == id)
                return;
            curWindow.OnHide();
        }

        curWindow = windows.Find(item => { return item.id == id; });
        if (curWindow != null)
            curWindow.OnShow(param);
    }

    /// <summary>
    /// Dialogs are not tracked, so showing one leaves any other open dialog as it is.
    /// </summary>
    public void MountDlg(DlgId id, object param = null)
    {
        if (dlgs == null)
            return;

        UIDlg dlg = dlgs.Find(item => { return item.id == id; });
        if (dlg != null)
            dlg.OnShow(param);
    }

	void Update () {
		
	}

    private void TimeInFo()
    {
        NextDay = GameData.Instance.GetInt("NextDay", 0);
        string timeStr = string.Empty;

        // Month and day are padded to two digits, so each date gives its own string; for
        // example, 2024-1-11 gives "20240111" and 2024-11-1 gives "20241101".
        int mY = DateTime.Now.Year;
        int mM = DateTime.Now.Month;
        int mD = DateTime.Now.Day;

        timeStr = mY.ToString() + mM.ToString("D2") + mD.ToString("D2");


        //签到的小标记
        int NowDayNum = GameData.Instance.GetInt("DayTimeNum", 0);


        //判断时间，如果数据一样不刷新，如果不一样刷新时间
        if (GameData.Instance.GetTime == timeStr)
        {
            LoginEveryDayConfig mConfig = ConfigList.Instance.LoginEveryDayConfig;

            //记录次数和标记不相同的话弹出签到页面
            if (NextDay != NowDayNum)
            {
                UI.Instance.LoginEveryDayDlg.SetActive(true);
            }
        }
        else//时间刷新
        {
            // Invariant culture keeps the saved time text independent of the device locale.
            string now = DateTime.Now.ToString(System.Globalization.CultureInfo.InvariantCulture);
            GameData.Instance.SetString("adShowTime", now);
            GameData.Instance.SetBool("hideObj2", false);

            GameData.Instance.SetInt("adTimeNum", 3);

            EveryDayNumPlayer();

            GameData.Instance.SaveTime(timeStr);
            UI.Instance.LoginEveryDayDlg.SetActive(true);
            GameData.Instance.Save();
            // Sign-in days cycle from 0 to 6; for example, a mark of 6 gives 7, which wraps to 0.
            NextDay = NowDayNum + 1;
            if (NextDay > 6)
            {
                NextDay = 0;
            }

             GameData.Instance.SetInt("NextDay", NextDay);
            GameData.Instance.SetInt("NowTimeIndx", 1);
            GameData.Instance.SetString("ShowTime", "false");

            //每日的任务
            GameData.Instance.SetInt("pigNumDay", 0);
            // The upper bound of the int Range is excluded, so the daily target is 10 to 39.
            GameData.Instance.SetInt("targetPigNumDay", UnityEngine.Random.Range(10, 40));
            GameData.Instance.SetBool("dayBool", false);

            // Clears dayBool0 through dayBool3.
            for (int i = 0; i < 4; i++)
            {
                string boolStr = "dayBool" + i.ToString();
                GameData.Instance.SetBool(boolStr, false);
            }

            //每周的第一天删除本周的信息
            string weekStr = DateTime.Now.DayOfWeek.ToString();
            if (weekStr == "Monday")
            {
                GameData.Instance.SetInt("pigNumWeek", 0);

                Debug.Log("星期一....");
                GameData.Instance.SetInt("targetPigNumWeek", 1000);
                GameData.Instance.SetBool("weekBool", false);

                // The weekly reward is 2000 to 2999.
                GameData.Instance.SetInt("weekDiamonds", UnityEngine.Random.Range(2000, 3000));
            }



            //刷新
            UserData.Instance.Refresh();
        }


        UserData.Instance.Refresh();
    }

    private void VisitData()
    {
      
    }

    /// <summary>
    /// 每日随机一个皮肤
    /// </summary>
    public void EveryDayNumPlayer()
    {
        numList = new List<int>();

        for (int i = 1; i <= 47; i++)
        {
            string Name = "Player" + i;
            if (GameData.Instance.GetInt(Name, 0) != 1)
            {
                numList.Add(i);
            }
        }

        if (numList.Count != 0)
        {
            int mNum = UnityEngine.Random.Range(0, numList.Count);
            // Stores the drawn skin index. Index 0 is never a candidate.
            GameData.Instance.SetInt("EveryDayNumPlayer",numList[mNum]);

            UserData.Instance.Refresh();
      
        }
    }
}
