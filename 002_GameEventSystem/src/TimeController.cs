using System;
using CoreScripts.PlayerData;
using UnityEngine;

/// <summary>
/// The game's clock in Unix seconds: the synchronised time (SynchronizedTime) plus the game time run
/// since then, so it advances with the frame loop. Raises OnUpdateEvent every frame and keeps the
/// timers, which are saved with the player data.
/// </summary>
public class TimeController : MonoBehaviour
{
    public static TimeController Instance { get; private set; }

    public event Action OnUpdateEvent;

    private double baseTime;
    private float baseFrameTime;

    private void Awake()
    {
        Instance = this;
        SetCurrentTime(DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() / 1000.0);
        SynchronizedTime.Synchronize();
    }

    private void Update()
    {
        double now = GetCurrentTime();
        foreach (TimerObject timer in PlayerData.Timers.ToArray())
        {
            timer.Check(now);
        }
        OnUpdateEvent?.Invoke();
    }

    private void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }

    public double GetCurrentTime()
    {
        return baseTime + (Time.time - baseFrameTime);
    }

    public void SetCurrentTime(double unixSeconds)
    {
        baseTime = unixSeconds;
        baseFrameTime = Time.time;
    }

    public TimerObject GetTimer(TypeTimer type)
    {
        return PlayerData.Timers.Find(x => x.Type == type);
    }

    /// <summary>Starts a timer of the type for duration seconds, in place of one that exists.</summary>
    public T CreateTimer<T>(TypeTimer type, double duration) where T : TimerObject, new()
    {
        DestroyTimer(GetTimer(type));
        T timer = new T { Type = type, TimerClass = typeof(T).FullName, Duration = duration };
        timer.Restart(GetCurrentTime());
        PlayerData.Timers.Add(timer);
        return timer;
    }

    public void DestroyTimer(TimerObject timer)
    {
        if (timer != null)
        {
            PlayerData.Timers.Remove(timer);
        }
    }

    public double GetTimeLeft(TimerObject timer)
    {
        return timer.GetTimeLeft(GetCurrentTime());
    }
}
