/*
 * Pooled one-shot sound: PlayAudio plays a clip, and the item calls restore() after every 200
 * OnUpdate calls since it was last enabled.
 */
using JalveTia.Comp;
using JalveTia.Pool;
using UnityEngine;

public class AudioItem :Pooled_BehaviorUnit
{

    private int time;
    private bool countDown;
    [Header("音乐")]
    public AudioSource mAudio;

    protected override void OnInitFirst()
    {
        
    }

    protected override void OnInitSecond()
    {
        
    }

    private void OnEnable()
    {
        time = 0;
        countDown = true;
    }

    public void PlayAudio(AudioClip _name)
    {

        mAudio.clip = _name;
        mAudio.Play();
    }

    protected override void OnUpdate()
    {
        if (countDown)
        {
            // OnEnable resets the count to 0, so a reused item waits the full 200 calls.
            time++;

            if (time %  200  == 0)
            {
                restore();
            }
        }
    }


}
