/*
 * Forwards trigger hits on the ball to its player by layer. Jump pads start a jump and obstacles
 * kill; speed pads grant the boost only while playerSpeed is at most maxSpeed.
 */
using UnityEngine;

public class Ball : MonoBehaviour
{
    [SerializeField]
    private BasePlayer player;


    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.layer == Layer.Item_Jump)
        {
            player.Jump();
        }
        else
        if (other.gameObject.layer == Layer.Item_Obs)
        {
            player.Die();
        }
        else if (other.gameObject.layer == Layer.IncreaseSpeed)
        {
            if (player.playerSpeed <= player.maxSpeed)
            {
                player.SpeedUp();
            }
        }
    }



    private void OnCollisionEnter(Collision collision)
    {
        Debug.Log("OnCollisionEnter");
    }
}
