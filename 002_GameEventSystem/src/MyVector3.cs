// SKELETON: to be written
using System;
using UnityEngine;

public class MyVector3
{
    public Vector3 ToVector3() { throw new System.NotImplementedException(); }
    public static implicit operator MyVector3(Vector3 v) { throw new System.NotImplementedException(); }
}
