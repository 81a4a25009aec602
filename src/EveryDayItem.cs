/*
 * Shows one day of the daily login reward list and claims it. InitInfo reads the day's entry from
 * LoginEveryDayConfig. It then picks a locked, claimable or claimed look from three things: the
 * config's Have flag, the saved "DayTimeNum" progress and the saved per-day "dayNmae" flag.
 * BtnClick advances the progress, marks the day claimed and grants either a ball or diamonds. It
 * also records the reward in UserData and ShowNewInfo, then closes the login dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class EveryDayItem : MonoBehaviour {
    [Header("第几天")]
    public Text DayNum;
    [Header("奖励的数量")]
    public Text Diamonds;
    /// <summary>
    /// Reward amount from the config; for a Player entry it is only checked for being non-zero.
    /// </summary>
    public int DiamondsNum;
    [Header("上锁")]
    public GameObject Lock;
    [Header("已经领取了的背景")]
    public GameObject Have_False;
    [Header("可以领取但是尚未领取了背景")]
    public GameObject Have_True;
    /// <summary>
    /// Day index from the config entry, used for the label, the saved claim key and the config
    /// update in BtnClick.
    /// </summary>
    public int DayNumText;
    public GameObject Liang;
    public GameObject An;
    public GameObject DiamondImage;
    public GameObject PlayerImage;
    Color StartColor;
    private string dayKey;
    /// <summary>
    /// Set when progress wraps past the seventh day, so that BtnClick clears the claim flags at its
    /// end.
    /// </summary>
    private bool recovery;
    private void OnEnable() {
        // Captures the label color on each enable so BtnClick can restore it after InitInfo has
        // highlighted the claimable day.
        StartColor = Diamonds.color;
        recovery = false;
    }

    // Use this for initialization 
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }
    public void BtnClick() {
        AudioManager.Instance.PlayAudioEffect("Btn");
        LoginEveryDayConfig loginEveryDayConfig = ConfigList.Instance.LoginEveryDayConfig;
        int index = GameData.Instance.GetInt("DayTimeNum", 0);
        index = index + 1;
        // Example: a saved progress of 6 becomes 7, which wraps to 0 and starts the cycle again.
        if (index > 6) {
            index = 0;
            recovery = true;
        }
        GameData.Instance.SetInt("DayTimeNum", index);
        Have_False.SetActive(true);
        Have_True.SetActive(false);
        // Marks this day as claimed, so InitInfo shows it as taken on the next refresh.
        GameData.Instance.SetInt(dayKey, 1);
        if(loginEveryDayConfig.GetInfo(DayNumText).Type == "Player") {
            RoleConfig roleConfig = ConfigList.Instance.RoleConfig;
            // A Player entry with a zero amount grants nothing, but the day is still marked as
            // claimed.
            if (DiamondsNum != 0) {
                int playerId = UserData.Instance.EveryDayNumPlayer;
                roleConfig.SetInfo(UserData.Instance.EveryDayNumPlayer);
                Liang.SetActive(false);
                An.SetActive(true);
                UserData.Instance.type = "Player";
                // The granted ball becomes the current one: its id, its "PlayerN" name and its
                // owned flag are all saved before UserData.Refresh runs.
                GameData.Instance.SetInt("NowMaterialID", playerId);
                string PlayerName = "Player" + playerId;
                GameData.Instance.SetString("NowPlayer", PlayerName);
                GameData.Instance.SetInt(PlayerName, 1);
                UserData.Instance.Refresh();
                string c = "球" + (playerId + 1).ToString();
                // The statistic uses the one-based id, so player 0 is reported as 1.
                ShowAdTool._instance.UMStatisticsBtn((playerId + 1), c);//添加统计
            }
        }else {
            UserData.Instance.type = "Diamonds";
            int diamondsNum = GameData.Instance.GetInt("DiamondsNum", 0);
            // Example: 120 saved diamonds plus a reward of 30 saves and shows 150.
            diamondsNum = diamondsNum + DiamondsNum;
            GameData.Instance.SetInt("DiamondsNum", diamondsNum);
            UI.Instance.DiamondsText.text = diamondsNum.ToString();
        }
        DayNum.color = new Color(255, 255, 255, 255);
        Diamonds.color = StartColor;
        loginEveryDayConfig.SetInfo(DayNumText);
        //代表几钻
        UserData.Instance.num = DiamondsNum;
        UI.Instance.ShowNewInfo.SetActive(true);
        ShowNewInfo._instance.add();
        LoginEveryDayDlg._Instance.gameObject.SetActive(false);
        // The reset runs after this day's flag was set, so on a wrap the flag just written is
        // cleared as well; keys 0 through 8 are zeroed.
        if (recovery) { //班师回朝
            for (int i = 0; i < 9; i++) {
                GameData.Instance.SetInt("dayNmae" + i.ToString(), 0);
            }
        }
    }
    public void InitInfo(int id) {
        int index = GameData.Instance.GetInt("DayTimeNum", 0);
        LoginEveryDayConfig loginEveryDayConfig = ConfigList.Instance.LoginEveryDayConfig;
        // The config's Index, not the passed id, sets the label and the key; the label is Index
        // plus one, so Index 0 reads as day 1.
        DayNumText = loginEveryDayConfig.GetInfo(id).Index;
        DayNum.text = "第" + (DayNumText + 1).ToString() + "天";
        dayKey = "dayNmae" + DayNumText.ToString();
        DiamondsNum = loginEveryDayConfig.GetInfo(id).Number;
        if (loginEveryDayConfig.GetInfo(id).Type == "Player") {
            Diamonds.text = "常规";
            DiamondImage.SetActive(false);
            PlayerImage.SetActive(true);
        }else {
            DiamondImage.SetActive(true);
            PlayerImage.SetActive(false);
            Diamonds.text = loginEveryDayConfig.GetInfo(id).Number.ToString();
        }
        // Have entries are never locked; other entries are locked unless they are the current day.
        if (loginEveryDayConfig.GetInfo(id).Have) {
            Lock.SetActive(false);
            // Progress is compared with the passed id, so the entry whose id equals the saved
            // "DayTimeNum" is the one shown as claimable.
            if(index == id) {
                Have_False.SetActive(false);
                Have_True.SetActive(true);
                Liang.SetActive(true);
                An.SetActive(false);
                DayNum.color = new Color(0, 0, 0, 255);
                Diamonds.color = new Color(255, 255, 255, 255);
            }else {
                Have_False.SetActive(true);
                Have_True.SetActive(false);
                Liang.SetActive(false);
                An.SetActive(true);
            }
        }else {
            if (index == id) {
                Lock.SetActive(false);
                Have_False.SetActive(false);
                Have_True.SetActive(true);
                Liang.SetActive(true);
                An.SetActive(false);
                DayNum.color = new Color(0, 0, 0, 255);
                Diamonds.color = new Color(255, 255, 255, 255);
            } else { 
                Lock.SetActive(true);
                Have_False.SetActive(false);
                Have_True.SetActive(false);
                Liang.SetActive(false);
                An.SetActive(true);
            }
        }
        // A saved claim flag overrides the states above and shows the day as claimed and unlocked.
        if(GameData.Instance.GetInt(dayKey, 0) == 1) {
            Have_False.SetActive(true);
            Have_True.SetActive(false);
            Liang.SetActive(false);
            An.SetActive(true);
            Lock.SetActive(false);
        }
    }
}
