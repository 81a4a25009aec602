/*
 * Rolls a diamond counter upward one step at a time and saves the final total as "DiamondsNum";
 * Awake makes the latest instance the static one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NumRoll : MonoBehaviour {
    public static NumRoll _instance;
    public Text text;

    [Header("钻石图标")]
    public Image icon;
    // Use this for initialization
    void Awake() {
        _instance = this;
    }
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public IEnumerator Roll(int startNum, int num ,Animation anim,string animName) {

        if (text != null) {
            // Example: start 10 and num 3 shows 11, 12 and 13 over about 0.15 seconds and saves
            // 13; with no text label the total is saved at once.
            for (int i = 0; i < num; i++) {
                anim.Play(animName);
                yield return new WaitForSeconds(0.05f);
                startNum++;
                text.text = startNum.ToString();
            }
        } else {
            startNum += num;
        }
        Debug.Log("变化...");
        GameData.Instance.SetInt("DiamondsNum",startNum);
    }
}
