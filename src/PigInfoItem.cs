/*
 * Shows one pig-count reward row and lets it be claimed. Info runs on enable and after a claim; it
 * writes a progress label capped at the target and shows exactly one of the claimable, claimed and
 * locked objects with a matching sprite. A row whose type is "day" reads its target from
 * targetDayNumList by index and its claimed flag from GameData; any other type uses the weekly
 * count, the weekly target and UserData.weekBool. Claiming stages the diamond amount in UserData,
 * opens ShowNewInfo and registers Back, which credits the diamonds, stores the claimed flag,
 * refreshes and redraws.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PigInfoItem : MonoBehaviour
{
    [Header("ID")]
    public int index = 0;
    [Header("图片")]
    public List<Sprite> ImgList;
    [Header("显示的图片")]
    public Image typeImage;


    [Header("可以领取")]
    public GameObject have_True;
    [Header("已经领取")]
    public GameObject have_False;
    [Header("上锁的")]
    public GameObject mLock;

    [Header("已经拥有的")]
    public Text haveNumPig;


    [Header("送钻石的数量")]
    public Text num;

    [Header("字的颜色")]
    public List<Color> textColoList;


    [Header("类型")]
    public string type = "day";
    [Header("所送的钻石数量")]
    public int diamondsNum = 100;

    void OnEnable()
    {
        Info();
    }
    private void Update()
    {

    }
    public void onBtnLisenter(Button btn)
    {
        AudioManager.Instance.PlayAudioEffect("Btn");
        if (btn.name == "CloseBtn")
        {
            UI.Instance.ShowDlg(DlgId.MainDlg);
        }
        else
        {
            if (type == "day")
            {
                // Only staged for ShowNewInfo here; the diamonds are credited later in Back.
                UserData.Instance.num = diamondsNum;
                UserData.Instance.type = "Diamonds";
                UI.Instance.ShowNewInfo.SetActive(true);
                ShowNewInfo._instance.AddAct2(Back);
                ShowNewInfo._instance.add(null);
            }
            else
            {
                // Weekly rows pay UserData.weekDiamonds instead of this row's diamondsNum.
                UserData.Instance.num = UserData.Instance.weekDiamonds;
                UserData.Instance.type = "Diamonds";
                UI.Instance.ShowNewInfo.SetActive(true);
                ShowNewInfo._instance.AddAct2(Back);
                ShowNewInfo._instance.add(null);
            }
        }
    }
    void Back()
    {
        if (type == "day")
        {
            UserData.Instance.AddDiamonds(diamondsNum);
            // Keyed per row, for example "dayBool2" for index 2, the same key Info reads.
            GameData.Instance.SetBool("dayBool" + index, true);
        }
        else
        {
            UserData.Instance.AddDiamonds(UserData.Instance.weekDiamonds);
            GameData.Instance.SetBool("weekBool", true);
        }

        // Refresh runs before Info so the redraw sees the updated data.
        UserData.Instance.Refresh();

        Info();
    }

    void Info()
    {
        var haveNum = UserData.Instance.pigNumDay;
        var haveNumWeek = UserData.Instance.pigNumWeek;
        var targetNumWeek = UserData.Instance.targetPigNumWeek;
        if (type == "day")
        {
            var dayBoolKey = "dayBool" + index;
            var targetNum = UserData.Instance.targetDayNumList[index];

            // The label is capped at the target: 7 pigs against a target of 5 reads "5/5".
            if (haveNum <= targetNum)
            {
                haveNumPig.text = haveNum + "/" + targetNum;
            }
            else
            {
                haveNumPig.text = targetNum + "/" + targetNum;
            }


            // A claimed row shows as claimed whatever the progress; otherwise the row is claimable
            // once the count reaches the target and locked below it.
            if (GameData.Instance.GetBool(dayBoolKey, false))
            {
                Show(false, true, false, 1, 1, 1);
            }
            else
            {
                if (haveNum >= targetNum)
                {
                    Show(true, false, false, 0, 0, 2);
                }
                else
                {
                    Show(false, false, true, 1, 1, 1);
                }
            }
           
        }
        else
        {
            if (haveNumWeek <= targetNumWeek)
            {
                haveNumPig.text = haveNumWeek + "/" + targetNumWeek;
            }
            else
            {
                haveNumPig.text = targetNumWeek + "/" + targetNumWeek;
            }

            if (UserData.Instance.weekBool)
            {
                Show(false, true, false, 3, 1, 1);
            }
            else
            {
                if (haveNumWeek >= targetNumWeek)
                {
                    Show(true, false, false, 2, 0, 2);
                }
                else
                {
                    Show(false, false, true, 3, 1, 1);
                }
            }
           
        }
    }

    void Show(bool have_TrueBool, bool have_FalseBool, bool mLockBool,int Id,int id2,int id3)
    {
        have_True.SetActive(have_TrueBool);
        have_False.SetActive(have_FalseBool);
        mLock.SetActive(mLockBool);
        // Day rows use sprites 0 and 1 and weekly rows use 2 and 3, so ImgList needs at least four
        // entries when weekly rows exist.
        typeImage.sprite = ImgList[Id];
    }
}
