/*
 * Declares what a pooled object must provide: its state, a holder list reference and a reset, plus
 * idle and work pool kinds.
 */
using JalveTia.Pool;
using JalveTia.Comp;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace JalveTia.Pool
{
    public interface Pool_Unit
    {
        Pool_UnitState state();
        void setParentList(System.Object parentList);
        void restore();
    }
    public enum Pool_Type
    {
        Idle,
        Work
    }
}
