// Stand-in for the Unity engine, which can't be had here: its player loop, run on a simulated clock as fast as the
// machine goes, with frames of 1/60 s and the keys released at given times.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
        internal static int frame;
        internal static double time { get { return frame / 60.0; } }

        // An empty world at time 0.
        public static void Reset()
        {
            components.Clear();
            keysUp.Clear();
            frame = 0;
        }

        // Runs the frames of the next `seconds`; each key is released, and each call made, in the first frame at or after its time.
        public static void Run(float seconds, IEnumerable<(float time, KeyCode key)> keys = null, IEnumerable<(float time, Action call)> calls = null)
        {
            List<(float time, KeyCode key)> keysLeft = keys?.ToList() ?? new List<(float time, KeyCode key)>();
            List<(float time, Action call)> callsLeft = calls?.ToList() ?? new List<(float time, Action call)>();
            for (int end = frame + (int)Math.Round(seconds * 60.0); frame < end; frame++)
            {
                foreach (AudioSource source in components.OfType<AudioSource>().ToList()) source.Advance(1 / 60.0);
                keysUp.Clear();
                keysUp.UnionWith(TakeDue(keysLeft));
                for (int i = 0; i < components.Count; i++)
                {
                    if (components[i] is MonoBehaviour script && !script.started)
                    {
                        script.started = true;
                        script.Call("Start", null);
                    }
                }
                foreach (Action call in TakeDue(callsLeft)) call();
                List<MonoBehaviour> scripts = components.OfType<MonoBehaviour>().ToList();
                foreach (MonoBehaviour script in scripts.Where(s => s.enabled)) script.Call("Update", null);
                foreach (MonoBehaviour script in scripts) script.RunInvokes();
                foreach (MonoBehaviour script in scripts) script.RunCoroutines();
            }
        }

        static List<T> TakeDue<T>(List<(float time, T item)> left)
        {
            List<T> due = left.Where(e => e.time <= time + 1e-6).Select(e => e.item).ToList();
            left.RemoveAll(e => e.time <= time + 1e-6);
            return due;
        }
    }
}
