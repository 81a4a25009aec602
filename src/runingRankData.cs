/*
 * Orders entries by descending score, so a sort puts the highest score first and a null other
 * before any entry.
 */
using System;
using UnityEngine;

public class runingRankData : IComparable<runingRankData>
{
    public float score;

    public int CompareTo(runingRankData other)
    {
        if (other == null) return 1;
        return other.score.CompareTo(this.score);
    }
}
