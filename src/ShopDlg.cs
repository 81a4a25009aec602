/*
 * Runs the skin shop screen. It builds one button per configured role, spread across page
 * containers, shows the chosen ball spinning, and sells a random locked skin from the current page
 * for diamonds. OnEnable builds the buttons once, plays the ball's entry animation, refreshes the
 * owned counts and sets background colours. Every frame, Update works out which titles and buy
 * buttons to show from pageIndex and whether an ad video is available, and it locks input while
 * RotaryTable.operation is set. A purchase runs from onBtnLisenter into RandomPlayer, which
 * charges diamonds and passes the drawn index to RotaryTable.Move_Marquee; ownership is read from
 * GameData keys "Player" plus the index.
 */
using System.
    Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShopDlg : UIDlg
{

    /// <summary>
    /// Assigned in Awake; the most recently woken shop replaces any earlier one.
    /// </summary>
    public static ShopDlg Instance;

    [Header("生成的预制")]
    public GameObject ObjItem;

    [Header("生成的预制挂在的父类")]
    public List<Transform> LeveList;

    [Header("展示的球")]
    public GameObject ShowPlayer;

    [Header("拖尾")]
    public GameObject Tail;

    [Header("普通球拥有的数量")]
    public Text OrdinaryHave;

    [Header("高级球拥有的数量")]
    public Text SeniorHave;

    /// <summary>
    /// Selects both the LeveList container and the skin index range that RandomPlayer draws from;
    /// page 0 holds indices 48–59, and page 6 is the page with the checkpoint description.
    /// </summary>
    [Header("当前的页数")]
    public int pageIndex;

    [Header("不同类型的球显示不同的购买按钮")]
    public List<GameObject> PayBtn;

    [Header("类型的标题")]
    public List<GameObject> Type;

    public RotaryTable RotaryTable;

    [Header("购买按钮1")]
    public Button payBtn1;

    [Header("购买按钮2")]
    public Button payBtn2;

    [Header("返回按钮")]
    public Button backBtn;

    [Header("Scroll View")]
    public ScrollRect scrollRect;

    [Header("视频按钮")]
    public Button AdBtn;

    [Header("背景的材质球")]
    public List<Material> bg;

    [Header("颜色值1")]
    public List<Color> ColorNum;

    public List<Sprite> bgSprite;

    public Image BG;

    public GameObject RegularBg;

    [Header("关卡奖励的球")]
    public GameObject checkpointDes;

    /// <summary>
    /// Turned on once the entry animation ends; Update spins ShowPlayer only while this is true.
    /// </summary>
    [Header("是否旋转")]
    public bool rotateBool;

    public int id2;

    [Header("球的动画")]
    public Animation showPlayerAnim;

    /// <summary>
    /// v1 and v2 hold the same value, so PayBtn[0] ends up at (15, 8, 0) whether or not a video is
    /// available.
    /// </summary>
    private Vector3 v1 = new Vector3(15, 8, 0);

    private Vector3 v2 = new Vector3(15, 8, 0);

    private void Awake()
    {
        Instance = this;
    }

    private void OnEnable()
    {
        UI.Instance.startNum = 0;
        // Buttons are built on the first enable only; later enables find page 0 already filled and
        // skip CreateItem.
        if (LeveList[0].transform.childCount == 0)
        {
            CreateItem();
        }

        PlayAnim();
        Refresh();
        this.ChangeColour();
        Color mucolor = new Color(255, 255, 255, 255);
        UserData.Instance._SkyColor.DiamondsText.color = mucolor;
        ShowAdTool._instance.UMStatisticsBtn(77, "进入商店皮肤界面");
    }

    private void OnDisable()
    {
        UserData.Instance.firstPag = false;
    }

    private void Update()
    {
        if (rotateBool)
        {
            // Turns by 3 degrees on each axis every frame, so the spin speed follows the frame
            // rate.
            ShowPlayer.transform.Rotate(new Vector3(-1,-1,-1) * 3);
        }
        // The tail follows the ball's x and y.
        Tail.transform.localPosition = new Vector3(ShowPlayer.transform.localPosition.x, ShowPlayer.transform.localPosition.y, 0);

        // Page 0 shows Type[1] and hides PayBtn[0] and the ad button; the second buy button
        // appears only when no video is available, and RegularBg replaces it when one is.
        if (pageIndex == 0)
        {
            Type[0].SetActive(false);
            Type[1].SetActive(true);
            PayBtn[0].SetActive(false);
            AdBtn.gameObject.SetActive(false);
            checkpointDes.SetActive(false);
            if (ShowAdTool._instance.haveVideo == "yes")
            {
                PayBtn[1].SetActive(false);
                RegularBg.SetActive(true);
                payBtn2.gameObject.SetActive(false);
            }
            else
            {
                PayBtn[1].SetActive(true);
                RegularBg.SetActive(false);
                payBtn2.gameObject.SetActive(true);
            }
        }
        else
        {
            RegularBg.SetActive(false);
            // Page 6 hides both buy buttons and the ad button and shows the checkpoint description
            // in their place.
            if (pageIndex == 6)
            {
                Type[0].SetActive(true);
                Type[1].SetActive(false);
                PayBtn[0].SetActive(false);
                PayBtn[1].SetActive(false);
                checkpointDes.SetActive(true);
                AdBtn.gameObject.SetActive(false);
            }
            else
            {
                Type[0].SetActive(true);
                Type[1].SetActive(false);
                PayBtn[0].SetActive(true);
                PayBtn[1].SetActive(false);
                checkpointDes.SetActive(false);
                // On the other pages the ad button appears only when haveVideo is exactly "yes".
                if (ShowAdTool._instance.haveVideo == "yes")
                {
                    PayBtn[0].transform.localPosition = v2;
                    AdBtn.gameObject.SetActive(true);
                }
                else
                {
                    PayBtn[0].transform.localPosition = v1;
                    AdBtn.gameObject.SetActive(false);
                }
            }
        }
        // While the rotary table is spinning, the buttons and the scroll view are disabled so the
        // page and the balance cannot change mid-draw.
        if (RotaryTable.operation)
        {
            payBtn1.enabled = false;

            payBtn2.enabled = false;

            backBtn.enabled = false;

            scrollRect.enabled = false;

            AdBtn.enabled = false;
        }
        else
        {
            payBtn1.enabled = true;

            payBtn2.enabled = true;

            backBtn.enabled = true;

            scrollRect.enabled = true;

            AdBtn.enabled = true;
        }
    }

    /// <summary>
    /// Assigns each role index to a page container: for example, i = 5 goes to LeveList[1], i = 50
    /// to LeveList[0], i = 70 to LeveList[5], and i = 62 falls through to LeveList[6].
    /// UserData.Instance.PlayerMaterial must have an entry for every role index.
    /// </summary>
    private void CreateItem()
    {
        RoleConfig mConfig = ConfigList.Instance.RoleConfig;
        for (int i = 0; i < mConfig._RoleConfigInfo.Count; i++)
        {
            GameObject cloneObj = Instantiate(ObjItem);
            cloneObj.SetActive(true);
            cloneObj.name = mConfig.GetInfo(i).Name;
            if (i < 12)
            {
                cloneObj.transform.parent = LeveList[1];
            }
            else if (i >= 12 && i < 24)
            {
                cloneObj.transform.parent = LeveList[2];
            }
            else if (i >= 24 && i < 36)
            {
                cloneObj.transform.parent = LeveList[3];
            }
            else if (i >= 36 && i < 48)
            {
                cloneObj.transform.parent = LeveList[4];
            }
            else if (i >= 48 && i < 60)
            {
                cloneObj.transform.parent = LeveList[0];
            }
            else if (i >= 64 && i < 76)
            {
                cloneObj.transform.parent = LeveList[5];
            }
            else
            {
                cloneObj.transform.parent = LeveList[6];
            }

            cloneObj.GetComponent<ShopPlayerBtn>().Info(i,UserData.Instance.PlayerMaterial[i]);

            // Setting transform.parent keeps the world scale, so the local scale is reset to 1
            // afterwards to match the container.
            cloneObj.transform.localScale = new Vector3(1, 1, 1);

        }
    }

    /// <summary>
    /// Shows the currently equipped skin. With animPlay set, spinning waits until AnimListener
    /// reports that "ShowPlayerIn" has finished; without it, spinning starts at once.
    /// </summary>
    public void PlayAnim(bool animPlay = true)
    {
        if (UserData.Instance.NowMaterial != null)
        {
            ShowPlayer.GetComponent<Renderer>().material.mainTexture = UserData.Instance.NowMaterial.mainTexture;

        }
        if (animPlay)
        {
            showPlayerAnim.Play("ShowPlayerIn");
            StartCoroutine(UI.Instance.AnimListener(showPlayerAnim, "ShowPlayerIn", () =>
            {
                rotateBool = true;
            }));
        }
        else
        {
            rotateBool = true;
        }
    }

    /// <summary>
    /// Works like PlayAnim but previews PlayerMaterial[id]; the texture is still swapped only when
    /// NowMaterial is not null.
    /// </summary>
    public void PlayAnim2(int id,bool animPlay = true)
    {
        if (UserData.Instance.NowMaterial != null)
        {
            ShowPlayer.GetComponent<Renderer>().material.mainTexture = UserData.Instance.PlayerMaterial[id].mainTexture;

        }
        if (animPlay)
        {
            showPlayerAnim.Play("ShowPlayerIn");
            StartCoroutine(UI.Instance.AnimListener(showPlayerAnim, "ShowPlayerIn", () =>
            {
                rotateBool = true;
            }));
        }
        else
        {
            rotateBool = true;
        }
    }

    /// <summary>
    /// Counts owned skins as any nonzero "Player" value. Indices 0–47, 60–75 are ordinary and 48–59
    /// are senior; for example, owning 5, 50 and 62 shows 2 ordinary and 1 senior.
    /// </summary>
    public void Refresh()
    {
        List<int> listOrdinary = new List<int>();

        List<int> listSenior = new List<int>();


        for (int i = 0; i <= 47; i++)
        {
            string mName = "Player" + i;
            if (GameData.Instance.GetInt(mName, 0) != 0)
            {
                listOrdinary.Add(i);
            }
            
        }

        for (int i = 64; i <= 75; i++)
        {
            string mName = "Player" + i;
            if (GameData.Instance.GetInt(mName, 0) != 0)
            {
                listOrdinary.Add(i);
            }

        }



        for (int i = 60; i < 64; i++)
        {
            string mName = "Player" + i;
            if (GameData.Instance.GetInt(mName, 0) != 0)
            {
                listOrdinary.Add(i);
            }
        }


        for (int i = 48; i < 60; i++)
        {
            string mName = "Player" + i;
            if (GameData.Instance.GetInt(mName, 0) != 0)
            {
                listSenior.Add(i);
            }
        }

        OrdinaryHave.text = listOrdinary.Count.ToString();
        SeniorHave.text = listSenior.Count.ToString();

        this.ChangeColour();

    }

    /// <summary>
    /// Dispatches on the button's GameObject name and reads the balance before acting; a name that
    /// matches no case only plays the click sound.
    /// </summary>
    public void onBtnLisenter(Button btn)
    {
        int num = GameData.Instance.GetInt("DiamondsNum", 0);
        AudioManager.Instance.PlayAudioEffect("Btn");
        switch (btn.name)
        {
            //返回
            case "BackBtn":
                UI.Instance.ShowDlg(DlgId.MainDlg);
                UI.Instance.BottomRefresh(2);
                break;
            //随机
            case "PayBtn1":
                if (num >= 400)
                {
                    RandomPlayer(400);
                }
                else//钻石不足
                {
                    NotDiamonds("钻石不足！");
                }

                break;
            //随机
            case "PayBtn2":
                if (num >= 1000)
                {
                    RandomPlayer(1000);
                }
                else//钻石不足
                {
                    NotDiamonds("钻石不足！");
                }
                break;
            //看广告随机
            case "AdBtn":
                // A finished video pays 100 diamonds through AdBtnBack.
                ShowAdTool._instance.ShowAdUnity("Video", 6, AdBtnBack);
                break;
        }
    }

    private void AdBtnBack()
    {
        UserData.Instance.GiveDiamonds(100);
    }

    /// <summary>
    /// Sets operation first so Update locks input, then collects each page button's unlocked
    /// object, in child order, as the marquee targets. It then lists the still-locked indices in
    /// the page's range. For example, on page 2 with only 14 and 20 locked, the list is [14, 20],
    /// and Range(0, 2) picks one of them.
    /// </summary>
    public void RandomPlayer(int numDia)
    {
        RoleConfig mConfig = ConfigList.Instance.RoleConfig;
        RotaryTable.operation = true;
        RotaryTable.GoodsTransform.Clear();
        List<int> list = new List<int>();

        int begin = 0;

        int end = 0;

        RotaryTable.GoodsTransform = new List<Transform>();
        // Ranges are inclusive and must match how CreateItem assigns indices to pages. Page 6 has
        // no case, so it falls back to begin = end = 0.
        switch (pageIndex)
        {
            case 0:
                begin = 48;
                end = 59;
                break;
            case 1:
                begin = 0;
                end = 11;
                break;
            case 2:
                begin = 12;
                end = 23;
                break;
            case 3:
                begin = 24;
                end = 35;
                break;
            case 4:
                begin = 36;
                end = 47;
                break;
            case 5:
                begin = 64;
                end = 75;
                break;
        }


        for (int i = 0; i < LeveList[pageIndex].childCount; i++)
        {
            RotaryTable.GoodsTransform.Add(LeveList[pageIndex].GetChild(i).GetComponent<ShopPlayerBtn>().unlocked.transform);

        }

        for (int i = begin; i <= end; i++)
        {
            string Name = "Player" + i;
            if (GameData.Instance.GetInt(Name, 0) == 0)
            {
                list.Add(i);
            }
        }
       

        if (list.Count != 0)
        {

            int mRandom = UnityEngine.Random.Range(0, list.Count);

            // Converts the random position in the list into the skin index itself, which is what
            // Move_Marquee receives.
            mRandom = list[mRandom];

            // The cost is taken only when a skin was drawn, from a fresh read of the balance.
            int diamondsNum = GameData.Instance.GetInt("DiamondsNum", 0);

            diamondsNum -= numDia;
            GameData.Instance.SetInt("DiamondsNum", diamondsNum);

            RotaryTable.Move_Marquee(mRandom);
        }
        else//已经没有未解锁的角色
        {
            RotaryTable.operation = false;
            Debug.Log("该页角色已经解锁完..");
            NotDiamonds("该页角色已经解锁完!");
        }

    }

    /// <summary>
    /// Reused for any short message: the text is set before the popup is activated.
    /// </summary>
    private void NotDiamonds(string str)
    {
        UI.Instance.NotDiamonds.GetComponent<NotDiamonds>().mTextName = str;
        UI.Instance.NotDiamonds.SetActive(true);
    }

    /// <summary>
    /// Skins above index 47 get the second colour and sprite. Setting color on the Material assets
    /// changes every renderer that shares them.
    /// </summary>
    public void ChangeColour()
    {
        if (UserData.Instance.NowMaterialID > 47)
        {
            bg[0].color = ColorNum[1];
            bg[1].color = ColorNum[1];
            BG.sprite = bgSprite[1];
        }
        else
        {
            bg[0].color = ColorNum[0];
            bg[1].color = ColorNum[0];
            BG.sprite = bgSprite[0];
        }
    }
}
