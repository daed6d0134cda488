// Stand-in for the Unity engine (not Unity itself): the vector, rotation and colour types that src/ uses.
using System;

namespace UnityEngine {

    public struct Vector2 {
        public float x;
        public float y;

        public Vector2(float x, float y) {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3 {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b) {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static implicit operator Vector3(Vector2 v) {
            return new Vector3(v.x, v.y, 0f);
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }
    }

    public struct Quaternion {
        public float x;
        public float y;
        public float z;
        public float w;
        /// <summary>
        /// identity here, like Color.white, is a writable static field; Unity exposes both as
        /// read-only properties.
        /// </summary>
        public static Quaternion identity = new Quaternion { w = 1f };

        // Component-wise blend, then normalised.
        public static Quaternion Lerp(Quaternion a, Quaternion b, float t) {
            t = Math.Clamp(t, 0f, 1f);
            Quaternion q = new Quaternion { x = a.x + (b.x - a.x) * t, y = a.y + (b.y - a.y) * t, z = a.z + (b.z - a.z) * t, w = a.w + (b.w - a.w) * t };
            float length = MathF.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return new Quaternion { x = q.x / length, y = q.y / length, z = q.z / length, w = q.w / length };
        }
    }

    public struct Color {
        public float r;
        public float g;
        public float b;
        public float a;
        public static Color white = new Color { r = 1f, g = 1f, b = 1f, a = 1f };
    }

    public static class Mathf {
        public static int RoundToInt(float f) {
            return (int)Math.Round(f);
        }

        public static int CeilToInt(float f) {
            return (int)Math.Ceiling(f);
        }

        public static int Abs(int value) {
            return Math.Abs(value);
        }
    }
}
