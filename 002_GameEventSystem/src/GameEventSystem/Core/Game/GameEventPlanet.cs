// SKELETON: to be written
using System;
using UnityEngine;
using GameEventSystem;
using GameEventSystem.Core;

namespace GameEventSystem.Core.Game
{
    public class GameEventPlanet : UnityEngine.MonoBehaviour, global::GameEventSystem.Core.Game.IGameEventPlanet
    {
        public event Action OnStateChangedEvent;
        public event Action<IGameEventPlanet> OnClickPlanetEvent;
        public GameObject GetGameObject { get; set; }
        public RectTransform GetRectTransform { get; set; }
        public TypeGameEventPlanetState GetState { get; set; }
        public TypeGameEvent GetTypeGameEvent { get; set; }
        public virtual void Init() { throw new System.NotImplementedException(); }
        public void RefreshRewards() { throw new System.NotImplementedException(); }
        public void ShowLoadingData() { throw new System.NotImplementedException(); }
        public void Refresh() { throw new System.NotImplementedException(); }
        protected virtual void SetState(GameObject state) { throw new System.NotImplementedException(); }
        protected virtual void RefreshState(bool newValueVisiblePlanet) { throw new System.NotImplementedException(); }
    }
}
