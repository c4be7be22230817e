/// <summary>
/// What the game knows of one creature of a planet: its id and the region it lives in.
/// </summary>
public class CreatureInfo
{
    public int Id { get; private set; }
    public int IdRegion { get; private set; }

    public CreatureInfo(int id, int idRegion)
    {
        Id = id;
        IdRegion = idRegion;
    }
}
