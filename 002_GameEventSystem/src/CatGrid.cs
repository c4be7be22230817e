// SKELETON: to be written
using System;
using UnityEngine;

public class CatGrid
{
    public static Vector3 GetRandomFreePosition() { throw new System.NotImplementedException(); }
}
