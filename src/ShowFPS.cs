/*
 * Shows frames per second averaged over real-time intervals of about UpdateInterval. Frames are
 * counted until the interval passes, then divided by the elapsed time: 31 frames in 0.52 s gives
 * 59.62. The text is rewritten every frame but changes only after each interval.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowFPS : MonoBehaviour {

    private float _lastInterval;                                                 // Last interval end time
    private int _frames;                                                         // Frames over current interval
    private float _fps;
    public Text FPS;

    public float UpdateInterval = 0.5f;

    private void Start()
    {
        Application.targetFrameRate = 60;
        _frames = 0;
    }

    void Update()
    {
        ++_frames;
        if (Time.realtimeSinceStartup > _lastInterval + UpdateInterval)
        {
            _fps =  _frames / (Time.realtimeSinceStartup - _lastInterval);
            _frames = 0;
            _lastInterval = Time.realtimeSinceStartup;
        }

     
        FPS.text = _fps.ToString("f2");
      
    }
}
