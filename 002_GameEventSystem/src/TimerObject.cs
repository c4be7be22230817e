// SKELETON: to be written
using System;

public class TimerObject
{
    public bool IsDone { get; set; }
    public double TimeEnd { get; set; }
    public void Restart(double currentTime) { throw new System.NotImplementedException(); }
    public void RestartWithNewDuration(double currentTime, double duration) { throw new System.NotImplementedException(); }
    public void SetPause(bool pause, double currentTime) { throw new System.NotImplementedException(); }
    public void Stop(double currentTime) { throw new System.NotImplementedException(); }
}
