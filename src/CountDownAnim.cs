/*
 * Forwards Hide to the assigned RunIngDlg; Start and Update do nothing.
 */
using UnityEngine;

public class CountDownAnim : MonoBehaviour {
    public RunIngDlg RunIngDlg;
    void Start() {

    }

    void Update() {

    }
    public void Hide() {
        RunIngDlg.Hide();
    }
}
