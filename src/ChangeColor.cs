/*
 * During play, picks a new palette entry every few seconds and slowly blends the camera
 * background, fog, two floor materials and the high wall material toward it. Update runs only
 * while PlayerControl exists, the player is alive and Time.timeScale is exactly 1, so pauses and
 * slow motion freeze both the timer and the blend. ChangeColourIng counts frames in the shared
 * changeColour object; when a cycle ends, it snapshots the current colours and picks targets. The
 * three step methods then move each channel toward its target every frame.
 */
using System;
using UnityEngine;

public class ChangeColor : MonoBehaviour
{
    [Header("改变颜色的参数")]
    public ChangeColour changeColour;
    private Color skyColor1;
    private Color skyColor2;
    private int changeIndex = 0;
    /// <summary>
    /// Set when a cycle first picks colours and never cleared. The step methods write only while a
    /// colour still differs from its target.
    /// </summary>
    private bool ChangeSkyBool = false;



    private Color floorColor1_1;
    private Color floorColor1_2;
    private Color floorColor2_1;
    private Color floorColor2_2;
    private bool floorColorBool = false;

    private Color highWallColor1_1;
    private Color highWallColor1_2;
    private bool highWallColorBool = false;

    void Start()
    {
    }

    void Update()
    {

        if (PlayerControl.Instance != null && !PlayerControl.Instance.death && Time.timeScale == 1)
        {
            ChangeColourIng();
            if (ChangeSkyBool)
            {
                ChangeSkyColor();
            }
            if (floorColorBool)
            {
                floorColor();
            }
            if (highWallColorBool)
            {
                ChangeHighWallColor();
            }
        }
    }



    public void ChangeColourIng()
    {
        {
            // ChangeTime1 counts frames and rolls over into ChangeTime2 every 60. A new palette is
            // chosen when ChangeTime2 is a multiple of ChangeTime3, which means every 60 ×
            // ChangeTime3 frames: 360 once ChangeTime3 has been reset.
            changeColour.ChangeTime1 += 1;
            if (changeColour.ChangeTime1 % 60 == 0)
            {
                changeColour.ChangeTime1 = 0;
                changeColour.ChangeTime2 += 1;
                if (changeColour.ChangeTime2 % changeColour.ChangeTime3 == 0)
                {
                    // The int overload excludes 7, so this is always 6.
                    changeColour.ChangeTime3 = UnityEngine.Random.Range(6, 7);
                    changeColour.ChangeTime1 = 0;
                    changeColour.ChangeTime2 = 0;
                    int changeIndexNum = UnityEngine.Random.Range(0, 3);
                    // Rerolls until the index differs from the last one, so two cycles in a row
                    // never use the same palette. Because changeIndex starts at 0, the first pick
                    // is 1 or 2.
                    while (true)
                    {
                        if (changeIndexNum != changeIndex)
                        {
                            break;
                        }
                        changeIndexNum = UnityEngine.Random.Range(0, 3);
                    }

                    changeIndex = changeIndexNum;
                    // Start colours are read from the live camera and materials, so a blend still
                    // in progress carries on from where it stands.
                    skyColor1 = UserData.Instance._SkyColor.MainCamera.backgroundColor;
                    skyColor2 = UserData.Instance._SkyColor.SkyBgColor[changeIndexNum];
                    floorColor1_1 = UserData.Instance._SkyColor.floorMaterial[0].color;
                    floorColor1_2 = UserData.Instance._SkyColor.floorColor1[changeIndexNum];

                    floorColor2_1 = UserData.Instance._SkyColor.floorMaterial[1].color;
                    floorColor2_2 = UserData.Instance._SkyColor.floorColor2[changeIndexNum];

                    highWallColor1_1 = UserData.Instance._SkyColor.highWallMaterial.color;
                    // The high wall targets the same floorColor2 entry as the second floor
                    // material.
                    highWallColor1_2 = UserData.Instance._SkyColor.floorColor2[changeIndexNum];

                    ChangeSkyBool = true;
                    floorColorBool = true;
                    highWallColorBool = true;

                }
            }
        }
    }

