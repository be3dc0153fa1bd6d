// Stand-in for the Unity engine: the frame loop, time, coroutines and the console log. Only the host
// (the example and the tests) calls EngineLoop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class EngineLoop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static int frame;

        /// <summary>One frame: advances time, runs Start and Update of the active behaviours, then the coroutines.</summary>
        public static void Step(float dt)
        {
            frame++;
            Time.deltaTime = dt;
            Time.time += dt;

            var behaviours = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var behaviour in behaviours)
            {
                if (!behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.started = true;
                    behaviour.Send("Start");
                }
                if (behaviour.enabled && behaviour.gameObject.activeInHierarchy)
                    behaviour.Send("Update");
            }

            foreach (var coroutine in coroutines.ToList())
                if (coroutine.frame != frame && Time.time >= coroutine.until && coroutines.Contains(coroutine) && !coroutine.Resume())
                    coroutines.Remove(coroutine);
        }

        /// <summary>Forgets every object and coroutine and sets time back to 0.</summary>
        public static void Clear()
        {
            objects.Clear();
            coroutines.Clear();
            Time.time = 0f;
            Time.deltaTime = 0f;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public class Coroutine
    {
        internal readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        internal float until;
        internal int frame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        /// <summary>Runs to the next yield; false once the routine has ended.</summary>
        internal bool Resume()
        {
            frame = EngineLoop.frame;
            if (!routine.MoveNext())
                return false;
            until = routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0f;
            return true;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }
}
