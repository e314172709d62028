// Stand-in for the Unity engine: the value types that the scripts use.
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

        /// <summary>
        /// Up to two decimals with trailing zeros dropped, so 0.5 prints as 0.5, unlike Unity's
        /// fixed decimal count.
        /// </summary>
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        // Degrees about z, then x, then y, as the engine applies them.
        public static Quaternion Euler(float x, float y, float z)
        {
            double hx = x * Math.PI / 360, hy = y * Math.PI / 360, hz = z * Math.PI / 360;
            double cx = Math.Cos(hx), sx = Math.Sin(hx), cy = Math.Cos(hy), sy = Math.Sin(hy), cz = Math.Cos(hz), sz = Math.Sin(hz);
            return new Quaternion
            {
                x = (float)(cy * sx * cz + sy * cx * sz),
                y = (float)(sy * cx * cz - cy * sx * sz),
                z = (float)(cy * cx * sz - sy * sx * cz),
                w = (float)(cy * cx * cz + sy * sx * sz),
            };
        }

        public override string ToString() => $"({x:0.###}, {y:0.###}, {z:0.###}, {w:0.###})";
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

        public static Color red => new Color(1, 0, 0, 1);
        public static Color white => new Color(1, 1, 1, 1);
    }
}
