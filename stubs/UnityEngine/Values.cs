// Stand-in for the Unity engine (UnityEngine): vectors, rotations and random numbers.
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

        public static Vector2 zero => new Vector2(0, 0);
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

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public static Quaternion identity => new Quaternion { w = 1 };

        /// <summary>
        /// The shortest turn that takes the forward axis (0, 0, 1) onto forward.
        /// </summary>
        internal static Quaternion LookRotation(Vector3 forward)
        {
            float length = forward.magnitude;
            if (length == 0)
            {
                return identity;
            }
            var d = forward * (1 / length);
            if (d.z < -0.9999f)
            {
                return new Quaternion { y = 1 };
            }
            // Unity also takes an up vector, world up by default, and keeps the result's up near
            // it; this stub's shortest turn from (0, 0, 1) can differ from Unity's result by a
            // roll about forward.
            var q = new Quaternion { x = -d.y, y = d.x, z = 0, w = 1 + d.z };
            float norm = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.w * q.w);
            return new Quaternion { x = q.x / norm, y = q.y / norm, z = 0, w = q.w / norm };
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>
        /// Floats from min to max; ints from min up to, and not including, max.
        /// </summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
        public static int Range(int min, int max) => random.Next(min, max);

        /// <summary>
        /// Unity's value can be 1; NextDouble stays below 1, so here it never is.
        /// </summary>
        public static float value => (float)random.NextDouble();
    }
}