    private void ChangeSkyColor()
    {
        // Each channel moves 0.001 per frame toward the target, so a gap of 0.5 takes 500 frames,
        // about 8 s at 60 fps. Alpha keeps its snapshot value.
        if (UserData.Instance._SkyColor.MainCamera.backgroundColor != skyColor2)
        {
            if (skyColor1.r < skyColor2.r)
                skyColor1.r += 0.001f;
            else if (skyColor1.r > skyColor2.r)
            {
                skyColor1.r -= 0.001f;
            }
            else
            {
                skyColor1.r = skyColor2.r;
            }
            if (skyColor1.g < skyColor2.g)
                skyColor1.g += 0.001f;
            else if (skyColor1.g > skyColor2.g)
                skyColor1.g -= 0.001f;
            else
            {
                skyColor1.g = skyColor2.g;
            }
            if (skyColor1.b < skyColor2.b)
                skyColor1.b += 0.001f;
            else if (skyColor1.b > skyColor2.b)
            {
                skyColor1.b -= 0.001f;
            }
            else
            {
                skyColor1.b = skyColor2.b;
            }

            // The snapshot field holds the working colour between frames, so each frame builds on
            // the value it last wrote. Fog takes the same colour as the sky.
            UserData.Instance._SkyColor.MainCamera.backgroundColor = skyColor1;
            RenderSettings.fogColor = skyColor1;
        }
    }

    private void floorColor()
    {
        // Same per-channel step as ChangeSkyColor, applied to each floor material separately.
        if (UserData.Instance._SkyColor.floorMaterial[0].color != floorColor1_2)
        {
            if (floorColor1_1.r < floorColor1_2.r)
                floorColor1_1.r += 0.001f;
            else if (floorColor1_1.r > floorColor1_2.r)
            {
                floorColor1_1.r -= 0.001f;
            }
            else
            {
                floorColor1_1.r = floorColor1_2.r;
            }
            if (floorColor1_1.g < floorColor1_2.g)
                floorColor1_1.g += 0.001f;
            else if (floorColor1_1.g > floorColor1_2.g)
                floorColor1_1.g -= 0.001f;
            else
            {
                floorColor1_1.g = floorColor1_2.g;
            }
            if (floorColor1_1.b < floorColor1_2.b)
                floorColor1_1.b += 0.001f;
            else if (floorColor1_1.b > floorColor1_2.b)
            {
                floorColor1_1.b -= 0.001f;
            }
            else
            {
                floorColor1_1.b = floorColor1_2.b;
            }

            UserData.Instance._SkyColor.floorMaterial[0].color = floorColor1_1;
        }

        // The second floor material is checked on its own, so one floor can finish while the other
        // is still blending.
        if (UserData.Instance._SkyColor.floorMaterial[1].color != floorColor2_2)
        {
            if (floorColor2_1.r < floorColor2_2.r)
                floorColor2_1.r += 0.001f;
            else if (floorColor2_1.r > floorColor2_2.r)
            {
                floorColor2_1.r -= 0.001f;
            }
            else
            {
                floorColor2_1.r = floorColor2_2.r;
            }
            if (floorColor2_1.g < floorColor2_2.g)
                floorColor2_1.g += 0.001f;
            else if (floorColor2_1.g > floorColor2_2.g)
                floorColor2_1.g -= 0.001f;
            else
            {
                floorColor2_1.g = floorColor2_2.g;
            }
            if (floorColor2_1.b < floorColor2_2.b)
                floorColor2_1.b += 0.001f;
            else if (floorColor2_1.b > floorColor2_2.b)
            {
                floorColor2_1.b -= 0.001f;
            }
            else
            {
                floorColor2_1.b = floorColor2_2.b;
            }

            UserData.Instance._SkyColor.floorMaterial[1].color = floorColor2_1;
        }

    }


    private void ChangeHighWallColor()
    {
        // Same per-channel step, applied to the high wall material.
        if (UserData.Instance._SkyColor.highWallMaterial.color != highWallColor1_2)
        {
            if (highWallColor1_1.r < highWallColor1_2.r)
                highWallColor1_1.r += 0.001f;
            else if (highWallColor1_1.r > highWallColor1_2.r)
            {
                highWallColor1_1.r -= 0.001f;
            }
            else
            {
                highWallColor1_1.r = highWallColor1_2.r;
            }
            if (highWallColor1_1.g < highWallColor1_2.g)
                highWallColor1_1.g += 0.001f;
            else if (highWallColor1_1.g > highWallColor1_2.g)
                highWallColor1_1.g -= 0.001f;
            else
            {
                highWallColor1_1.g = highWallColor1_2.g;
            }
            if (highWallColor1_1.b < highWallColor1_2.b)
                highWallColor1_1.b += 0.001f;
            else if (highWallColor1_1.b > highWallColor1_2.b)
            {
                highWallColor1_1.b -= 0.001f;
            }
            else
            {
                highWallColor1_1.b = highWallColor1_2.b;
            }

            UserData.Instance._SkyColor.highWallMaterial.color = highWallColor1_1;

        }
    }

}
