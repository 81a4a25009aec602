/*
 * Pooled unit that, once enabled, counts frames in OnUpdate and calls restore() on every 120th
 * frame while countDown stays set.
 */
using UnityEngine;

public class SpeedItem : JalveTia.Pool.Pooled_BehaviorUnit {
	private int time=0;
	private bool countDown = false;
	protected override void OnInitFirst() {
    }
    protected override void OnInitSecond() {
    }

	private void OnEnable() {
		time = 0;
		countDown = true;
	}

	protected override void OnUpdate() {
		if(countDown)
		{
			time++;
			if(time % 120 == 0)
			{
				restore();
			}
		}
	}
}
