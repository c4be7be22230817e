// SKELETON: to be written
using System;
using GuiScripts.Boosters;
using Enums;

namespace Controllers
{
    public class BoostersController
    {
        public static BoostersController Instance { get; set; }
        public static event Action<TypeBooster> OnBoosterFinished;
        public void AddBoosterIndicator(TypeBooster type, BoosterIndicator indicator) { throw new System.NotImplementedException(); }
    }
}
