/*
 * Lists the ad networks whose tokens DordevelIDChecker can look up.
 */
namespace Dordevel.IDChecker
{
    public enum TokenType
    {
        Unity,
    }
}
