// SKELETON: to be written
using System;
using UnityEngine;

public static class ShareManager
{
    public static void Share(string subject, string message, Texture2D image, Action onSuccess) { throw new System.NotImplementedException(); }
}
