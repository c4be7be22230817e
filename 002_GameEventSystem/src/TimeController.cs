// SKELETON: to be written
using System;

public class TimeController
{
    public static TimeController Instance { get; set; }
    public event Action OnUpdateEvent;
    public double GetCurrentTime() { throw new System.NotImplementedException(); }
    public TimerObject GetTimer(TypeTimer type) { throw new System.NotImplementedException(); }
    public T CreateTimer<T>(TypeTimer type, double duration) where T : TimerObject { throw new System.NotImplementedException(); }
    public void DestroyTimer(TimerObject timer) { throw new System.NotImplementedException(); }
    public double GetTimeLeft(TimerObject timer) { throw new System.NotImplementedException(); }
}
