/*
 * Lists the three camera states: normal, pursuit and result.
 */
using UnityEngine;

public enum CameraMode
{
    Normal,
    Pursue,
    Result
}
