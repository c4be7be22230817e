/// <summary>
/// Plays the game's sounds. There is no audio output here: a sound plays as nothing.
/// </summary>
public static class SoundController
{
    public static void Play2D(string soundName)
    {
    }
}
