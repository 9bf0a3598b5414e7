using System;

// Stand-in for UnityEngine.Quaternion (the Unity engine is not here). Euler angles in degrees,
// applied z, then x, then y, as in Unity.
namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity's Quaternion, this stub defines no == or !=, so two rotations can be compared
    /// only through the vectors they turn.
    /// </summary>
    public struct Quaternion
    {
        private const float Deg2Rad = (float)(Math.PI / 180);
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        public Vector3 eulerAngles
        {
            get
            {
                float pitch = (float)Math.Asin(Mathf.Clamp(2 * (w * x - y * z), -1, 1));
                float yaw = (float)Math.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y));
                float roll = (float)Math.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z));
                return new Vector3(Degrees(pitch), Degrees(yaw), Degrees(roll));
            }
        }

        public static Quaternion Euler(float x, float y, float z)
        {
            return AngleAxis(y, Vector3.up) * AngleAxis(x, new Vector3(1, 0, 0)) * AngleAxis(z, Vector3.forward);
        }

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            Vector3 n = axis.normalized;
            float half = angle * Deg2Rad / 2;
            float s = (float)Math.Sin(half);
            return new Quaternion(n.x * s, n.y * s, n.z * s, (float)Math.Cos(half));
        }

        /// <summary>
        /// Turns forward (z) to the given direction with no roll; a zero direction gives identity.
        /// </summary>
        public static Quaternion LookRotation(Vector3 forward)
        {
            float flat = (float)Math.Sqrt(forward.x * forward.x + forward.z * forward.z);
            float pitch = (float)-Math.Atan2(forward.y, flat);
            float yaw = (float)Math.Atan2(forward.x, forward.z);
            return Euler(pitch / Deg2Rad, yaw / Deg2Rad, 0);
        }

        public static Quaternion FromToRotation(Vector3 from, Vector3 to)
        {
            Vector3 a = from.normalized;
            Vector3 b = to.normalized;
            Vector3 axis = Vector3.Cross(a, b);
            float dot = Vector3.Dot(a, b);
            if (axis.sqrMagnitude < 1e-10f)
            {
                if (dot > 0)
                {
                    return identity;
                }
                // Opposite vectors: half a turn about any axis square to from.
                axis = Vector3.Cross(a, new Vector3(1, 0, 0));
                if (axis.sqrMagnitude < 1e-10f)
                {
                    axis = Vector3.Cross(a, Vector3.up);
                }
            }
            return AngleAxis((float)Math.Acos(Mathf.Clamp(dot, -1, 1)) / Deg2Rad, axis);
        }

        public static Quaternion Inverse(Quaternion q)
        {
            return new Quaternion(-q.x, -q.y, -q.z, q.w);
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Vector3 u = new Vector3(q.x, q.y, q.z);
            Vector3 t = 2 * Vector3.Cross(u, v);
            return v + q.w * t + Vector3.Cross(u, t);
        }

        private static float Degrees(float radians)
        {
            float degrees = radians / Deg2Rad;
            return degrees < 0 ? degrees + 360 : degrees;
        }
    }
}
