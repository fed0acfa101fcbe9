// Stand-in for the Unity engine, written from the game's calls: vectors, rotations, colours,
// rectangles and the maths and random helpers.
using System;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        // t is clamped to 0..1.
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Mathf.Clamp01(t);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        // Equal when less than 0.00001 apart.
        public static bool operator ==(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return d.x * d.x + d.y * d.y + d.z * d.z < 1e-10f;
        }

        public static bool operator !=(Vector3 a, Vector3 b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Vector3 v && this == v;
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(x, y, z);
        }

        public override string ToString()
        {
            // Prints up to two decimals and drops trailing zeros, as in (1, 0.5, 0), unlike Unity,
            // which prints a fixed number of decimals for every component.
            return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity
        {
            get { return new Quaternion(0, 0, 0, 1); }
        }

        // Degrees about z, then x, then y.
        public static Quaternion Euler(float x, float y, float z)
        {
            double h = Math.PI / 360;
            Quaternion qx = new Quaternion((float)Math.Sin(x * h), 0, 0, (float)Math.Cos(x * h));
            Quaternion qy = new Quaternion(0, (float)Math.Sin(y * h), 0, (float)Math.Cos(y * h));
            Quaternion qz = new Quaternion(0, 0, (float)Math.Sin(z * h), (float)Math.Cos(z * h));
            return qy * qx * qz;
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        // Turns the vector by the rotation.
        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            float dot = q.x * v.x + q.y * v.y + q.z * v.z;
            float uu = q.x * q.x + q.y * q.y + q.z * q.z;
            float s = q.w * q.w - uu;
            return new Vector3(
                2 * dot * q.x + s * v.x + 2 * q.w * (q.y * v.z - q.z * v.y),
                2 * dot * q.y + s * v.y + 2 * q.w * (q.z * v.x - q.x * v.z),
                2 * dot * q.z + s * v.z + 2 * q.w * (q.x * v.y - q.y * v.x));
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static implicit operator Color(Color32 c)
        {
            return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public static class Mathf
    {
        public static float Clamp01(float value)
        {
            return value < 0 ? 0 : value > 1 ? 1 : value;
        }

        // Halves round to the even number.
        public static int RoundToInt(float f)
        {
            return (int)Math.Round(f);
        }

        public static int Min(int a, int b)
        {
            return a < b ? a : b;
        }

        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Clamp01(t);
        }
    }

    public static class Random
    {
        static System.Random source = new System.Random();

        /// <summary>
        /// A seed gives System.Random's sequence, so the values drawn after it differ from those
        /// Unity gives for the same seed.
        /// </summary>
        public static void InitState(int seed)
        {
            source = new System.Random(seed);
        }

        // The upper bound is excluded.
        public static int Range(int min, int max)
        {
            return min < max ? source.Next(min, max) : min;
        }

        // Both bounds are included.
        public static float Range(float min, float max)
        {
            return min + (max - min) * source.Next((1 << 24) + 1) / (1 << 24);
        }
    }
}
