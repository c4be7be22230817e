// SKELETON: to be written
using System;
using UnityEngine;

public static class UnityValueExtensions
{
    public static Vector2 SetY(this Vector2 v, float y) { throw new System.NotImplementedException(); }
    public static Vector3 SetX(this Vector3 v, float x) { throw new System.NotImplementedException(); }
    public static Vector3 SetY(this Vector3 v, float y) { throw new System.NotImplementedException(); }
    public static Vector3 SetZ(this Vector3 v, float z) { throw new System.NotImplementedException(); }
    public static Color SetAlpha(this Color c, float a) { throw new System.NotImplementedException(); }
    public static MyVector3 ToMyVector3(this Vector3 v) { throw new System.NotImplementedException(); }
}
