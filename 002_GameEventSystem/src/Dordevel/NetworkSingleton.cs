// SKELETON: to be written

namespace Dordevel
{
    public abstract class NetworkSingleton
    {
    }
}
