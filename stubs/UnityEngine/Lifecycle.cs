// Stand-in for Unity's engine: the script messages (Awake, OnEnable, OnDisable, OnDestroy and the
// rest) sent as objects are added, switched on and off, and destroyed. See README "Stand-ins".
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Lifecycle
    {
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo cached))
            {
                return cached;
            }
            MethodInfo found = null;
            for (Type current = type; current != null && found == null; current = current.BaseType)
            {
                found = current.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            }
            methods[(type, name)] = found;
            return found;
        }

        /// <summary>Calls a script message if the script has it; an exception is logged, as Unity does.</summary>
        internal static void Send(MonoBehaviour behaviour, string message)
        {
            MethodInfo method = FindMethod(behaviour.GetType(), message);
            if (method == null)
            {
                return;
            }
            object result = null;
            Guard(() => result = method.Invoke(behaviour, null));
            if (result is System.Collections.IEnumerator routine && message == "Start")
            {
                behaviour.StartCoroutine(routine);
            }
        }

        internal static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (TargetInvocationException exception)
            {
                Debug.LogException(exception.InnerException ?? exception);
            }
            catch (Exception exception)
            {
                Debug.LogException(exception);
            }
        }

        /// <summary>Brings the scripts of an object and its children in line with their active and enabled state.</summary>
        internal static void Refresh(GameObject gameObject)
        {
            foreach (Component component in gameObject.GetComponentsInChildren<Component>(true))
            {
                Refresh(component);
            }
        }

        internal static void Refresh(Component component)
        {
            if (!(component is MonoBehaviour behaviour) || component.destroyed)
            {
                return;
            }
            GameObject gameObject = behaviour.gameObject;
            bool live = gameObject.IsLive && gameObject.activeInHierarchy;
            if (live && !behaviour.awoken)
            {
                behaviour.awoken = true;
                Send(behaviour, "Awake");
            }
            bool shouldBeEnabled = live && behaviour.enabled && !behaviour.destroyed;
            if (shouldBeEnabled && !behaviour.onEnableCalled)
            {
                behaviour.onEnableCalled = true;
                Send(behaviour, "OnEnable");
            }
            else if (!shouldBeEnabled && behaviour.onEnableCalled)
            {
                behaviour.onEnableCalled = false;
                Send(behaviour, "OnDisable");
            }
            if (!live)
            {
                Engine.StopAllCoroutines(behaviour);
            }
        }

        /// <summary>
        /// Destruction happens at once here: OnDisable and OnDestroy are sent inside this call, and
        /// a component leaves its object's list straight away. Unity's Object.Destroy puts all of
        /// this off until the end of the current frame.
        /// </summary>
        internal static void Destroy(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed)
            {
                return;
            }
            if (obj is GameObject gameObject)
            {
                Component[] components = gameObject.GetComponentsInChildren<Component>(true);
                gameObject.transform.DetachForDestroy();
                foreach (Component component in components)
                {
                    DestroyComponent(component);
                }
                foreach (Component component in components)
                {
                    component.gameObject.destroyed = true;
                }
                return;
            }
            if (obj is Component single)
            {
                if (single is Transform)
                {
                    Destroy(single.gameObject);
                    return;
                }
                single.gameObject.components.Remove(single);
                DestroyComponent(single);
                return;
            }
            obj.destroyed = true;
        }

        private static void DestroyComponent(Component component)
        {
            if (component is MonoBehaviour behaviour)
            {
                if (behaviour.onEnableCalled)
                {
                    behaviour.onEnableCalled = false;
                    Send(behaviour, "OnDisable");
                }
                Engine.StopAllCoroutines(behaviour);
                Engine.CancelScheduled(behaviour);
                if (behaviour.awoken)
                {
                    Send(behaviour, "OnDestroy");
                }
            }
            component.destroyed = true;
        }
    }
}
