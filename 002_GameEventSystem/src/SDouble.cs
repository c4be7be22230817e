// SKELETON: to be written
using System;

public class SDouble
{
    public static implicit operator SDouble(double v) { throw new System.NotImplementedException(); }
    public static implicit operator double(SDouble v) { throw new System.NotImplementedException(); }
}
