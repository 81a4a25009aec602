/*
 * Road kinds and the three movement styles a road clip can take.
 */
using JalveTia.Comp;
using JalveTia.Pool;
using UnityEngine;
using UnityEngine.UI;

public enum RoadType
{
    Normal,
    Die,
}
public enum RoadClipType
{
    UpDownMove,
    FowardBackMove,
    Rotate
}
