// Stand-in for the Unity engine's vector math (Vector2, Vector3, Mathf, Rect): plain but real values,
// with only the members the battle code calls. Not Unity itself.
using System;

namespace UnityEngine
{
    /// <summary>
    /// A 2D vector; converts implicitly to and from Vector3 as in the engine.
    /// </summary>
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero { get { return new Vector2(0f, 0f); } }

        /// <summary>
        /// Distance between two points.
        /// </summary>
        public static float Distance(Vector2 a, Vector2 b)
        {
            float dx = a.x - b.x, dy = a.y - b.y;
            return (float)Math.Sqrt(dx * dx + dy * dy);
        }

        /// <summary>
        /// Dot product.
        /// </summary>
        public static float Dot(Vector2 a, Vector2 b)
        {
            return a.x * b.x + a.y * b.y;
        }

        public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
        public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
        public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
        public static Vector2 operator *(float d, Vector2 a) { return new Vector2(a.x * d, a.y * d); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
    }

    /// <summary>
    /// A 3D vector.
    /// </summary>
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

        public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
        public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
        public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
        public static Vector3 down { get { return new Vector3(0f, -1f, 0f); } }

        /// <summary>
        /// Length of the vector.
        /// </summary>
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

        /// <summary>
        /// The vector scaled to length 1, or zero when it is too short to have a direction.
        /// </summary>
        public Vector3 normalized
        {
            get
            {
                float m = magnitude;
                return m > 1e-5f ? this * (1f / m) : zero;
            }
        }

        /// <summary>
        /// Distance between two points.
        /// </summary>
        public static float Distance(Vector3 a, Vector3 b)
        {
            return (a - b).magnitude;
        }

        /// <summary>
        /// Unsigned angle in degrees between two directions; 0 when either has no length.
        /// </summary>
        public static float Angle(Vector3 from, Vector3 to)
        {
            float m = from.magnitude * to.magnitude;
            if (m < 1e-10f)
                return 0f;
            double cos = (from.x * to.x + from.y * to.y + from.z * to.z) / m;
            return (float)(Math.Acos(Math.Clamp(cos, -1.0, 1.0)) * 180.0 / Math.PI);
        }

        /// <summary>
        /// Moves current toward target by at most maxDistanceDelta, never past it.
        /// </summary>
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 diff = target - current;
            float dist = diff.magnitude;
            if (dist <= maxDistanceDelta || dist < 1e-6f)
                return target;
            return current + diff * (maxDistanceDelta / dist);
        }

        /// <summary>
        /// Turns direction a toward b by the fraction t (clamped to 0..1) of the angle between them,
        /// blending the lengths linearly.
        /// </summary>
        public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            float lenA = a.magnitude, lenB = b.magnitude;
            Vector3 na = a.normalized, nb = b.normalized;
            double theta = Angle(na, nb) * Math.PI / 180.0;
            double sin = Math.Sin(theta);
            Vector3 dir;
            if (sin < 1e-6)
                dir = (na * (1f - t) + nb * t).normalized;
            else
                dir = na * (float)(Math.Sin((1 - t) * theta) / sin) + nb * (float)(Math.Sin(t * theta) / sin);
            return dir * (lenA + (lenB - lenA) * t);
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator *(float d, Vector3 a) { return new Vector3(a.x * d, a.y * d, a.z * d); }
    }

    /// <summary>
    /// Float math helpers.
    /// </summary>
    public static class Mathf
    {
        public static float Sin(float f) { return (float)Math.Sin(f); }
        public static float Cos(float f) { return (float)Math.Cos(f); }
        public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
        public static float Max(float a, float b) { return Math.Max(a, b); }
        /// <summary>
        /// The largest whole number not above f.
        /// </summary>
        public static int FloorToInt(float f) { return (int)Math.Floor(f); }
    }

    /// <summary>
    /// An axis-aligned rectangle given by its lower corner and size.
    /// </summary>
    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// True when the point lies inside; the lower edges count as inside, the upper ones do not.
        /// </summary>
        public bool Contains(Vector2 point)
        {
            return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
        }
    }
}
