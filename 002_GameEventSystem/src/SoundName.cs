using System;

/// <summary>The id of a sound, set in the inspector; it converts to the string that SoundController plays.</summary>
[Serializable]
public class SoundName
{
    public string name;

    public static implicit operator string(SoundName s)
    {
        return s == null ? null : s.name;
    }
}
