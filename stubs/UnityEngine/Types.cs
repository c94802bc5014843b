// Stand-in for the Unity engine's value types, maths and small services (not a rebuild): only the members
// that the game's scripts and the example host call.
using System;

namespace UnityEngine {

    public struct Vector2 {
        public float x, y;

        public Vector2(float x, float y) {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3 {
        public float x, y, z;

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);

        public void Normalize() => this = magnitude > 1e-5f ? this * (1 / magnitude) : new Vector3();

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
    }

    // Euler angles in degrees, applied z, then x, then y, as in the engine.
    public struct Quaternion {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w) {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion Euler(float x, float y, float z) => Turn(y, 0, 1, 0) * Turn(x, 1, 0, 0) * Turn(z, 0, 0, 1);

        static Quaternion Turn(float degrees, float ax, float ay, float az) {
            float half = degrees * Mathf.Deg2Rad / 2, sin = MathF.Sin(half);
            return new Quaternion(ax * sin, ay * sin, az * sin, MathF.Cos(half));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public Vector3 eulerAngles {
            get => new Vector3(
                Degrees(MathF.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1))),
                Degrees(MathF.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y))),
                Degrees(MathF.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z))));
        }

        static float Degrees(float radians) => (radians * Mathf.Rad2Deg + 360) % 360;
    }

    public struct Color {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public struct Bounds {
        public Vector3 min, max;

        public Bounds(Vector3 center, Vector3 size) {
            min = center - size * 0.5f;
            max = center + size * 0.5f;
        }
    }

    public static class Mathf {
        public const float Rad2Deg = 180 / MathF.PI;
        public const float Deg2Rad = MathF.PI / 180;

        public static float Atan2(float y, float x) => MathF.Atan2(y, x);
    }

    public static class Random {
        /// <summary>
        /// NextDouble is below 1, so max is never returned, unlike Unity's float Range, which
        /// includes max.
        /// </summary>
        public static float Range(float min, float max) => min + (float)System.Random.Shared.NextDouble() * (max - min);
    }

    public static class Time {
        public static float deltaTime => Engine.FrameTime;
    }

    public class WaitForSeconds {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) {
            this.seconds = seconds;
        }
    }

    public static class Cursor {
        public static bool visible = true;
    }

    public static class Input {
        public static Vector3 mousePosition { get; internal set; }
    }

    public static class Debug {
        public static void Log(object message) {
            Engine.Log.Add(message.ToString());
            Console.WriteLine(message);
        }
    }

    // LoadLevel takes effect at the end of the frame.
    public static class Application {
        public static int loadedLevel { get; internal set; }

        public static void LoadLevel(int index) => Engine.pendingLevel = index;

        // No browser: the address goes to the log.
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute {
        internal readonly Type type;

        public RequireComponent(Type requiredComponent) {
            type = requiredComponent;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class DisallowMultipleComponent : Attribute {
    }
}
