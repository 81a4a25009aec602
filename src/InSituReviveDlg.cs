/*
 * Revive dialog driven by button names. ReviveBtn shows a video ad whose callback uses up one
 * revive and resumes the run. GiveUpBtn hides this dialog and opens the result dialog with the
 * back button.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 原地复活：看完视频用掉一次复活，清掉身边的障碍物接着跑；放弃则像没有复活机会的死亡一样结束
/// </summary>
public class InSituReviveDlg : UIDlg
{
    public PlayerCollision playerCollision;

    public void onBtnLisenter(Button btn)
    {
        AudioManager.Instance.PlayAudioEffect("Btn");
        // Cases match GameObject names, so renaming a button drops its action.
        switch (btn.name)
        {
            case "ReviveBtn":
                ShowAdTool._instance.ShowAdUnity("Video", 1, VideoAdBack);
                break;
            case "GiveUpBtn":
                gameObject.SetActive(false);
                UI.Instance.ShowBtn("BackMainBtn");
                UI.Instance.DlgList[(int)DlgId.ResultDlg].SetActive(true);
                break;
        }
    }

    private void VideoAdBack()
    {
        UserData.Instance.ReviveTime--;
        UI.Instance.ShowDlg(DlgId.RunIngDlg);
        playerCollision.Hide();
    }
}
