// SKELETON: to be written
using System;

public class SoundController
{
    public static void Play2D(string soundName) { throw new System.NotImplementedException(); }
}
