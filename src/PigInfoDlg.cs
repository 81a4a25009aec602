/*
 * Golden-pig screen: on each enable the pig model is turned to -232 degrees of yaw, then Update
 * spins it 10 degrees per second about its up axis. Closing plays ControlClose and passes
 * UI.AnimListener a callback that shows the bottom bar with its animation and returns to the main
 * screen.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 金猪界面
/// </summary>
public class PigInfoDlg : MonoBehaviour
{
    public static PigInfoDlg _instance;//单例

    [Header("动画")]
    public Animation anin;

    [Header("猪")]
    public Transform showPig;
    private void Awake()
    {
        _instance = this;
    }
    private void OnEnable()
    {
        showPig.localRotation=Quaternion.Euler(0,-232,0);
    }
    private void Update()
    {
        showPig.Rotate(Vector3.up * Time.deltaTime * 10);
    }
    /// <summary>
    /// 返回奖励查看按钮
    /// </summary>
    public void onBtnLisenter(Button btn)
    {
        AudioManager.Instance.PlayAudioEffect("Btn");
        switch (btn.name)
        {
            case "CloseBtn":
                anin.Play("ControlClose");
                StartCoroutine(UI.Instance.AnimListener(anin, "ControlClose", () =>
                {
                    UI.Instance.Bottom.SetActive(true);
                    UI.Instance.Bottom.GetComponent<Animation>().Play("BottomAnim");
                    UI.Instance.ShowDlg(DlgId.MainDlg);
                }));       
                break;
        }
    }
}
