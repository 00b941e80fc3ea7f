// Stand-in for the Unity engine: its frame loop, time, saved preferences and application.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    // The engine's frame loop, driven by the host program: Start once, then Update, on each enabled
    // MonoBehaviour of an active GameObject, then the running coroutines.
    public static class Engine
    {
        private const BindingFlags Messages = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        private static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static float time;

        private class Coroutine
        {
            public IEnumerator routine;
            public float resumeAt;
        }

        internal static void Add(MonoBehaviour behaviour)
        {
            behaviours.Add(behaviour);
        }

        // Loading a scene unloads the objects of the one before.
        internal static void Unload()
        {
            behaviours.Clear();
            started.Clear();
            coroutines.Clear();
        }

        internal static void StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { routine = routine };
            if (Step(coroutine))
            {
                coroutines.Add(coroutine);
            }
        }

        public static void Frame(float deltaTime)
        {
            time += deltaTime;
            Time.deltaTime = deltaTime;
            foreach (var behaviour in behaviours.ToArray())
            {
                if (behaviour.enabled && behaviour.gameObject.activeSelf)
                {
                    if (started.Add(behaviour))
                    {
                        Send(behaviour, "Start");
                    }
                    Send(behaviour, "Update");
                }
            }
            foreach (var coroutine in coroutines.ToArray())
            {
                if (time >= coroutine.resumeAt && !Step(coroutine))
                {
                    coroutines.Remove(coroutine);
                }
            }
        }

        private static void Send(MonoBehaviour behaviour, string message)
        {
            behaviour.GetType().GetMethod(message, Messages, null, Type.EmptyTypes, null)?.Invoke(behaviour, null);
        }

        // Runs the coroutine to its next yield; false once it has ended.
        private static bool Step(Coroutine coroutine)
        {
            if (!coroutine.routine.MoveNext())
            {
                return false;
            }
            // A yield of null or of anything other than WaitForSeconds resumes at the current
            // time, so a coroutine started during Update runs again in that same Frame's coroutine
            // pass, while Unity waits for the next frame.
            coroutine.resumeAt = coroutine.routine.Current is WaitForSeconds wait ? time + wait.seconds : time;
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

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    // Kept in memory for the run; a key never set reads 0.
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return ints.TryGetValue(key, out var value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static void DeleteAll()
        {
            ints.Clear();
        }
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit()
        {
            // This only raises quitting and the run goes on, unlike Unity's player, where Quit
            // also ends the application.
            quitting?.Invoke();
        }
    }
}
