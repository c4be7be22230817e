using System;

/// <summary>
/// A countdown on TimeController's clock (Unix seconds). It is saved with the player data, so it
/// keeps running while the game is closed.
/// </summary>
[Serializable]
public class TimerObject
{
    public TypeTimer Type;
    public string TimerClass;
    public double Duration;
    public double TimeEnd;
    public bool IsDone;
    public bool IsPaused;
    public double PauseTime;

    public void Restart(double currentTime)
    {
        TimeEnd = currentTime + Duration;
        IsDone = false;
        IsPaused = false;
    }

    public void RestartWithNewDuration(double currentTime, double duration)
    {
        Duration = duration;
        Restart(currentTime);
    }

    /// <summary>A paused timer keeps its time left until it is resumed.</summary>
    public void SetPause(bool pause, double currentTime)
    {
        if (pause == IsPaused)
        {
            return;
        }
        if (pause)
        {
            PauseTime = currentTime;
        }
        else
        {
            TimeEnd += currentTime - PauseTime;
        }
        IsPaused = pause;
    }

    /// <summary>Ends the timer now.</summary>
    public void Stop(double currentTime)
    {
        TimeEnd = currentTime;
        IsPaused = false;
        IsDone = true;
    }

    public double GetTimeLeft(double currentTime)
    {
        return IsDone ? 0 : Math.Max(0, TimeEnd - (IsPaused ? PauseTime : currentTime));
    }

    public void Check(double currentTime)
    {
        if (!IsDone && !IsPaused && currentTime >= TimeEnd)
        {
            IsDone = true;
        }
    }
}
