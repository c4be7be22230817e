// SKELETON: to be written

namespace Enums
{
    public enum TypeBooster
    {
    }
}
