// SKELETON: to be written

namespace Dordevel.IDChecker
{
    public enum TokenType
    {
        Unity,
    }
}
