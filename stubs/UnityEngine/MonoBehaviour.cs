// Stand-in for the Unity engine: MonoBehaviour and the frame loop that does the engine's part,
// on simulated time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(string methodName)
        {
            var routine = new FrameLoop.Routine { owner = this, name = methodName, body = (IEnumerator)Call(methodName) };
            FrameLoop.routines.Add(routine);
            FrameLoop.Step(routine);
        }

        public void StopCoroutine(string methodName) => FrameLoop.routines.RemoveAll(r => r.owner == this && r.name == methodName);

        public void Invoke(string methodName, float time) => FrameLoop.invokes.Add((this, methodName, FrameLoop.now + FrameLoop.Ms(time)));

        internal object Call(string methodName) =>
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
    }

    /// <summary>
    /// Frames of a fixed length: each one calls Start once and then Update on the components of
    /// the active objects, resumes the coroutines whose wait is over and runs the Invoke calls due.
    /// </summary>
    public static class FrameLoop
    {
        public const float FrameSeconds = 0.02f;
        static readonly long FrameMs = Ms(FrameSeconds);

        internal class Routine
        {
            public MonoBehaviour owner;
            public string name;
            public IEnumerator body;
            public long wake;
        }

        // Milliseconds; the first frame is at 0, and between frames it is the time of the last.
        internal static long now = -FrameMs;
        internal static readonly List<Routine> routines = new();
        internal static readonly List<(MonoBehaviour owner, string method, long due)> invokes = new();

        /// <summary>The time of the last frame, in seconds.</summary>
        public static double Seconds => now / 1000.0;

        internal static long Ms(float seconds) => (long)Math.Round(seconds * 1000.0);

        public static void Run(float seconds)
        {
            for (long frames = Ms(seconds) / FrameMs; frames > 0; frames--)
            {
                now += FrameMs;
                var behaviours = GameObject.all.Where(g => g.activeSelf && !g.destroyed)
                    .SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
                foreach (var behaviour in behaviours.Where(b => !b.started && b.Alive))
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
                foreach (var behaviour in behaviours.Where(b => b.Alive))
                    behaviour.Call("Update");

                routines.RemoveAll(r => !r.owner.Alive);
                foreach (var routine in routines.Where(r => r.wake <= now).ToList())
                    if (routines.Contains(routine))
                        Step(routine);
                foreach (var invoke in invokes.Where(i => i.due <= now).ToList())
                {
                    invokes.Remove(invoke);
                    if (invoke.owner.Alive)
                        invoke.owner.Call(invoke.method);
                }
            }
        }

        // Runs a coroutine up to its next yield, a WaitForSeconds, or to its end.
        internal static void Step(Routine routine)
        {
            if (routine.body.MoveNext())
                routine.wake = now + Ms(((WaitForSeconds)routine.body.Current).seconds);
            else
                routines.Remove(routine);
        }
    }
}
