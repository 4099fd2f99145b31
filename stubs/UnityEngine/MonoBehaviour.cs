// Stand-in for the Unity engine: MonoBehaviour (a script of the game, whose Start, Update, OnDestroy
// and OnApplicationPause are found by name, private ones too, as Unity does) and its
// coroutines with the yield instructions WaitForSeconds, WaitForEndOfFrame, WaitForFixedUpdate, a WWW,
// a nested IEnumerator or another Coroutine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        [EngineState] internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(this, routine);
            Engine.AddCoroutine(co);
            co.Step();
            return co;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null)
            {
                routine.done = true;
            }
        }

        public void StopCoroutine(IEnumerator routine)
        {
            Engine.StopCoroutines(c => c.owner == this && c.root == routine);
        }

        public void StopAllCoroutines()
        {
            Engine.StopCoroutines(c => c.owner == this);
        }

        internal override void OnAttached()
        {
            Engine.AddBehaviour(this);
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>Resumes after the frame's Updates and coroutines.</summary>
    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    /// <summary>Resumes on the next frame (there is no separate physics step here).</summary>
    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    /// <summary>A running coroutine: a stack of IEnumerators (nested ones on top) and what it waits for.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator root;
        private readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        private object waitingFor;
        private int readyFrame;
        private float resumeAt;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            root = routine;
            stack.Push(routine);
        }

        internal bool WaitsForEndOfFrame
        {
            get { return waitingFor is WaitForEndOfFrame; }
        }

        internal bool Ready
        {
            get
            {
                if (done || Engine.FrameCount < readyFrame)
                {
                    return false;
                }
                switch (waitingFor)
                {
                    case WaitForSeconds _:
                        return Time.time >= resumeAt;
                    case WWW www:
                        return www.isDone;
                    case Coroutine other:
                        return other.done;
                    default:
                        return true;
                }
            }
        }

        /// <summary>Runs the coroutine up to its next yield (or its end).</summary>
        internal void Step()
        {
            if (owner == null || !owner.gameObject.activeInHierarchy)
            {
                done = true;
                return;
            }
            try
            {
                while (!done)
                {
                    IEnumerator top = stack.Peek();
                    if (!top.MoveNext())
                    {
                        stack.Pop();
                        if (stack.Count == 0)
                        {
                            done = true;
                        }
                        continue;
                    }
                    object current = top.Current;
                    if (current is IEnumerator nested)
                    {
                        stack.Push(nested);
                        continue;
                    }
                    Wait(current);
                    return;
                }
            }
            catch (Exception e)
            {
                done = true;
                Debug.LogException(e);
            }
        }

        private void Wait(object current)
        {
            waitingFor = current;
            // The end of this frame when yielded before it; anything else waits at least for the next frame.
            readyFrame = current is WaitForEndOfFrame && Engine.InFrame && !Engine.InEndOfFrame ? Engine.FrameCount : Engine.FrameCount + 1;
            if (current is WaitForSeconds w)
            {
                resumeAt = Time.time + w.seconds;
            }
        }
    }

    /// <summary>Unity's messages: methods of a MonoBehaviour found by name, private ones too.</summary>
    internal static class Messages
    {
        private static readonly Dictionary<(Type, string, int), MethodInfo> cache = new Dictionary<(Type, string, int), MethodInfo>();

        internal static MethodInfo Find(Type type, string name, int parameterCount)
        {
            lock (cache)
            {
                if (cache.TryGetValue((type, name, parameterCount), out MethodInfo found))
                {
                    return found;
                }
                for (Type t = type; found == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (m.Name == name && m.GetParameters().Length == parameterCount)
                        {
                            found = m;
                            break;
                        }
                    }
                }
                cache[(type, name, parameterCount)] = found;
                return found;
            }
        }

        /// <summary>Calls the message if the behaviour has it; an exception is logged, not thrown (as Unity does).</summary>
        internal static void Send(MonoBehaviour mb, string name, params object[] args)
        {
            MethodInfo m = Find(mb.GetType(), name, args.Length);
            if (m != null)
            {
                Invoke(mb, m, args.Length == 0 ? null : args);
            }
        }

        internal static void Invoke(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            try
            {
                // Start (and other messages) may be coroutines.
                if (m.Invoke(mb, args) is IEnumerator routine)
                {
                    mb.StartCoroutine(routine);
                }
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
        }
    }
}
