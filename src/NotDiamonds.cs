using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Not-enough-diamonds dialog; the message is reset each time it opens.
/// </summary>
public class NotDiamonds : MonoBehaviour {
    public Text mText;
    public string mTextName = "钻石不足！";
    // Use this for initialization
    void Start() {
        
    }
    private void OnEnable() {
        mText.text = mTextName;
    }


    // Update is called once per frame
    void Update() {

    }
    /// <summary>
    /// 按钮的点击事件监听处理
    /// </summary>
    /// <param name="btn"></param>
    public void onBtnLisenter(Button btn)
    {
        AudioManager.Instance.PlayAudioEffect("Btn");
        switch (btn.name)
        {//根据按钮的name来区分
            case "CloseBtn":
                this.gameObject.SetActive(false);
                break;
            // AdBtn is accepted but does nothing here.
            case "AdBtn":
                break;
            default:
                break;
        }
    }
}
