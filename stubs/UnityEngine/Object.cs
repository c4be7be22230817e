// Stand-in for Unity's engine (UnityEngine.Object): a plain base of scene objects and assets that
// lets the game's code run without Unity. It renders nothing. See README "Stand-ins".
namespace UnityEngine
{
    public class Object
    {
        private static int nextInstanceId;
        private readonly int instanceId = ++nextInstanceId;
        private string objectName;

        internal bool destroyed;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        public override bool Equals(object other)
        {
            return this == other as Object;
        }

        public override int GetHashCode()
        {
            return instanceId;
        }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object exists)
        {
            return exists != null;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Cloner.Clone(original, null, false);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return Cloner.Clone(original, parent, false);
        }

        public static T Instantiate<T>(T original, Transform parent, bool instantiateInWorldSpace) where T : Object
        {
            return Cloner.Clone(original, parent, instantiateInWorldSpace);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Instantiate(original, position, rotation, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            T copy = Cloner.Clone(original, parent, false);
            Transform transform = Cloner.GameObjectOf(copy).transform;
            transform.position = position;
            transform.rotation = rotation;
            return copy;
        }

        public static void Destroy(Object obj)
        {
            Lifecycle.Destroy(obj);
        }

        public static void Destroy(Object obj, float t)
        {
            if (t <= 0f)
            {
                Lifecycle.Destroy(obj);
                return;
            }
            Engine.Schedule(Time.time + t, () => Lifecycle.Destroy(obj));
        }

        /// <summary>
        /// DestroyImmediate and Destroy do the same here. In Unity, Destroy waits until after the
        /// current frame's update loop, and only DestroyImmediate acts at once.
        /// </summary>
        public static void DestroyImmediate(Object obj)
        {
            Lifecycle.Destroy(obj);
        }

        /// <summary>The stand-in has one scene that is never unloaded, so every object already stays.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject root in Engine.Roots)
            {
                foreach (Component component in root.GetComponentsInChildren<Component>(false))
                {
                    if (component is T found)
                    {
                        return found;
                    }
                }
            }
            return null;
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new()
        {
            T instance = new T();
            instance.name = typeof(T).Name;
            SerializedFields.FillDefaults(instance, instance.name, null, 0);
            return instance;
        }
    }
}
