// Stand-in for Unity's time, input, logging, randomness, maths helpers, application and editor gizmos.
using System;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode
    {
        A,
        D,
        S,
        W,
        Space
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }

        public static float fixedTime { get; internal set; }
    }

    public static class Input
    {
        private static KeyCode[] _held = new KeyCode[0];

        private static bool _firstFrame;

        public static void Hold(params KeyCode[] keys)
        {
            _held = keys;
            _firstFrame = true;
        }

        public static bool GetKey(KeyCode key)
        {
            return _held.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            // True for every held key from Hold until the next frame ends, even one already held;
            // Unity gives true only on the frame a key is first pressed.
            return _firstFrame && GetKey(key);
        }

        internal static void EndFrame()
        {
            _firstFrame = false;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Random
    {
        private static System.Random _generator = new System.Random();

        public static void InitState(int seed)
        {
            _generator = new System.Random(seed);
        }

        public static int Range(int minInclusive, int maxExclusive)
        {
            return _generator.Next(minInclusive, maxExclusive);
        }
    }

    public static class Mathf
    {
        public const float PI = (float) Math.PI;

        public static float Sin(float f)
        {
            return (float) Math.Sin(f);
        }

        public static float Abs(float f)
        {
            return Math.Abs(f);
        }
    }

    public static class Application
    {
        public static bool hasQuit { get; internal set; }

        public static void Quit()
        {
            hasQuit = true;
        }
    }

    public static class Gizmos
    {
        public static Color color { get; set; }

        /// <summary>
        /// These draw nothing, unlike Unity, which draws them in the editor's Scene view.
        /// </summary>
        public static void DrawWireSphere(Vector3 center, float radius)
        {
        }

        public static void DrawWireCube(Vector3 center, Vector3 size)
        {
        }

        public static void DrawIcon(Vector3 center, string name)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}
