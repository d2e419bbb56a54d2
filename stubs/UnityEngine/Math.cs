// Stand-in for UnityEngine's value types and maths: Vector2, Vector3, Quaternion, Color, Mathf
// and Random.
using System;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##})", x, y);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public Vector3(float x, float y) : this(x, y, 0)
        {
        }

        public static Vector3 zero
        {
            get { return new Vector3(0, 0, 0); }
        }

        public float magnitude
        {
            get { return (float)Math.Sqrt(x * x + y * y + z * z); }
        }

        public Vector3 normalized
        {
            get
            {
                float m = magnitude;
                return m > 1e-5f ? this / m : zero;
            }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        public static Vector3 operator /(Vector3 a, float d)
        {
            return new Vector3(a.x / d, a.y / d, a.z / d);
        }

        public override string ToString()
        {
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

        public static Quaternion Euler(Vector3 euler)
        {
            return FromMatrix(Mat3.Euler(euler));
        }

        internal static Quaternion FromMatrix(Mat3 m)
        {
            float trace = m.m00 + m.m11 + m.m22;
            if (trace > 0)
            {
                float s = (float)Math.Sqrt(trace + 1) * 2;
                return new Quaternion((m.m21 - m.m12) / s, (m.m02 - m.m20) / s, (m.m10 - m.m01) / s, s / 4);
            }
            if (m.m00 > m.m11 && m.m00 > m.m22)
            {
                float s = (float)Math.Sqrt(1 + m.m00 - m.m11 - m.m22) * 2;
                return new Quaternion(s / 4, (m.m01 + m.m10) / s, (m.m02 + m.m20) / s, (m.m21 - m.m12) / s);
            }
            if (m.m11 > m.m22)
            {
                float s = (float)Math.Sqrt(1 + m.m11 - m.m00 - m.m22) * 2;
                return new Quaternion((m.m01 + m.m10) / s, s / 4, (m.m12 + m.m21) / s, (m.m02 - m.m20) / s);
            }
            float t = (float)Math.Sqrt(1 + m.m22 - m.m00 - m.m11) * 2;
            return new Quaternion((m.m02 + m.m20) / t, (m.m12 + m.m21) / t, t / 4, (m.m10 - m.m01) / t);
        }

        internal Mat3 ToMatrix()
        {
            float n = x * x + y * y + z * z + w * w;
            if (n == 0) return Mat3.Identity;
            float s = 2 / n;
            return new Mat3
            {
                m00 = 1 - s * (y * y + z * z),
                m01 = s * (x * y - z * w),
                m02 = s * (x * z + y * w),
                m10 = s * (x * y + z * w),
                m11 = 1 - s * (x * x + z * z),
                m12 = s * (y * z - x * w),
                m20 = s * (x * z - y * w),
                m21 = s * (y * z + x * w),
                m22 = 1 - s * (x * x + y * y)
            };
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b) : this(r, g, b, 1)
        {
        }

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white
        {
            get { return new Color(1, 1, 1, 1); }
        }

        public override string ToString()
        {
            // Prints up to three decimals and drops trailing zeros, so white reads RGBA(1, 1, 1,
            // 1), where Unity pads each channel to three places, as in RGBA(1.000, 1.000, 1.000,
            // 1.000).
            return string.Format(CultureInfo.InvariantCulture, "RGBA({0:0.###}, {1:0.###}, {2:0.###}, {3:0.###})", r, g, b, a);
        }
    }

    public static class Mathf
    {
        public const float PI = (float)Math.PI;
        public const float Deg2Rad = PI / 180;

        public static float Sin(float f)
        {
            return (float)Math.Sin(f);
        }

        public static float Cos(float f)
        {
            return (float)Math.Cos(f);
        }

        public static float Atan2(float y, float x)
        {
            return (float)Math.Atan2(y, x);
        }
    }

    public static class Random
    {
        /// <summary>
        /// Nothing can reseed this generator, so a run cannot be repeated, while Unity's
        /// Random.InitState sets the seed.
        /// </summary>
        private static System.Random generator = new System.Random();

        /// <summary>
        /// Leaves out max, as Unity's int form does.
        /// </summary>
        public static int Range(int min, int max)
        {
            return max <= min ? min : generator.Next(min, max);
        }
    }
}
