/*
 * Distinguishes the two collectible item kinds, gold and pig.
 */
using UnityEngine;

public enum ItemType
{
    [Header("金元宝")]
    Gold,
    [Header("猪")]
    Pig
}
