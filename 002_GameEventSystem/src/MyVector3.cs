using System;
using UnityEngine;

/// <summary>A position as the save files keep it: three plain fields.</summary>
[Serializable]
public class MyVector3
{
    public float x;
    public float y;
    public float z;

    public Vector3 ToVector3()
    {
        return new Vector3(x, y, z);
    }

    public static implicit operator MyVector3(Vector3 v)
    {
        return new MyVector3 { x = v.x, y = v.y, z = v.z };
    }
}
