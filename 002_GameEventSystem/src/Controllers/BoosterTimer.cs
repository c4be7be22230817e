// SKELETON: to be written

namespace Controllers
{
    public class BoosterTimer : TimerObject
    {
    }
}
