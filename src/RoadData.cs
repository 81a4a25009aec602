/*
 * Serializable containers that let the Unity inspector hold a best-score marker with its text,
 * plus two sets of eight per-level GameObject lists.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// A best-score marker object paired with the TextMesh that shows the value.
/// </summary>
[Serializable]
public class MaxScore
{
    public GameObject MaxScoreObj;
    public TextMesh MaxScoreText;
}



/// <summary>
/// Starting road sections, one list for each of the eight levels, suffixed 0 to 7.
/// </summary>
[Serializable]
public class CheckpointStartRoad
{
    [Header("第一关的起始路段")]
    public List<GameObject> checkpoint0_StartRoad;

    [Header("第二关的起始路段")]
    public List<GameObject> checkpoint1_StartRoad;

    [Header("第三关的起始路段")]
    public List<GameObject> checkpoint2_StartRoad;

    [Header("第四关的起始路段")]
    public List<GameObject> checkpoint3_StartRoad;

    [Header("第五关的起始路段")]
    public List<GameObject> checkpoint4_StartRoad;

    [Header("第六关的起始路段")]
    public List<GameObject> checkpoint5_StartRoad;

    [Header("第七关的起始路段")]
    public List<GameObject> checkpoint6_StartRoad;

    [Header("第八关的起始路段")]
    public List<GameObject> checkpoint7_StartRoad;
}

/// <summary>
/// Road sections for each of the eight levels, with the same 0 to 7 suffixes as the starting lists.
/// </summary>
[Serializable]
public class CheckpointRoadList
{
    [Header("第一关的道路")]
    public List<GameObject> checkpoint0_Road;

    [Header("第二关的道路")]
    public List<GameObject> checkpoint1_Road;

    [Header("第三关的道路")]
    public List<GameObject> checkpoint2_Road;

    [Header("第四关的道路")]
    public List<GameObject> checkpoint3_Road;

    [Header("第五关的道路")]
    public List<GameObject> checkpoint4_Road;

    [Header("第六关的道路")]
    public List<GameObject> checkpoint5_Road;

    [Header("第七关的道路")]
    public List<GameObject> checkpoint6_Road;

    [Header("第八关的道路")]
    public List<GameObject> checkpoint7_Road;
}
