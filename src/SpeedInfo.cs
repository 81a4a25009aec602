/*
 * Drives a speed gauge. On each frame with a nonzero deltaTime, the needle angle _rotation moves
 * one degree: it climbs back toward -10 without a boost, and falls toward _rotation2 while
 * UserData.addSpeed is set. The boost clears itself once the needle is within 8 degrees of
 * _rotation2. The absolute angle picks one of four gear images, with the flame shown only in the
 * top gear. At -120 or beyond, both images switch to their second sprites.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SpeedInfo : MonoBehaviour {
    public static SpeedInfo _instance;

    [Header("图片列表1")]
    public List<Sprite> typeList;
    [Header("图片列表2")]
    public List<Sprite> typeList2;
    [Header("图片")]
    public Image typeImage;
    [Header("图片2")]
    public Image typeImage2;

    [Header("速度档位")]
    public Transform speedObj;
    [Header("速度档位的图片列表")]
    public List<GameObject> speedIndexList;
    float speed;

    [Header("火焰特效")]
    public Animation huoAnim;
    [Header("火球")]
    public GameObject huoqiu;

    public float _rotation2;
    float _rotation;

    void Awake()
    {
        _instance = this;
    }
    private void OnEnable()
    {
        _rotation = -10;
        speedObj.rotation = Quaternion.Euler(0, 0, -10);
    }

    void Start () {
		
	}

    // Update is called once per frame
    void Update () {
        // The fireball copies the ball's local position every frame, even when the gauge is
        // frozen.
        huoqiu.transform.localPosition = PlayerControl.Instance.Ball.transform.localPosition;
        // A zero deltaTime, as with Time.timeScale 0, freezes the gauge.
        if (Time.deltaTime != 0)
        {
            speed = PlayerControl.Instance.playerSpeed;

            if (_rotation <= -120)
            {
                typeImage.sprite = typeList[1];
                typeImage2.sprite = typeList2[1];
            }
            else
            {
                typeImage.sprite = typeList[0];
                typeImage2.sprite = typeList2[0];
            }

            if (!UserData.Instance.addSpeed)
            {
                if (_rotation < -10)
                {
                    // Without a boost the needle returns by one degree per frame, so from -100 it
                    // takes 90 frames to rest at -10.
                    _rotation += 1;
                }
                else
                {
                    _rotation = -10;
                }
            }
            else
            {
                // The needle drops one degree per frame, and addSpeed clears once it is within 8
                // degrees of the target. With _rotation2 at -130, the boost stops when the needle
                // reaches -122.
                if (_rotation != _rotation2)
                {
                    _rotation -= 1;
                    if (Mathf.Abs(Mathf.Abs(_rotation) - Mathf.Abs(_rotation2)) <= 8)
                    {
                        UserData.Instance.addSpeed = false;
                    }
                }
            }            

            speedObj.rotation = Quaternion.Euler(0, 0, _rotation);

            // Gear by absolute angle: below 37 is gear 0, from 37 to below 79 is gear 1, from 79
            // to below 124 is gear 2, and 124 and up is gear 3 with the flame.
            if (Math.Abs(_rotation) >= 0 && Math.Abs(_rotation) < 37)
            {
                speedIndexList[0].SetActive(true);
                speedIndexList[1].SetActive(false);
                speedIndexList[2].SetActive(false);
                speedIndexList[3].SetActive(false);
                huoAnim.gameObject.SetActive(false);

            }
            else if (Math.Abs(_rotation) >= 37 && Math.Abs(_rotation) < 79)
            {
                speedIndexList[0].SetActive(false);
                speedIndexList[1].SetActive(true);
                speedIndexList[2].SetActive(false);
                speedIndexList[3].SetActive(false);
                huoAnim.gameObject.SetActive(false);
            }else if(Math.Abs(_rotation) >= 79 && Math.Abs(_rotation) < 124)
            {
                speedIndexList[0].SetActive(false);
                speedIndexList[1].SetActive(false);
                speedIndexList[2].SetActive(true);
                speedIndexList[3].SetActive(false);
                huoAnim.gameObject.SetActive(false);
            }
            else
            {
                speedIndexList[0].SetActive(false);
                speedIndexList[1].SetActive(false);
                speedIndexList[2].SetActive(false);
                speedIndexList[3].SetActive(true);
                huoAnim.gameObject.SetActive(true);
            }

        }
    }

    private void OnDisable()
    {
        // Leaves the display in the first gear with the flame off; OnEnable later puts the needle
        // back at -10.
        speedIndexList[0].SetActive(true);
        speedIndexList[1].SetActive(false);
        speedIndexList[2].SetActive(false);
        speedIndexList[3].SetActive(false);
        huoAnim.gameObject.SetActive(false);
    }
}
