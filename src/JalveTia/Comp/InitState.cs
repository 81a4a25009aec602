using UnityEngine;

namespace JalveTia.Comp
{
    /// <summary>
    /// Setup stages in order; comparisons by value rely on this ascending sequence.
    /// </summary>
    public enum InitState
    {
        NothingInited,
        FirstInited, //only inited the base value
        SecondInited //all inited, follow the ariable parameter
    }
}
