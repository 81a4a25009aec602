/*
 * Handles the buttons on a failure screen. Restart and next both close the running dialog and call
 * UI.StarPlayGame. BackMain hides this screen, sets UI.startNum to zero, shows the setup button
 * and the main dialog, and refreshes the bottom bar with 2.
 */
using UnityEngine;

public class FailControl : MonoBehaviour
{
    public FailControl()
    {

    }
    void Start()
    {

    }
    private void OnEnable()
    {
       
    }
    void Update()
    {

    }
    public void BtnRestartClick()
    {            
        Debug.LogError("重新开始当前关卡..." + UserData.Instance.nowCheckpointNum);
        UI.Instance.DlgList[(int)DlgId.RunIngDlg].SetActive(false);
        UI.Instance.StarPlayGame();
    }

    public void BackMain()
    {
        this.gameObject.SetActive(false);
        UI.Instance.startNum = 0;
        UI.Instance.ShowBtn("SetUpBtn");
        UI.Instance.ShowDlg(DlgId.MainDlg);
        UI.Instance.BottomRefresh(2);
    }
    public void BtnNextPassClick()
    {
        Debug.LogError("下一关...");
        UI.Instance.DlgList[(int)DlgId.RunIngDlg].SetActive(false);
        UI.Instance.StarPlayGame();
    }
}
