/*
 * Lists the three item colors: blue, red and black.
 */
using UnityEngine;

public enum ItemColor
{
    Blue,
    Red,
    Black
}
