using System.Collections.Generic;
using UnityEngine;

namespace EvteVex
{
    /// <summary>
    /// Math shared by movement, the network protocol and the effects. Directions on the wire are
    /// horizontal and packed into one byte: 256 steps of a full turn, 0 along +z, clockwise seen
    /// from above (towards +x).
    /// </summary>
    public static class MathUtil
    {
        private const float FLOAT_EPSILON = 0.00001f;

        // Speed ratios while locked on a target: sideways and backward moves are slower.
        private const float SIDE_SPEED_RATIO = 0.8f;
        private const float BACK_SPEED_RATIO = 0.6f;

        public static byte CompressDirH(Vector3 dir)
        {
            if (dir.x == 0f && dir.z == 0f)
            {
                return 0;
            }
            float turns = Mathf.Atan2(dir.x, dir.z) / (2f * Mathf.PI);
            return (byte)((Mathf.RoundToInt(turns * 256f) + 256) % 256);
        }

        public static Vector3 DecompressDirH(byte dir)
        {
            float rad = dir * 2f * Mathf.PI / 256f;
            return new Vector3(Mathf.Sin(rad), 0f, Mathf.Cos(rad));
        }

        public static Vector3 ProjectOntoPlane(Vector3 v, Vector3 normal)
        {
            return Vector3.ProjectOnPlane(v, normal);
        }

        /// <summary>Turns from towards to by at most angle degrees.</summary>
        public static Vector3 ConstantSlerp(Vector3 from, Vector3 to, float angle)
        {
            return Vector3.RotateTowards(from, to, angle * Mathf.Deg2Rad, 0f);
        }

        /// <summary>The speed of a move in the local (root) direction: full forward, slower sideways and backward.</summary>
        public static float GetMoveSpeedByDirection(Vector3 localDir, float speed)
        {
            localDir.y = 0f;
            if (localDir.sqrMagnitude < FLOAT_EPSILON)
            {
                return speed;
            }
            localDir.Normalize();
            float side = Mathf.Abs(localDir.x);
            if (localDir.z >= 0f)
            {
                return speed * (localDir.z + side * SIDE_SPEED_RATIO) / (localDir.z + side);
            }
            float back = -localDir.z;
            return speed * (back * BACK_SPEED_RATIO + side * SIDE_SPEED_RATIO) / (back + side);
        }

        /// <summary>The walk speed a move in the normalized local direction starts with.</summary>
        public static float GetInitSpeedByDirection(Vector3 localDir, float speed)
        {
            return GetMoveSpeedByDirection(localDir, speed);
        }

        public static bool IsFloatEqual(float a, float b)
        {
            return Mathf.Abs(a - b) < FLOAT_EPSILON;
        }

        public static bool IsFloatCloseEnough(float a, float b, float epsilon)
        {
            return Mathf.Abs(a - b) < epsilon;
        }

        public static float MagnitudeH(Vector3 v)
        {
            return Mathf.Sqrt(v.x * v.x + v.z * v.z);
        }

        /// <summary>The whole logarithm of value to the given base: LogInt(2, 16) is 4.</summary>
        public static int LogInt(uint baseNum, uint value)
        {
            int result = 0;
            while (baseNum > 1 && value >= baseNum)
            {
                value /= baseNum;
                ++result;
            }
            return result;
        }

        /// <summary>The length of the polyline from start through every node of path.</summary>
        public static float CalPolygonLength(List<Vector3> path, Vector3 start)
        {
            float length = 0f;
            Vector3 last = start;
            for (int i = 0; i < path.Count; ++i)
            {
                length += Vector3.Distance(last, path[i]);
                last = path[i];
            }
            return length;
        }

        /// <summary>Brings a yaw in degrees into [0, 360).</summary>
        public static void ClampYaw(ref float yaw)
        {
            yaw = Mathf.Repeat(yaw, 360f);
            if (yaw >= 360f)
            {
                yaw -= 360f;
            }
        }

        /// <summary>The horizontal unit vector of a yaw in degrees (0 is +z).</summary>
        public static Vector3 YawToVector(float yaw)
        {
            float rad = yaw * Mathf.Deg2Rad;
            return new Vector3(Mathf.Sin(rad), 0f, Mathf.Cos(rad));
        }
    }
}
