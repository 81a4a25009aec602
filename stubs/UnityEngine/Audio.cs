// Part of a plain stand-in of the Unity engine (not Unity), for building and running the game on .NET.
namespace UnityEngine
{
    // Blank sound: a clip is a name.
    public class AudioClip : Object { }

    // Plays nothing; keeps the values and whether it would be playing.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        public bool playOnAwake = true;
        [System.NonSerialized] bool playing, paused, woke;
        public bool isPlaying => playing && !paused;

        public void Play() { playing = true; paused = false; }
        public void Stop() { playing = false; paused = false; }
        public void Pause() { paused = true; }
        public void UnPause() { paused = false; }

        internal override void Refresh()
        {
            bool on = isActiveAndEnabled;
            if (on && !woke && playOnAwake && clip != null) Play();
            woke = on;
            if (!on) playing = false;
        }
    }
}
