/*
 * Names the game's sound effects by identifier, from jumping to coin pickup.
 */
using UnityEngine;

public enum AudioId
{
    JumpAudio,
    CollectAudio,
    FallGroundAudio,
    RunAudio,
    DieAudio,
    EatCoin
}
