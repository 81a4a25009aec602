/*
 * Tracks the player ball crossing this marker along z and adjusts UserData.Instance.transcendNun
 * to match: a forward crossing adds one and a backward crossing removes one. The changeAdd latch
 * lets each direction count once per crossing, and OnEnable re-arms it. Nothing runs unless
 * UserData and PlayerControl exist and the player is alive.
 */
using UnityEngine;

public class Transcend : MonoBehaviour
{
    public BasePlayer BasePlayer;

    bool changeAdd = true;
    private void OnEnable()
    {
        changeAdd = true;
    }

    void Start()
    {
    }
    void Update()
    {
        float markerZ = transform.position.z;
        if (UserData.Instance != null && PlayerControl.Instance != null && PlayerControl.Instance.death == false)
        {
            float ballZ = PlayerControl.Instance.Ball.transform.position.z;
            // Example: with the marker at z 10, a ball moving from 9 to 11 disarms the latch and
            // adds one.
            if (changeAdd)
            {
                if (changeAdd && ballZ > markerZ)
                {
                    changeAdd = false;
                    if (RunIngDlg.Instance != null)
                    {
                        // In "Checkpoint" mode the count changes only while the current checkpoint
                        // is not yet ok. In other modes it always changes.
                        if (UserData.Instance.gameType == "Checkpoint")
                        {
                            if (!UserData.Instance.NowCheckpointOk.ok)
                            {
                                UserData.Instance.transcendNun += 1;
                            }
                        }
                        else
                        {
                            UserData.Instance.transcendNun += 1;
                        }

                    }
                }
            }
            if (!changeAdd && ballZ < markerZ)
            {
                changeAdd = true;
                // The latch re-arms even when no change is made, and the count never drops below
                // zero here.
                if (RunIngDlg.Instance != null && UserData.Instance.transcendNun > 0)
                {
                    if (UserData.Instance.gameType == "Checkpoint")
                    {
                        if (!UserData.Instance.NowCheckpointOk.ok)
                        {
                            UserData.Instance.transcendNun -= 1;
                        }
                    }
                    else
                    {
                        UserData.Instance.transcendNun -= 1;
                    }
                }
            }
        }
    }
}
