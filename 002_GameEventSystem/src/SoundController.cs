/// <summary>
/// Plays the game's sounds. There is no audio output here: a sound plays as nothing, and the last one asked
/// for is kept.
/// </summary>
public static class SoundController
{
    public static string LastSound { get; private set; }

    public static void Play2D(string soundName)
    {
        LastSound = soundName;
    }
}
