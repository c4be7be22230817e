/*
 * Opens, closes and rebuilds a planet; opening takes a callback.
 */
using System;

namespace GameEventSystem.Core.Controllers
{
    public interface IPlanetController
    {
        void OpenPlanet(Action callback);
        void ClosePlanet();
        void RebuildPlanet();
    }
}
