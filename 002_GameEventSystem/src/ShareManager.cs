// Device stand-in for the phone's native share sheet: nothing is sent anywhere. Share logs the message and
// reports success at once, as a player who completes the share would. See README "Stand-ins".
using System;
using UnityEngine;

public static class ShareManager
{
    public static void Share(string subject, string message, Texture2D image, Action onSuccess)
    {
        Debug.Log("Share: " + message);
        onSuccess?.Invoke();
    }
}
