using Enums;

namespace Controllers
{
    /// <summary>A running booster: its type and, as any timer, when it ends.</summary>
    public class BoosterTimer : TimerObject
    {
        public TypeBooster BoosterType;
    }
}
