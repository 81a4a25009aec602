/*
 * Serializable field group holding the ad-reward ball object and the labels for watched and
 * required video counts.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class AdHavePlayer {
    [Header("看视频获得的球")]
    public GameObject AdPlayer;//看视频获得的球
    [Header("已经看过的视频数量")]
    public Text HaveAdNum; //已经看过的视频数量
    [Header("需要看的的视频数量")]
    public Text AllAdNum; //需要看的的视频数量
}
