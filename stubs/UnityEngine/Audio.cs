// Part of a plain stand-in of the Unity engine (not Unity), for building and running the game on .NET.
namespace UnityEngine
{
    // Blank sound: a clip is a name.
    public class AudioClip : Object { }

    // Plays nothing; keeps the values.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        public bool playOnAwake = true;

        public void Play() { }
        public void Stop() { }
        public void Pause() { }
        public void UnPause() { }
    }
}
