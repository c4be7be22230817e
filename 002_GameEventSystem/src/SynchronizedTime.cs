using System;
using System.Globalization;
using Tools.WWWLoaderTool;
using UnityEngine;

/// <summary>
/// Whether the game's clock is trusted. The source is the setting GAME_TIME_SOURCE: empty (default) =
/// this machine's clock, synced at once; a file:// or http://localhost link whose body is Unix seconds,
/// loaded on the first frame; "off" = never synced (the machine's clock is used).
/// </summary>
public static class SynchronizedTime
{
    public static bool IsTimeSynced { get; private set; }

    public static event Action OnSynchronized;

    public static void Synchronize()
    {
        IsTimeSynced = false;
        string source = Engine.Setting("GAME_TIME_SOURCE", "");
        if (source == "off")
        {
            return;
        }
        if (source == "")
        {
            Synchronized();
            return;
        }
        WWWLoader.Load(source, 10f, result =>
        {
            if (result.Status == WWWLoaderResultStatus.Success
                && double.TryParse(result.Result.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out double now))
            {
                TimeController.Instance.SetCurrentTime(now);
                Synchronized();
            }
        });
    }

    private static void Synchronized()
    {
        IsTimeSynced = true;
        OnSynchronized?.Invoke();
    }
}
