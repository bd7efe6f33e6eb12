// Stand-in for the Unity engine (not the engine itself): its value types, attributes and static
// services, with only the members that the game's scripts call. See README.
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

        public float sqrMagnitude
        {
            get { return x * x + y * y; }
        }

        public static float Distance(Vector2 a, Vector2 b)
        {
            return (float)Math.Sqrt(new Vector2(a.x - b.x, a.y - b.y).sqrMagnitude);
        }

        public static Vector2 operator +(Vector2 a, Vector2 b)
        {
            return new Vector2(a.x + b.x, a.y + b.y);
        }

        public static Vector2 operator *(Vector2 a, float d)
        {
            return new Vector2(a.x * d, a.y * d);
        }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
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

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }
    }

    public struct Quaternion
    {
    }

    public static class Mathf
    {
        public static int FloorToInt(float f)
        {
            return (int)Math.Floor(f);
        }
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    public class HideInInspectorAttribute : Attribute
    {
    }

    public enum KeyCode
    {
        E = 101
    }

    /// <summary>
    /// Answers what the host set for the current frame.
    /// </summary>
    public static class Input
    {
        internal static Vector2 axes;
        internal static KeyCode[] keys = new KeyCode[0];

        /// <summary>
        /// An axis other than Horizontal or Vertical gives 0 here; Unity throws for an axis that is
        /// not set up.
        /// </summary>
        public static float GetAxisRaw(string axisName)
        {
            if (axisName == "Horizontal")
                return axes.x;
            if (axisName == "Vertical")
                return axes.y;
            return 0;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return Array.IndexOf(keys, key) >= 0;
        }
    }

    public static class Time
    {
        /// <summary>
        /// This stub returns a fixed frame length; in Unity, deltaTime is measured each frame and
        /// fixedDeltaTime is a separate setting.
        /// </summary>
        public static float deltaTime
        {
            get { return Host.frameTime; }
        }

        public static float fixedDeltaTime
        {
            get { return Host.frameTime; }
        }
    }

    public static class Application
    {
        public static void Quit()
        {
            Host.quit = true;
        }
    }
}
