using UnityEngine;

namespace GameEventSystem.Core.Controllers
{
    /// <summary>
    /// Base of the scene's event controllers. Each registers itself with the GameEventSystem and stays
    /// disabled until the system starts it (StartEvent) once the season lists are loaded.
    /// </summary>
    public abstract class EventController : MonoBehaviour
    {
        public abstract void StartEvent();
        public abstract void EndEvent();
        public abstract void Refresh();

        protected virtual void Awake()
        {
            enabled = false;
            GameEventSystem.RegisterController(this);
        }

        protected virtual void OnDestroy()
        {
            GameEventSystem.UnregisterController(this);
        }
    }
}
