// SKELETON: to be written
using System;
using GameEventSystem;

namespace GameEventSystem.Core.Controllers
{
    public interface IPlanetController
    {
        void OpenPlanet(Action callback);
        void ClosePlanet();
        void RebuildPlanet();
    }
}
