// SKELETON: to be written

public class CreatureInfo
{
    public int IdRegion { get; set; }
}
