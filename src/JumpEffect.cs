/*
 * A pooled behaviour unit whose init and update hooks all do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

using JalveTia.Pool;
public class JumpEffect : Pooled_BehaviorUnit {
    protected override void OnInitFirst() {
    }
    protected override void OnInitSecond() {
    }

    protected override void OnUpdate() {
    }
}
