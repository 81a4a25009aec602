// Part of a plain stand-in of the Unity engine (not Unity), for building and running the game on .NET.
using System.Collections.Generic;

namespace UnityEngine
{
    // Blank art: a clip is a name, a length, and its events.
    public sealed class AnimationClip : Object
    {
        /// <summary>
        /// A plain settable field, unlike Unity, where length is read-only and comes from the
        /// clip's curves.
        /// </summary>
        public float length;
        List<AnimationEvent> list = new List<AnimationEvent>();
        public void AddEvent(AnimationEvent evt) => list.Add(evt);

        // Advances a playing clip from t by dt; sends the events passed on the way. False when it ends.
        internal bool Advance(GameObject go, ref float t, float dt)
        {
            float from = t;
            t += dt;
            foreach (AnimationEvent e in list.ToArray())
                if ((e.time > from || (from == 0 && e.time <= 0)) && e.time <= t && go.activeInHierarchy) e.Send(go);
            return t < length;
        }
    }

    public sealed class AnimationEvent
    {
        public string functionName = "";
        public float time;
        public string stringParameter = "";

        // SendMessage to the object, with the parameter the receiving method takes.
        internal void Send(GameObject go)
        {
            bool found = false;
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
                var m = Host.FindMethod(mb.GetType(), functionName);
                if (m == null) continue;
                var ps = m.GetParameters();
                object arg = ps.Length == 0 ? null
                    : ps[0].ParameterType == typeof(string) ? stringParameter
                    : (object)this;
                found |= Host.CallMessage(mb, functionName, arg);
            }
            if (!found) Debug.LogError("AnimationEvent '" + functionName + "' on object '" + go.name + "' has no receiver!");
        }
    }

    // Legacy animation, in scaled time; clips play once.
    public sealed class Animation : Behaviour
    {
        public AnimationClip clip;
        public bool playAutomatically = true;
        List<string> names = new List<string>();
        List<AnimationClip> clips = new List<AnimationClip>();
        [System.NonSerialized] AnimationClip cur;
        [System.NonSerialized] string curName;
        [System.NonSerialized] float t;
        [System.NonSerialized] bool on;

        public void AddClip(AnimationClip clip, string newName)
        {
            names.Add(newName);
            clips.Add(clip);
        }

        public bool IsPlaying(string name) => cur != null && curName == name;

        public bool Play() => clip != null && Begin(clip, clip.name);
        public bool Play(string animation)
        {
            int i = names.IndexOf(animation);
            if (i >= 0) return Begin(clips[i], animation);
            if (clip != null && clip.name == animation) return Begin(clip, animation);
            Debug.LogError("The animation state " + animation + " could not be played because it couldn't be found!");
            return false;
        }

        public void Stop() { cur = null; curName = null; }
        public void Stop(string name) { if (curName == name) Stop(); }

        bool Begin(AnimationClip c, string n)
        {
            if (!isActiveAndEnabled) return false;
            cur = c;
            curName = n;
            t = 0;
            return true;
        }

        internal void Tick(float dt)
        {
            if (cur != null && !cur.Advance(gameObject, ref t, dt)) Stop();
        }

        internal override void Refresh()
        {
            bool now = isActiveAndEnabled;
            if (now && !on && playAutomatically) Play();
            if (!now) Stop();
            on = now;
        }
    }

    public enum AnimatorUpdateMode { Normal, AnimatePhysics, UnscaledTime }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips = new AnimationClip[0];
    }

    // Parameters kept as values; the controller's first clip plays once on enable, in its update mode.
    public sealed class Animator : Behaviour
    {
        public float speed = 1f;
        public AnimatorUpdateMode updateMode;
        public RuntimeAnimatorController runtimeAnimatorController;
        [System.NonSerialized] HashSet<string> triggers = new HashSet<string>();
        [System.NonSerialized] AnimationClip cur;
        [System.NonSerialized] float t;
        [System.NonSerialized] bool on;

        /// <summary>
        /// Only records the name; Tick and Refresh never read the set, so no transition follows,
        /// unlike Unity, where a trigger drives the controller's state transitions.
        /// </summary>
        public void SetTrigger(string name) => triggers.Add(name);

        internal void Tick()
        {
            float dt = (updateMode == AnimatorUpdateMode.UnscaledTime ? Time.unscaledDeltaTime : Time.deltaTime) * speed;
            if (cur != null && !cur.Advance(gameObject, ref t, dt)) cur = null;
        }

        internal override void Refresh()
        {
            bool now = isActiveAndEnabled;
            if (now && !on && runtimeAnimatorController != null && runtimeAnimatorController.animationClips.Length > 0)
            {
                cur = runtimeAnimatorController.animationClips[0];
                t = 0;
            }
            if (!now) cur = null;
            on = now;
        }
    }
}
