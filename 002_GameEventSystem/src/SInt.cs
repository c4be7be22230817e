// SKELETON: to be written
using System;

public class SInt
{
    public static implicit operator SInt(int v) { throw new System.NotImplementedException(); }
    public static implicit operator int(SInt v) { throw new System.NotImplementedException(); }
}
