/// <summary>
/// The ten races, Simple through Biomass, in declaration order.
/// </summary>
public enum TypeRace
{
    Simple,
    Hybrids,
    Chaos,
    Templars,
    Demons,
    Knights,
    Technos,
    Order,
    Robots,
    Biomass,
}
