using System;
using System.Globalization;
using System.IO;
using Tools.WWWLoaderTool;

/// <summary>
/// Whether the game's clock is trusted. The source is the setting GAME_TIME_SOURCE: empty (default) =
/// this machine's clock, synced at once; a file:// link whose body is Unix seconds, read at once (so the
/// scene starts on that time); an http://localhost link with such a body, loaded on the first frame;
/// "off" = never synced (the machine's clock is used).
/// </summary>
public static class SynchronizedTime
{
    public static bool IsTimeSynced { get; private set; }

    public static event Action OnSynchronized;

    public static void Synchronize()
    {
        IsTimeSynced = false;
        string source = Environment.GetEnvironmentVariable("GAME_TIME_SOURCE") ?? "";
        if (source == "off")
        {
            return;
        }
        if (source == "")
        {
            Synchronized();
            return;
        }
        Uri link = new Uri(source);
        if (link.IsFile)
        {
            SynchronizeTo(File.Exists(link.LocalPath) ? File.ReadAllText(link.LocalPath) : "");
            return;
        }
        WWWLoader.Load(source, 10f, result => SynchronizeTo(result.Status == WWWLoaderResultStatus.Success ? result.Result : ""));
    }

    private static void SynchronizeTo(string unixSeconds)
    {
        if (double.TryParse(unixSeconds.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out double now))
        {
            TimeController.Instance.SetCurrentTime(now);
            Synchronized();
        }
    }

    private static void Synchronized()
    {
        IsTimeSynced = true;
        OnSynchronized?.Invoke();
    }
}
