/// <summary>
/// A number that the game keeps in memory in this wrapper rather than as a bare double; it converts
/// to and from double both ways, so arithmetic works through the conversions.
/// </summary>
public class SDouble
{
    private readonly double value;

    private SDouble(double value)
    {
        this.value = value;
    }

    public static implicit operator SDouble(double v)
    {
        return new SDouble(v);
    }

    public static implicit operator double(SDouble v)
    {
        return v.value;
    }

    public override string ToString()
    {
        return value.ToString();
    }
}
