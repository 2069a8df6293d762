// Stand-in for Unity: the engine's frame loop, at a fixed frame of 1/30 s of game time. Each frame runs Start for
// behaviours new to the scene, then Update, due InvokeRepeating calls, coroutines whose wait has run out, the
// animators' transitions, and last a pending scene load, which the host program carries out.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class FrameLoop
    {
        internal const float FrameTime = 1f / 30f;

        internal class Repeat
        {
            internal MonoBehaviour behaviour;
            internal string method;
            internal double due;
            internal float rate;
        }

        class Routine
        {
            internal IEnumerator steps;
            internal double resumeAt;
            internal int startFrame;
        }

        static int frame;
        internal static double Now => frame / 30.0;
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Repeat> invokes = new List<Repeat>();
        internal static readonly List<Animator> animators = new List<Animator>();
        static readonly List<MonoBehaviour> started = new List<MonoBehaviour>();
        static readonly List<Routine> routines = new List<Routine>();
        internal static string pendingScene;

        // The host builds the scene of that name when a script loads it.
        public static Action<string> loadScene;

        public static void RunFrame()
        {
            frame++;
            foreach (MonoBehaviour behaviour in behaviours.Except(started).ToList())
            {
                started.Add(behaviour);
                Call(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in behaviours.ToList())
            {
                Call(behaviour, "Update");
            }
            foreach (Repeat repeat in invokes.Where(i => i.due <= Now + 1e-9).ToList())
            {
                if (!invokes.Contains(repeat))
                {
                    continue;
                }
                Call(repeat.behaviour, repeat.method);
                repeat.due += repeat.rate;
            }
            foreach (Routine routine in routines.Where(r => r.startFrame < frame && r.resumeAt <= Now + 1e-9).ToList())
            {
                routines.Remove(routine);
                Step(routine.steps);
            }
            foreach (Animator animator in animators.ToList())
            {
                animator.TakeTransitions();
            }
            if (pendingScene != null)
            {
                string scene = pendingScene;
                Clear();
                loadScene(scene);
            }
        }

        // Stops the scene's behaviours with their invokes, coroutines and animators.
        public static void Clear()
        {
            pendingScene = null;
            behaviours.Clear();
            started.Clear();
            invokes.Clear();
            routines.Clear();
            animators.Clear();
        }

        internal static void Step(IEnumerator steps)
        {
            if (steps.MoveNext())
            {
                float wait = steps.Current is WaitForSeconds w ? w.seconds : 0;
                routines.Add(new Routine { steps = steps, resumeAt = Now + wait, startFrame = frame });
            }
        }

        static void Call(MonoBehaviour behaviour, string method)
        {
            behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}
