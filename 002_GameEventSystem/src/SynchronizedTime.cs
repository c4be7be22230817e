// SKELETON: to be written
using System;

public static class SynchronizedTime
{
    public static bool IsTimeSynced { get; set; }
    public static event Action OnSynchronized;
}
