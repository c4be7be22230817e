/// <summary>
/// An int that the game keeps in memory in this wrapper rather than as a bare int; it converts to
/// and from int both ways, so arithmetic works through the conversions.
/// </summary>
public class SInt
{
    private readonly int value;

    private SInt(int value)
    {
        this.value = value;
    }

    public static implicit operator SInt(int v)
    {
        return new SInt(v);
    }

    public static implicit operator int(SInt v)
    {
        return v.value;
    }

    public override string ToString()
    {
        return value.ToString();
    }
}
