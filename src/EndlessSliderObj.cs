/*
 * Serializable group of UI references for the endless-mode progress bar, holding its slider, the
 * current and next rank images and the rank sprites.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class EndlessSliderObj
{
    [Header("无尽模式的进度条Obj")]
    public GameObject endlessSliderObj;

    [Header("无尽模式的进度条Slider")]
    public Slider endlessSlider;

    [Header("当前的段位的图片")]
    public Image NowLvImg;

    [Header("当前的段位的图片")]
    public Image NextLvImg;

    public List<Sprite> LvSpriteList;
}
