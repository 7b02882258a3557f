// Stand-in for the Unity engine, which can't be had here: its static helpers, only the members the scripts in src/ call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get { return (float)Engine.time; } }
        public static float deltaTime { get { return 1f / 60; } }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        // max excluded; the bounds are swapped when min > max
        public static int Range(int min, int max)
        {
            return min <= max ? generator.Next(min, max) : generator.Next(max, min);
        }

        // both bounds included
        public static float Range(float min, float max)
        {
            return min + (max - min) * (float)(generator.Next() / (double)(int.MaxValue - 1));
        }
    }

    public static class Mathf
    {
        public static float Floor(float f)
        {
            return (float)Math.Floor(f);
        }

        public static int Abs(int value)
        {
            return Math.Abs(value);
        }

        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Math.Clamp(t, 0f, 1f);
        }
    }

    public enum KeyCode { A, E, H, K, L, M, V, Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9 }

    public static class Input
    {
        // true in the frame in which the key is released
        public static bool GetKeyUp(KeyCode key)
        {
            return Engine.keysUp.Contains(key);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Resources
    {
        static Dictionary<string, AudioClip> clips;

        // The clips are the .wav files under Assets/Resources/ beside the program, found by their path without regard to case.
        public static Object Load(string path)
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Assets", "Resources");
            clips ??= Directory.EnumerateFiles(folder, "*.wav", SearchOption.AllDirectories).ToDictionary(
                file => Path.ChangeExtension(Path.GetRelativePath(folder, file), null).Replace('\\', '/'),
                file => new AudioClip(file), StringComparer.OrdinalIgnoreCase);
            return clips.TryGetValue(path, out AudioClip clip) ? clip : null;
        }
    }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off, On }
}
