// Part of a plain stand-in of the Unity engine (not Unity), for building and running the game on .NET.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, enabledCalled, started;

        // Awake on first becoming active, then OnEnable / OnDisable as active-and-enabled changes.
        internal override void Refresh()
        {
            if (destroyed || gameObject == null) return;
            bool active = gameObject.activeInHierarchy;
            if (active && !awoken)
            {
                awoken = true;
                Host.Call(this, "Awake");
                if (destroyed) return;
                active = gameObject.activeInHierarchy;
            }
            if (active && enabled && !enabledCalled)
            {
                enabledCalled = true;
                Host.Call(this, "OnEnable");
            }
            else if ((!active || !enabled) && enabledCalled)
            {
                enabledCalled = false;
                Host.Call(this, "OnDisable");
            }
            if (!gameObject.activeInHierarchy) StopAllCoroutines();
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = this, root = routine };
            c.stack.Push(routine);
            Host.coroutines.Add(c);
            c.Advance();
            return c;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null) routine.done = true;
        }
        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine c in Host.coroutines) if (c.owner == this && c.root == routine) c.done = true;
        }
        public void StopAllCoroutines()
        {
            foreach (Coroutine c in Host.coroutines) if (c.owner == this) c.done = true;
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator root;
        internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        internal object wait;
        internal int frame;
        internal double until;

        internal bool Ready()
        {
            switch (wait)
            {
                case WaitForSeconds _: return Time.frameCount > frame && Host.time >= until - 1e-6;
                case Coroutine c: return c.done;
                case AsyncOperation op: return op.isDone && Time.frameCount > frame;
                default: return Time.frameCount > frame;
            }
        }

        // Runs until the next yield that waits, or the end.
        internal void Advance()
        {
            while (!done)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); done = true; return; }
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count == 0)
                    {
                        done = true;
                        // a coroutine waiting on this one goes on at once
                        foreach (Coroutine c in Host.coroutines.ToArray())
                            if (c.wait == this && !c.done && !c.owner.destroyed) c.Advance();
                        return;
                    }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator e2) { stack.Push(e2); continue; }
                wait = y;
                frame = Time.frameCount;
                if (y is WaitForSeconds w) until = Host.time + w.seconds;
                return;
            }
        }
    }
}
