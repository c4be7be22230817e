// Device stand-in for the phone's native share sheet: nothing is sent anywhere. Share keeps what was shared
// (LastSubject, LastMessage, LastImage), logs the message and reports success at once, as a player who
// completes the share would. See README "Stand-ins".
using System;
using UnityEngine;

public static class ShareManager
{
    public static string LastSubject { get; private set; }

    public static string LastMessage { get; private set; }

    public static Texture2D LastImage { get; private set; }

    public static void Share(string subject, string message, Texture2D image, Action onSuccess)
    {
        LastSubject = subject;
        LastMessage = message;
        LastImage = image;
        Debug.Log("Share: " + message);
        onSuccess?.Invoke();
    }
}
