// SKELETON: to be written
using System;
using UnityEngine;
using GameEventSystem;

namespace GameEventSystem.Core.Controllers
{
    public abstract class EventController : UnityEngine.MonoBehaviour
    {
        public abstract void StartEvent();
        public abstract void EndEvent();
        public abstract void Refresh();
        protected virtual void OnDestroy() { throw new System.NotImplementedException(); }
    }
}
