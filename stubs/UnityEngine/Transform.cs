// Engine stand-in (not the engine): positions, turns and vectors in the engine's axes: y up, z forward,
// and a positive turn about y goes from +z toward +x. Angles are in degrees.
using System;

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

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 back => new Vector3(0, 0, -1);

        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;

        public override string ToString() => FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero => new Vector2(0, 0);
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public static Quaternion identity => new Quaternion { w = 1 };

        /// <summary>The turn about z, then x, then y, by these angles.</summary>
        internal static Quaternion Euler(Vector3 angles)
        {
            double r = Math.PI / 360;
            double sx = Math.Sin(angles.x * r), cx = Math.Cos(angles.x * r), sy = Math.Sin(angles.y * r);
            double cy = Math.Cos(angles.y * r), sz = Math.Sin(angles.z * r), cz = Math.Cos(angles.z * r);
            return new Quaternion
            {
                x = (float)(cz * cy * sx + cx * sy * sz),
                y = (float)(cz * cx * sy - cy * sx * sz),
                z = (float)(cy * cx * sz - cz * sy * sx),
                w = (float)(cy * cx * cz + sy * sx * sz),
            };
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        /// <summary>Only the active state follows the parent; positions are the world's.</summary>
        public Transform parent;
        Vector3 angles;

        public Vector3 eulerAngles
        {
            get => angles;
            set => angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
        }

        /// <summary>
        /// Read-only in this stub and computed from the stored Euler angles, unlike Unity, where
        /// rotation can also be set.
        /// </summary>
        public Quaternion rotation => Quaternion.Euler(angles);

        static float Wrap(float degrees) => (degrees % 360 + 360) % 360;

        public void Translate(Vector3 translation) => position += TransformDirection(translation);

        /// <summary>
        /// Adds the angles to the stored Euler angles; Unity composes the turn in the object's own
        /// axes instead, so the two agree when the stored angles and this turn are both about y
        /// alone.
        /// </summary>
        public void Rotate(float xAngle, float yAngle, float zAngle) => eulerAngles = angles + new Vector3(xAngle, yAngle, zAngle);

        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            double flat = Math.Sqrt(d.x * d.x + d.z * d.z);
            eulerAngles = new Vector3((float)(-Math.Atan2(d.y, flat) * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
        }

        /// <summary>A direction in this object's own axes, turned into the world's.</summary>
        public Vector3 TransformDirection(Vector3 v)
        {
            double r = Math.PI / 180;
            double s = Math.Sin(angles.z * r), c = Math.Cos(angles.z * r);
            v = new Vector3((float)(v.x * c - v.y * s), (float)(v.x * s + v.y * c), v.z);
            s = Math.Sin(angles.x * r);
            c = Math.Cos(angles.x * r);
            v = new Vector3(v.x, (float)(v.y * c - v.z * s), (float)(v.y * s + v.z * c));
            s = Math.Sin(angles.y * r);
            c = Math.Cos(angles.y * r);
            return new Vector3((float)(v.x * c + v.z * s), v.y, (float)(-v.x * s + v.z * c));
        }
    }
}
