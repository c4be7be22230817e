// Stand-in for Unity's engine (Component, Behaviour, MonoBehaviour): scripts attached to objects, with
// the message calls of Unity's frame loop and coroutines. It renders nothing. See README "Stand-ins".
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject != null ? gameObject.name : base.name; }
            set
            {
                if (gameObject != null)
                {
                    gameObject.name = value;
                }
                else
                {
                    base.name = value;
                }
            }
        }

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public bool CompareTag(string value)
        {
            return gameObject.CompareTag(value);
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public Component GetComponent(Type type)
        {
            return gameObject.GetComponent(type);
        }

        public T[] GetComponents<T>()
        {
            return gameObject.GetComponents<T>();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            return gameObject.GetComponentInChildren<T>(includeInactive);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return gameObject.GetComponentsInChildren<T>(includeInactive);
        }

        public T GetComponentInParent<T>()
        {
            return gameObject.GetComponentInParent<T>();
        }
    }

    public class Behaviour : Component
    {
        private bool enabledValue = true;

        public bool enabled
        {
            get { return enabledValue; }
            set
            {
                if (enabledValue == value)
                {
                    return;
                }
                enabledValue = value;
                Lifecycle.Refresh(this);
            }
        }

        internal void SetEnabledSilently(bool value)
        {
            enabledValue = value;
        }

        public bool isActiveAndEnabled
        {
            get { return enabledValue && gameObject != null && gameObject.activeInHierarchy; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool onEnableCalled;
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartCoroutine(this, routine);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo method = Lifecycle.FindMethod(GetType(), methodName);
            if (method == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started: no such method on " + GetType().Name);
                return null;
            }
            return Engine.StartCoroutine(this, (IEnumerator)method.Invoke(this, null));
        }

        public void StopCoroutine(Coroutine routine)
        {
            Engine.StopCoroutine(routine);
        }

        /// <summary>
        /// Unity also has a StopCoroutine(string) overload for coroutines started by name. This
        /// stub lacks it, so such a coroutine stops only through the returned Coroutine or
        /// StopAllCoroutines.
        /// </summary>
        public void StopCoroutine(IEnumerator routine)
        {
            Engine.StopCoroutine(this, routine);
        }

        public void StopAllCoroutines()
        {
            Engine.StopAllCoroutines(this);
        }

        public void Invoke(string methodName, float time)
        {
            Engine.Schedule(Time.time + time, () =>
            {
                if (this != null && isActiveAndEnabled)
                {
                    Lifecycle.Send(this, methodName);
                }
            }, this);
        }

        /// <summary>
        /// Unity also offers CancelInvoke(string) to drop the calls of one method. This stub has
        /// only this form, which removes every call that Invoke queued for this behaviour.
        /// </summary>
        public void CancelInvoke()
        {
            Engine.CancelScheduled(this);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }
}
