/*
 * Enumerates the two booster kinds, DoubleCoins and DoubleSpawn.
 */
namespace Enums
{
    public enum TypeBooster
    {
        DoubleCoins,
        DoubleSpawn,
    }
}
