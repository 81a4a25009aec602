using UnityEngine;
using UnityEngine.UI;

public class ExitGame : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    /// <summary>
    /// Pauses the game while the exit dialog is open; CloseBtn restores timeScale.
    /// </summary>
    private void OnEnable() {
        Time.timeScale = 0;
    }
    #region 按钮的点击事件监听处理
    /// <summary>
    /// 按钮的点击事件监听处理
    /// </summary>
    /// <param name="btn"></param>
    public void onBtnLisenter(Button btn) {
        AudioManager.Instance.PlayAudioEffect("Btn");
        // Buttons are told apart by their GameObject name, so renaming one breaks this.
        switch (btn.name) {//根据按钮的name来区分
            case "CloseBtn":
                // The interstitial is skipped while the running dialog is open.
                if(UI.Instance.DlgList[(int)DlgId.RunIngDlg].activeInHierarchy == false) {
                    ShowAdTool._instance.ShowAdUnity("Interstitial",9,null);
                }
                Time.timeScale = 1;
                gameObject.SetActive(false);
                break;
            case "ExitGameBtn":
                Application.Quit();
                break;
            default:
                break;
        }
    }
    #endregion
}
