/*
 * Turns a horizontal ScrollRect into a paged shop view. Awake builds the normalized position of
 * each page from the child count of listItem. Dragging, the arrow buttons, ToTarPage and
 * ShowNowPlayer each choose a page, set m_targetPos and nowindex, and copy the index to
 * ShopDlg.pageIndex. Update then eases the scroll position toward m_targetPos whenever no drag is
 * in progress. RefreshPage turns on only the current page's dot.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ScrollRectHelper : MonoBehaviour, IBeginDragHandler, IEndDragHandler {
    public ShopDlg ShopDlg;

    /// <summary>
    /// Lerp rate per second used by Update; normally 5, and briefly 100 during ToTarPage.
    /// </summary>
    private float smoothing;

    private float normalSpeed = 5f;

    private float highSpeed = 100f;

    /// <summary>
    /// Children per page; with 1, each child of listItem is its own page.
    /// </summary>
    private int pageCount = 1;

    public GameObject listItem;

    private ScrollRect sRect;



    /// <summary>
    /// Holds the last page index, which is the upper clamp for the arrow buttons.
    /// </summary>
    private float pageIndex;
    //拖拽
    private bool isDrag = false;
    [Header("对应的页面的点")]
    public List<GameObject> PageList; 
    /// <summary>
    /// Starts with 0 for the first page; ListPageValueInit appends the rest.
    /// </summary>
    private List<float> listPageValue = new List<float>() { 0};

    public float m_targetPos = 0;
    private int nowindex;
    private float beginDragPos;
    private float endDragPos;
    /// <summary>
    /// Extra distance added in the drag direction, so that a short drag still reaches the next
    /// page.
    /// </summary>
    private float sensitivity = 0.11f;

	// Use this for initialization
    void Awake () {
        sRect = GetComponent<ScrollRect>();     
        ListPageValueInit();
        smoothing = normalSpeed;
    }
    private void OnEnable() {
        ShowNowPlayer();
    }
    /// <summary>
    /// 获取分页，根据pageCount
    /// </summary>
    void ListPageValueInit()
    {
        //获取头几页的百分比，假设一页5个，共7个，也就是有3页 ，pageIndex=2，Add(0.5),Add(1)
        pageIndex = listItem.transform.childCount / pageCount - 1;

        // With 7 children, pageIndex is 6 and the list becomes 0, 1/6, 2/6 and so on up to 1, one
        // even step per page.
        if (listItem != null && listItem.transform.childCount != 0)
        {
            for (float i = 1; i <= pageIndex; i++)
            {
                listPageValue.Add(i / pageIndex);
            }
        }
    }



    //跳转到指定页码
    public IEnumerator ToTarPage(int tarIndex)
    {
        // tarIndex must be a valid index into listPageValue.
        m_targetPos = listPageValue[tarIndex];
        nowindex = tarIndex;
        ShopDlg.pageIndex = nowindex;
        RefreshPage();
        // At speed 100 and 60 fps the Lerp factor goes above 1, so Update jumps straight to the
        // page; the speed returns to 5 after one frame.
        smoothing = highSpeed;                
        yield return null;
        smoothing = normalSpeed;
    }

	// Update is called once per frame
	void Update () {
        //拖动滑块的时候 如何吸附
        if (!isDrag) {
            // Eases toward the target each frame while not dragging; with smoothing 5 at 60 fps it
            // moves about 8% of the gap per frame.
            sRect.horizontalNormalizedPosition = Mathf.Lerp(sRect.horizontalNormalizedPosition, m_targetPos, Time.deltaTime * smoothing);
        }
    }

    /// <summary>
    /// 开始拖拽
    /// </summary>
    /// <param name="eventData"></param>
    public void OnBeginDrag(PointerEventData eventData) {
        isDrag = true;
        beginDragPos = sRect.horizontalNormalizedPosition;
    }
    /// <summary>
    /// 结束拖拽
    /// </summary>
    /// <param name="eventData"></param>
    public void OnEndDrag(PointerEventData eventData) {
        isDrag = false;
        endDragPos = sRect.horizontalNormalizedPosition;                
        // Example with 7 pages: a drag from 1/6 to 0.2 is pushed to 0.31, whose nearest page value
        // is 2/6, so the view moves forward one page.
        endDragPos = endDragPos > beginDragPos ? endDragPos + sensitivity : endDragPos - sensitivity;


        int index = 0;                 
        // Finds the page value closest to the adjusted position; on a tie the lower index is kept.
        float offset = Mathf.Abs(listPageValue[index] - endDragPos);        
        for (int i = 1; i < listPageValue.Count; i++)
        {
            float temp = Mathf.Abs(endDragPos - listPageValue[i]);                
            if (temp < offset)
            {
                index = i;
                offset = temp;
            }
        }

        m_targetPos = listPageValue[index];
        nowindex = index;
        ShopDlg.pageIndex = nowindex;
        RefreshPage();
        ShopDlg.ChangeColour();
    }

    /// <summary>
    /// 向左跳转一页
    /// </summary>
    public void BtnLeftGo()
    {
        // Clamped between 0 and the last page, so pressing at either end keeps the current page.
        nowindex = (int)Mathf.Clamp(nowindex - 1, 0, pageIndex);
        m_targetPos = listPageValue[nowindex];
        ShopDlg.pageIndex = nowindex;
        RefreshPage();
        ShopDlg.ChangeColour();

    }
    /// <summary>
    /// 向右跳转一页
    /// </summary>
    public void BtnRightGo()
    {
        nowindex = (int)Mathf.Clamp(nowindex + 1, 0, pageIndex);
        m_targetPos = listPageValue[nowindex];
        ShopDlg.pageIndex = nowindex;
        RefreshPage();
        ShopDlg.ChangeColour();
    }
    /// <summary>
    /// 根据nowindex刷新page
    /// </summary>
    public void RefreshPage()
    {
        for(int i = 0; i < PageList.Count; i++) {
            if (i == nowindex) {
                PageList[i].SetActive(true);
            }else {
                PageList[i].SetActive(false);
            }
        }
    }
    /// <summary>
    /// 显示目前修饰的小球
    /// </summary>
    public void ShowNowPlayer() {
        // While firstPag is set, page 0 opens; the flag is cleared at the end of this method.
        if (UserData.Instance.firstPag) {
            m_targetPos = 0;
            ShopDlg.pageIndex = 0;
        }else {
            int materialId = UserData.Instance.NowMaterialID;
            // Each block of 12 material ids maps to a page and a target of page/6, the values
            // ListPageValueInit gives for seven pages; ids 48 to 59 go to page 0, and ids 60 to 63
            // or from 76 up fall through to page 6.
            if (materialId < 12) {
                m_targetPos = (float)(1 * 1.0 / 6);
                ShopDlg.pageIndex = 1;
            }else if (materialId >= 12 && materialId < 24) {
                m_targetPos = (float)(2 * 1.0 / 6);
                ShopDlg.pageIndex = 2;
            }else if (materialId >= 24 && materialId < 36) {
                // 3 * 0.5 / 3 is 0.5, the same as 3/6.
                m_targetPos = (float)(3 * 0.5 / 3);
                ShopDlg.pageIndex = 3;
            }else if (materialId >=  36 && materialId < 48) {
                m_targetPos = (float)(4 * 1.0 / 6);
                ShopDlg.pageIndex = 4;
            }else if (materialId >=  48 && materialId < 60) {
                m_targetPos = 0;
                ShopDlg.pageIndex = 0;
            }else if(materialId >= 64 && materialId < 76) {
                m_targetPos = (float)(5 * 1.0 / 6);
                ShopDlg.pageIndex = 5;
            }else
            {
                m_targetPos = (float)(6 * 1.0 / 6);
                ShopDlg.pageIndex = 6;
            }
        }
        // Syncs nowindex so that later drags and arrow presses start from the page shown.
        nowindex = ShopDlg.pageIndex;
        RefreshPage();
        ShopDlg.ChangeColour();
        UserData.Instance.firstPag = false;
    }
}
