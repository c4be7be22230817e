// SKELETON: to be written
using System;

public class SoundName
{
    public static implicit operator string(SoundName s) { throw new System.NotImplementedException(); }
}
