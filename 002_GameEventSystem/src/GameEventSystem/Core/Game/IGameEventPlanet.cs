/*
 * The planet as its callers see it: its object and rect, its state and event, state-change and
 * click events, plus Init, a reward-icon refresh and a loading view.
 */
using System;
using UnityEngine;

namespace GameEventSystem.Core.Game
{
    public interface IGameEventPlanet
    {
        event Action OnStateChangedEvent;
        event Action<IGameEventPlanet> OnClickPlanetEvent;
        GameObject GetGameObject { get; }
        RectTransform GetRectTransform { get; }
        TypeGameEventPlanetState GetState { get; }
        TypeGameEvent GetTypeGameEvent { get; }
        void Init();
        void RefreshRewards();
        void ShowLoadingData();
    }
}
