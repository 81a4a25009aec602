/*
 * Runs the level-complete panel. On enabling, it sets the back-to-main button from the
 * endless-guide flag, then either shows a no-more-levels notice or plays the reveal animation.
 * When the clip stops, a coroutine that polls each frame fires a callback that picks the buttons
 * to show and grants a ball through AddPlayer. AddPlayer writes the unlock and current-ball keys
 * to GameData, reloads UserData and saves.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//游戏结束弹出的界面
public class SuccessControl : MonoBehaviour
{
    public static SuccessControl _instance;
    [Header("球")]
    public GameObject Player;
    [Header("展示的球的动画")]
    public Animation ShowNewAnim;
    [Header("球的皮肤")]
    public GameObject ShowNewPlayer;
    [Header("返回按钮1")]
    public GameObject backMain;
    [Header("重新开始按钮")]
    public GameObject btnRestart;
    [Header("下一关按钮")]
    public GameObject btnNextPass;
    [Header("返回按钮2")]
    public GameObject backBtn;
    [Header("后面没有关卡了")]
    public GameObject NoCheckpointObj;

    [Header("第一次成功过关后不显示返回主界面按钮")]
    public GameObject backMainBtn;   

    /// <summary>
    /// Both played and polled under this name; if ShowNewAnim has no such clip, IsPlaying is false
    /// at once and the callback runs immediately.
    /// </summary>
    public string animName="ShowNewAnim";

    void Awake()
    {
        _instance = this;
    }
    void OnEnable()
    {
        // guideEndless is a string, so only the exact text "false" hides the button;
        // UserData.Refresh defaults it to "false", so a fresh save hides it too.
        if(UserData.Instance.guideEndless == "false")
        {
            backMainBtn.SetActive(false);
        }
        else
        {
            backMainBtn.SetActive(true);
        }
        // At checkpoint 5 or above the reveal is skipped, so InitInfo never runs from here and no
        // ball is granted.
        if (UserData.Instance.nowCheckpointNum >= 5)
        {
            NoCheckpointObj.SetActive(true);
            ShowNewAnim.gameObject.SetActive(false);
            Debug.LogError("已经不是第一次过第8关了.....");
        }
        else
        {
            NoCheckpointObj.SetActive(false);
            ShowNewAnim.gameObject.SetActive(true);
            Add();
        }
    }
    // Use this for initialization
    void Start()
    {
        
    }
    public void Add(System.Action act = null)
    {
        Player.SetActive(false);
        ShowNewAnim.Play(animName);
        StartCoroutine(AnimListener(animName, () =>
        {
            if (act != null)
            {
                act();
            }
            InitInfo();//游戏结束界面的选择
        }));
    }

    // Update is called once per frame
    void Update()
    {

    }

    //游戏结束界面的选择
    public void InitInfo()
    {
        if (UserData.Instance.fristControl == "false")//第一次结束的时候
        {
            backMain.SetActive(true);
            btnRestart.SetActive(false);
            btnNextPass.SetActive(false);
            AddPlayer(60);
            GameData.Instance.SetString("fristControl", "true");//设置成不是第一次了
            // Re-read here because AddPlayer already ran UserData.Refresh before this key was
            // written, so the field would still say "false".
            UserData.Instance.fristControl = GameData.Instance.GetString("fristControl", "false");
        }
        else
        {
            backMain.SetActive(false);
            btnRestart.SetActive(false);
            btnNextPass.SetActive(true);
            // Checkpoint num 1, 2 or 3 selects ball 61, 62 or 63; any other num keeps 48, e.g. num
            // 4 grants ball 48.
            int ballId = 48;
            switch (UserData.Instance.NowCheckpointOk.num)
            {
                case 1:
                    ballId = 61;
                    break;
                case 2:
                    ballId = 62;
                    break;
                case 3:
                    ballId = 63;
                    break;
            }
            AddPlayer(ballId);
        }
    }

    public void onBtnClose()
    {
        Player.SetActive(false);
        gameObject.SetActive(false);

        //第一次玩游戏
        string firstTime = GameData.Instance.GetString("firstTime",string.Empty);
        // An empty stored value marks the first close: the bottom bar is swapped for the help
        // screen and the key is set so later closes skip this.
        if(firstTime == string.Empty)
        {
            UI.Instance.Bottom.SetActive(false);
            UI.Instance.FirstHelp.SetActive(true);
            GameData.Instance.SetString("firstTime","false");
        }
    }
    /// <summary>
    /// Checks once per frame, and the callback runs on the first frame the clip is no longer
    /// playing; deactivating the panel stops the coroutine, so the callback is then lost.
    /// </summary>
    IEnumerator AnimListener(string animName, System.Action act = null)
    {
        while (true)
        {
            if (ShowNewAnim.IsPlaying(animName))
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

    //返回主界面按钮
    public void BackMain()
    {
        Player.SetActive(false);
        gameObject.SetActive(false);//本界面关闭
        UI.Instance.startNum = 0;
        UI.Instance.ShowBtn("SetUpBtn");
        UI.Instance.ShowDlg(DlgId.MainDlg);
        UI.Instance.BottomRefresh(2);
    }

    //第一关结束时彩蛋上的下一关按钮
    public void BtnNextPassOn()
    {
        // type and the ShowNewInfo flags are set before add() so that add() reads them.
        UserData.Instance.type = "Player";//显示的是新球界面
        UI.Instance.ShowNewInfo.SetActive(true);
        ShowNewInfo._instance.showAgainBtn = true;//第一关彩蛋时重来按钮
        ShowNewInfo._instance.banckMain = true;//返回主界面按钮
        ShowNewInfo._instance.add();
    }
    //重新开始按钮
    public void BtnRestartClick()
    {
        Debug.LogError("重新开始当前关卡..."+UserData.Instance.nowCheckpointNum);
        UI.Instance.DlgList[(int)DlgId.RunIngDlg].SetActive(false);
        UI.Instance.StarPlayGame();
    }
    //下一关按钮
    public void BtnNextPassClick()
    {
        Debug.LogError("下一关...");
        UI.Instance.DlgList[(int)DlgId.RunIngDlg].SetActive(false);
        UI.Instance.StarPlayGame();
    }

    /// <summary>
    /// E.g. id 61 sets key "Player61" to 1, stores it as NowPlayer and NowMaterialID, and passes 62
    /// and "球62" to the statistics call. Refresh runs before Save, so UserData.NowMaterial already
    /// follows the new id when its texture is copied below.
    /// </summary>
    void AddPlayer(int id)
    {
        UserData.Instance.type = "Player";
        //重设当前角色
        #region
        string _NowPlayer = "Player" + id;
        GameData.Instance.SetInt(_NowPlayer, 1);//设置成已解锁
        GameData.Instance.SetString("NowPlayer", _NowPlayer);//所选的要出的球
        GameData.Instance.SetInt("NowMaterialID", id);//所选的要出的球的编号
        UserData.Instance.Refresh();
        GameData.Instance.Save();
        #endregion
        //统计选中的球
        #region
        string _name = "球" + (id + 1);
        ShowAdTool._instance.UMStatisticsBtn(id + 1, _name);
        #endregion
        //刷新新球界面的球的Model
        if (UserData.Instance.type == "Player")
        {
            Player.SetActive(true);
            // If the id is past UserData.PlayerMaterial, Refresh leaves NowMaterial as it was and
            // the previous ball's texture is shown.
            ShowNewPlayer.GetComponent<Renderer>().material.mainTexture = UserData.Instance.NowMaterial.mainTexture;
        }
    }
}
