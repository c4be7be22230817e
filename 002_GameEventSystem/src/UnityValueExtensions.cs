/*
 * Each method builds and returns a new value and leaves the one it extends unchanged, because
 * Vector2, Vector3 and Color are structs passed by value.
 */
using UnityEngine;

/// <summary>Copies of Unity values with one component replaced.</summary>
public static class UnityValueExtensions
{
    public static Vector2 SetY(this Vector2 v, float y)
    {
        return new Vector2(v.x, y);
    }

    public static Vector3 SetX(this Vector3 v, float x)
    {
        return new Vector3(x, v.y, v.z);
    }

    public static Vector3 SetY(this Vector3 v, float y)
    {
        return new Vector3(v.x, y, v.z);
    }

    public static Vector3 SetZ(this Vector3 v, float z)
    {
        return new Vector3(v.x, v.y, z);
    }

    public static Color SetAlpha(this Color c, float a)
    {
        return new Color(c.r, c.g, c.b, a);
    }

    public static MyVector3 ToMyVector3(this Vector3 v)
    {
        // This compiles only through an implicit conversion from Vector3 to MyVector3, and that
        // conversion does the work.
        return v;
    }
}
