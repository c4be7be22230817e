// SKELETON: to be written

namespace Dordevel.Time_Management.Core
{
    public class TimeLeft
    {
    }
}
