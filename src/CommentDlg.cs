/*
 * Handles the review dialog's buttons: the review button stores the review flag, refreshes user
 * data, opens the store page, hides the main screen's review button, grants a reward and closes;
 * close only hides the dialog.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 评论按钮功能实现脚本
/// </summary>
public class CommentDlg : MonoBehaviour
{
    /// <summary>
    /// 评论和关闭按钮监听
    /// </summary>
    public void onBtnLisenter(Button btn)
    {
        switch (btn.name)
        {
            case "CommentBtn":
                GameData.Instance.SetBool("comment", true);//评过商店评论
                UserData.Instance.Refresh();
                ShowAdTool._instance.MoreGame(2);//评论商店
                MainDlg._instance.ShowComment();//按钮隐藏
                UI.Instance.AddPlayer(null);//奖励
                gameObject.SetActive(false);//界面关闭
                break;

            case "CloseBtn":
                gameObject.SetActive(false);//界面关闭
                break;
        }
    }
}
