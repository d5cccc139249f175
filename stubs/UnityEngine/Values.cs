// A stand-in for the Unity engine: the value types, input, time and the other static calls that
// the scripts make.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 up
        {
            get { return new Vector2(0.0f, 1.0f); }
        }

        public static Vector2 operator *(Vector2 v, float d)
        {
            return new Vector2(v.x * d, v.y * d);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 up
        {
            get { return new Vector3(0.0f, 1.0f, 0.0f); }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator *(Vector3 v, float d)
        {
            return new Vector3(v.x * d, v.y * d, v.z * d);
        }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 toTarget = target + current * -1.0f;
            float distance = MathF.Sqrt(toTarget.x * toTarget.x + toTarget.y * toTarget.y + toTarget.z * toTarget.z);
            if (distance <= maxDistanceDelta)
            {
                return target;
            }
            return current + toTarget * (maxDistanceDelta / distance);
        }

        /// <summary>
        /// The parts print without fixed decimals, as in "(6, -4, 0)". Unity prints a fixed number
        /// of decimals.
        /// </summary>
        public override string ToString()
        {
            return "(" + x + ", " + y + ", " + z + ")";
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity
        {
            // This Quaternion holds no parts at all. Unity's identity holds (0, 0, 0, 1).
            get { return new Quaternion(); }
        }
    }

    /// <summary>
    /// A colour is only a name for printing here. Unity's Color holds red, green, blue and alpha
    /// values.
    /// </summary>
    public struct Color
    {
        private readonly string colorName;

        private Color(string colorName)
        {
            this.colorName = colorName;
        }

        public static Color red
        {
            get { return new Color("red"); }
        }

        public static Color green
        {
            get { return new Color("green"); }
        }

        public static Color black
        {
            get { return new Color("black"); }
        }

        public override string ToString()
        {
            return colorName;
        }
    }

    public static class Random
    {
        private static readonly System.Random generator = new System.Random();

        // Both ends included.
        public static float Range(float min, float max)
        {
            return min + (max - min) * generator.Next(0, (1 << 24) + 1) / (1 << 24);
        }

        // The max excluded.
        public static int Range(int min, int max)
        {
            return generator.Next(min, max);
        }
    }

    public enum KeyCode
    {
        Return,
        Escape,
        Mouse0
    }

    public static class Input
    {
        internal static KeyCode[] keysDown = new KeyCode[0];

        public static bool anyKeyDown { get; internal set; }

        public static string inputString { get; internal set; } = string.Empty;

        public static bool GetKeyDown(KeyCode key)
        {
            return Array.IndexOf(keysDown, key) >= 0;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Application
    {
        public static void Quit()
        {
            Console.WriteLine("Application: quits");
            Engine.quit = true;
        }

        public static void LoadLevel(int index)
        {
            Engine.level = index;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine("Debug: " + message);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TextArea : Attribute
    {
        public TextArea(int minLines, int maxLines)
        {
        }
    }
}
