/*
 * Watches drags on the rankings list and logs when a drag ends with the scrollbar value at or
 * below zero.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class RankingsScrollView : MonoBehaviour, IEndDragHandler {

    public RankingsDlg rankingsDlg;
    public Scrollbar bar;
    public ScrollRect scrollRect;
    
    #region 拖拽结束的时候判断值
    public void OnEndDrag(PointerEventData eventData) {
        if(bar.value <= 0f) {
            Debug.LogError("到底了...");
        }
    }
    #endregion
}
