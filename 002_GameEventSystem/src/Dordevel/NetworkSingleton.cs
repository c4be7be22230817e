using UnityEngine;

namespace Dordevel
{
    /// <summary>An ads network of the plugin: one per scene; it registers with the plugin when it wakes.</summary>
    public abstract class NetworkSingleton : MonoBehaviour
    {
        protected virtual void Awake()
        {
            DordevelLocator.Register(this);
        }

        protected virtual void OnDestroy()
        {
            DordevelLocator.Unregister(this);
        }
    }
}
