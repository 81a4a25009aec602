/*
 * Drives one skin entry in the shop list. Info fills it from a role config entry and a material,
 * then picks the config-granted, owned or locked look, and Update keeps the tick in step with the
 * user's current choice every frame. A click equips an owned or config-granted skin, or, when a
 * video is available, previews a locked one and starts a rewarded video for ids 48–59. It then
 * tells ShopDlg which animation to play. Finished videos add to a per-id counter until
 * UnlockPlayer opens the reveal panel, whose callback equips and saves the skin through ShowOk.
 * Ownership is stored in GameData as 1 under the skin's name.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShopPlayerBtn : MonoBehaviour
{
    [Header("角色ID")]
    public int id;
    [Header("角色名字")]
    public string PlayerName = string.Empty;
    [Header("角色价格")]
    public string Price = "0";
    [Header("球")]
    public GameObject Player;
    [Header("立方体")]
    public GameObject Cude;
    [Header("已经解锁的")]
    public GameObject unlocked;
    [Header("没解锁的图片")]
    public GameObject locked;
    [Header("方块是否转")]
    private bool RotateCube = false;
    [Header("球是否转")]
    private bool RotatePlayer = false;
    [Header("选中勾选框")]
    public GameObject SelectOk;
    public GameObject PriceObj;
    [Header("价格文字")]
    public Text PriceText;
    [Header("钻石图片")]
    public GameObject Diamond;
    public Text Have2;

    /// <summary>
    /// Passed to ShopDlg. It is false when the clicked id equals ShopDlg.id2, the id stored by the
    /// previous click, and true otherwise.
    /// </summary>
    private bool animPlay = true;

    [Header("看视频获得钻石参数")]
    public AdHavePlayer adHavePlayer;
    /// <summary>
    /// PlayerName stays empty until Info has run, so a button enabled before setup is skipped.
    /// Later re-enables pick up an ownership flag saved while the button was hidden.
    /// </summary>
    void OnEnable()
    {
        if (this.PlayerName != string.Empty)
        {
            this.ShowInfo();
        }
    }
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (RotateCube)
        {
            Cude.transform.Rotate(Vector3.up * 1);
        }
        // The ball spins when the entry shows as unlocked or is the last clicked entry, so a
        // locked skin being previewed also turns.
        if (unlocked.activeInHierarchy || ShopDlg.Instance.id2 == id)
        {
            Player.transform.Rotate(new Vector3(-1, -1, -1) * 2);
        }

        // Only the entry whose name is the current player shows the tick and unlocked look, and
        // only while randomPlayer is 0. Every other entry hides its tick, so choosing another skin
        // clears this one on the next frame.
        if (UserData.Instance.NowPlayer == PlayerName && UserData.Instance.randomPlayer == 0)
        {
            SelectOk.SetActive(true);
            unlocked.SetActive(true);
            locked.SetActive(false);
            PriceObj.SetActive(false);
            SelectOk.SetActive(true);
        }
        else
        {
            RotatePlayer = false;
            SelectOk.SetActive(false);
        }
    }

    /// <summary>
    /// 按钮点击
    /// </summary>
    public void BtnClick()
    {
        AudioManager.Instance.PlayAudioEffect("Btn");
        RoleConfig _roleConfig = ConfigList.Instance.RoleConfig;
        int nowDiamonds = GameData.Instance.GetInt("DiamondsNum");
        // Owned branch. ShowOk already writes NowPlayer and NowMaterialID, saves, and sets
        // ShopDlg.id2 itself, which matters because the early return skips the id2 write at the
        // end.
        if (GameData.Instance.GetInt(this.PlayerName, 0) == 1)
        {
            this.ShowOk();
            GameData.Instance.SetString("NowPlayer", this.PlayerName);
            GameData.Instance.SetInt("NowMaterialID", this.id);
            UserData.Instance.Refresh();
            ShopDlg.Instance.PlayAnim(true);
            return;
        }
        else
        {
            GameData.Instance.SetInt("randomPlayer", 0);
            // Have is a string in the role config, and "1" means the config grants the skin
            // without a video.
            if (_roleConfig.GetInfo(id).Have != "1")
            {
                // With no video available, a locked click does nothing except record id2 below.
                if (ShowAdTool._instance.haveVideo == "yes")
                {
                    // Only ids 48–59 start a rewarded video. Other locked ids are just previewed
                    // through PlayAnim2.
                    if (id >= 48 && id <= 59)
                    {
                        this.HaveAdNumAdd();
                    }

                    if (id == ShopDlg.Instance.id2)
                    {
                        animPlay = false;
                    }
                    else
                    {
                        animPlay = true;
                    }
                    ShopDlg.Instance.rotateBool = false;
                    ShopDlg.Instance.PlayAnim2(id, animPlay);
                }
            }
            else
            {
                // Config-granted skin: it is equipped by name and material id, but no ownership
                // key is written to GameData here.
                GameData.Instance.SetString("NowPlayer", this.PlayerName);
                GameData.Instance.SetInt("NowMaterialID", this.id);
                UserData.Instance.Refresh();
                if (id == ShopDlg.Instance.id2)
                {
                    animPlay = false;
                }
                else
                {
                    animPlay = true;
                }
                ShopDlg.Instance.PlayAnim(animPlay);
            }

        }
        // This is written last so the comparisons above still see the previously clicked id. A
        // second click on the same entry therefore passes false.
        ShopDlg.Instance.id2 = id;
    }


    /// <summary>
    /// 初始化角色
    /// </summary>
    /// <param name="i"></param>
    /// <param name="mater"></param>
    public void Info(int i, Material mater)
    {

        // id comes from the entry's Index, and BtnClick and the ad code later look the config up
        // by that id rather than by i.
        RoleConfig _roleConfig = ConfigList.Instance.RoleConfig;
        id = _roleConfig.GetInfo(i).Index;
        PlayerName = _roleConfig.GetInfo(i).Name;
        Price = _roleConfig.GetInfo(i).Price;
        PriceText.text = _roleConfig.GetInfo(i).Price;
        Have2.text = _roleConfig.GetInfo(i).Have;
        // Only the texture is copied onto the ball's own renderer material; the passed material is
        // not assigned.
        Player.GetComponent<Renderer>().material.mainTexture = mater.mainTexture;

        // There are three looks: granted by config, owned in GameData, or locked. The first two
        // match, except that the owned branch rewrites its key and refreshes the on-screen diamond
        // count.
        if (_roleConfig.GetInfo(i).Have == "1")
        {
            RotatePlayer = false;
            RotateCube = false;
            Player.SetActive(true);
            Cude.SetActive(false);
            locked.SetActive(false);
            Diamond.SetActive(false);
            unlocked.SetActive(true);
            if (GameData.Instance.GetString("NowPlayer") == PlayerName)
            {
                RotatePlayer = true;
            }
            PriceObj.SetActive(false);
        }
        else
        {
            if (GameData.Instance.GetInt(PlayerName, 0) == 1)
            {
                RotatePlayer = false;
                RotateCube = false;
                Player.SetActive(true);
                Cude.SetActive(false);
                locked.SetActive(false);
                Diamond.SetActive(false);
                unlocked.SetActive(true);
                if (GameData.Instance.GetString("NowPlayer", string.Empty) == PlayerName)
                {
                    RotatePlayer = true;
                }

                GameData.Instance.SetInt(PlayerName, 1);
                PriceObj.SetActive(false);
                if (UI.Instance != null)
                {
                    UI.Instance.DiamondsText.text = GameData.Instance.GetInt("DiamondsNum", 0).ToString();
                }
            }
            else
            {
                // Locked look: the price object stays hidden while the locked image and diamond
                // icon show, and ShowAdHavePlayer decides on the video badge.
                RotatePlayer = false;
                RotateCube = false;
                Cude.SetActive(false);
                locked.SetActive(true);
                Diamond.SetActive(true);
                unlocked.SetActive(false);
                PriceObj.SetActive(false);

                //显示可看视频的球
                ShowAdHavePlayer(id);
            }
        }

        if (UserData.Instance.randomPlayer == 1)
        {
            SelectOk.SetActive(true);
        }
        else
        {
            SelectOk.SetActive(true);
        }
    }

    /// <summary>
    /// 显示角色
    /// </summary>
    public void ShowInfo()
    {
        // This only upgrades an entry to the owned look; it never switches one back to locked.
        if (GameData.Instance.GetInt(PlayerName, 0) == 1)
        {
            RotatePlayer = false;
            RotateCube = false;
            Player.SetActive(true);
            Cude.SetActive(false);
            locked.SetActive(false);
            Diamond.SetActive(false);
            unlocked.SetActive(true);
            if (GameData.Instance.GetString("NowPlayer") == PlayerName)
            {
                RotatePlayer = true;
            }
            PriceObj.SetActive(false);
        }
    }

    /// <summary>
    /// 展示解锁的球
    /// </summary>
    public void ShowOk()
    {
        // Equips and persists the skin, writing the current choice and ownership flag and saving
        // GameData. The reveal panel and ShopDlg preview ball then copy UserData.NowMaterial's
        // texture after Refresh has run.
        RotatePlayer = true;
        RotateCube = false;
        Player.SetActive(true);
        Cude.SetActive(false);
        locked.SetActive(false);
        unlocked.SetActive(true);
        PriceObj.SetActive(false);
        GameData.Instance.SetString("NowPlayer", this.PlayerName);
        GameData.Instance.SetInt("NowMaterialID", this.id);
        UserData.Instance.Refresh();
        ShopDlg.Instance.PlayAnim(true);
        GameData.Instance.SetInt(PlayerName, 1);
        GameData.Instance.Save();
        ShopDlg.Instance.ChangeColour();
        if (UI.Instance != null)
        {
            UI.Instance.DiamondsText.text = GameData.Instance.GetInt("DiamondsNum", 0).ToString();
        }

        if (ShowNewInfo._instance != null)
        {
            ShowNewInfo._instance.ShowNewPlayer.GetComponent<Renderer>().material.mainTexture = UserData.Instance.NowMaterial.mainTexture;
        }
        // The statistics call gets a 1-based number, e.g. id 0 reports 1 with the label "球1".
        var s1 = "球" + (id + 1).ToString();
        ShowAdTool._instance.UMStatisticsBtn(id + 1, s1);
        ShopDlg.Instance.ShowPlayer.GetComponent<Renderer>().material.mainTexture = UserData.Instance.NowMaterial.mainTexture;
        if (id == ShopDlg.Instance.id2)
        {
            animPlay = false;
        }
        else
        {
            animPlay = true;
        }
        ShopDlg.Instance.PlayAnim(animPlay);
        ShopDlg.Instance.id2 = this.id;
    }
    //随机一个角色
    public void RandomPlayer()
    {
        // Scans the keys of every skin without zero padding, as they are stored, and equips the
        // pick by material id and name.
        List<int> list1 = new List<int>();
        int num = UserData.Instance.PlayerMaterial.Count;
        for (int i = 0; i < num; i++)
        {
            string key = "Player" + i;
            if (GameData.Instance.GetInt(key, 0) == 1)
            {
                list1.Add(i);
            }
        }

        // When no owned key is found, nothing is equipped, but ShopDlg still plays its animation.
        if (list1.Count != 0)
        {
            // Integer Random.Range excludes the upper bound, e.g. three owned skins give index 0,
            // 1 or 2.
            int index = UnityEngine.Random.Range(0, list1.Count);
            GameData.Instance.SetInt("NowMaterialID", list1[index]);
            GameData.Instance.SetString("NowPlayer", "Player" + list1[index]);

            UserData.Instance.Refresh();
            GameData.Instance.Save();
        }
        ShopDlg.Instance.PlayAnim(true);
    }

    /// <summary>
    /// Called from Info for locked entries. Ids up to 47 hide the badge. Above 47, the badge shows
    /// only with a video available and an id of 48–59. The labels show videos watched against
    /// videos needed: 1 for 48–51, 2 for 52–55 and 3 otherwise, matching mVideoAdBack's thresholds.
    /// </summary>
    public void ShowAdHavePlayer(int _id)
    {
        if (_id > 47)
        {
            if (ShowAdTool._instance.haveVideo == "yes" && id >= 48 && id <= 59)
            {
                adHavePlayer.AdPlayer.SetActive(true);
            }
            else
            {
                adHavePlayer.AdPlayer.SetActive(false);
            }

            // For example, HaveAdNum53 counts finished videos for skin 53.
            var key = "HaveAdNum" + id.ToString();
            int haveNum = GameData.Instance.GetInt(key, 0);
            int thisNum = 1;

            if (id >= 48 && id <= 51)
            {
                thisNum = 1;
            }
            else if (id >= 52 && id <= 55)
            {
                thisNum = 2;
            }
            else
            {
                thisNum = 3;
            }
            adHavePlayer.AllAdNum.text = thisNum.ToString();
            adHavePlayer.HaveAdNum.text = haveNum.ToString();
        }
        else
        {
            adHavePlayer.AdPlayer.SetActive(false);
        }
    }



    public void HaveAdNumAdd()
    {
        // mVideoAdBack is the completion callback, so progress advances only when ShowAdTool
        // invokes it.
        ShowAdTool._instance.ShowAdUnity("Video", 4, this.mVideoAdBack);
    }

    private void mVideoAdBack()
    {
        // Applies one finished video. Ids 48–51 unlock at once without touching the counter, 52–55
        // unlock at 2, and others unlock at 3. Example: id 57 with a count of 1 is saved as 2 and
        // the label shows 2; the next video makes it 3 and unlocks.
        var key = "HaveAdNum" + id.ToString();

        int haveNum = GameData.Instance.GetInt(key, 0);
        if (id >= 48 && id <= 51)
        {
            UnlockPlayer();
        }
        else if (id >= 52 && id <= 55)
        {
            haveNum += 1;
            GameData.Instance.SetInt(key, haveNum);
            if (haveNum >= 2)
            {
                UnlockPlayer();
            }
            else
            {
                adHavePlayer.HaveAdNum.text = haveNum.ToString();
            }
        }
        else
        {
            haveNum += 1;
            GameData.Instance.SetInt(key, haveNum);
            if (haveNum >= 3)
            {
                UnlockPlayer();
            }
            else
            {
                adHavePlayer.HaveAdNum.text = haveNum.ToString();
            }
        }
    }



    private void UnlockPlayer()
    {
        // The panel is activated before add because its static instance is set in Awake and add
        // starts a coroutine on it. Setting type to "Player" makes the panel show a ball.
        RoleConfig _roleConfig = ConfigList.Instance.RoleConfig;
        _roleConfig.SetInfo(id);
        UserData.Instance.type = "Player";
        UI.Instance.ShowNewInfo.SetActive(true);
        ShowNewInfo._instance.add(AddPlayerBack);
    }

    void AddPlayerBack()
    {
        // Runs once the reveal animation ends: equips and saves the skin, then refreshes the shop
        // list.
        this.ShowOk();
        ShopDlg.Instance.Refresh();
        
    }
}
