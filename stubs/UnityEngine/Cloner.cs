// Stand-in for Unity's engine: Instantiate. It copies an object and its children with their
// components' serialized fields; references that point inside the original point into the copy,
// the others (prefab assets, scene objects) are kept. See README "Stand-ins".
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        internal static GameObject GameObjectOf(Object obj)
        {
            return obj as GameObject ?? ((Component)obj).gameObject;
        }

        internal static T Clone<T>(T original, Transform parent, bool worldSpace) where T : Object
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            if (!(original is GameObject) && !(original is Component))
            {
                Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
                copy.name = original.name + "(Clone)";
                CopyFields(original, copy, new Dictionary<Object, Object>());
                return (T)copy;
            }
            GameObject source = GameObjectOf(original);
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject rootCopy = CopyTree(source, null, map);
            rootCopy.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in new List<KeyValuePair<Object, Object>>(map))
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                {
                    CopyFields(pair.Key, pair.Value, map);
                }
            }
            if (parent != null)
            {
                // The root copy was given the original's local position, rotation and scale while
                // it had no parent, so with worldSpace it keeps the original's local pose as its
                // world pose; Unity gives it the original's world pose, which differs when the
                // original has a parent.
                rootCopy.transform.SetParent(parent, worldSpace);
            }
            else
            {
                Lifecycle.Refresh(rootCopy);
            }
            return (T)map[original];
        }

        private static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name);
            copy.SetActiveSilently(source.activeSelf);
            copy.tag = source.tag;
            copy.layer = source.layer;
            map[source] = copy;
            Transform from = source.transform;
            Transform to = copy.transform;
            map[from] = to;
            if (parent != null)
            {
                to.SetParent(parent, false);
            }
            to.localPosition = from.localPosition;
            to.localRotation = from.localRotation;
            to.localScale = from.localScale;
            if (from is RectTransform fromRect && to is RectTransform toRect)
            {
                toRect.anchorMin = fromRect.anchorMin;
                toRect.anchorMax = fromRect.anchorMax;
                toRect.pivot = fromRect.pivot;
                toRect.sizeDelta = fromRect.sizeDelta;
            }
            foreach (Component component in source.components)
            {
                if (component is Transform)
                {
                    continue;
                }
                Component componentCopy = (Component)Activator.CreateInstance(component.GetType(), true);
                componentCopy.gameObject = copy;
                if (component is Behaviour behaviour)
                {
                    ((Behaviour)componentCopy).SetEnabledSilently(behaviour.enabled);
                }
                copy.components.Add(componentCopy);
                map[component] = componentCopy;
            }
            foreach (Transform child in from)
            {
                CopyTree(child.gameObject, to, map);
            }
            return copy;
        }

        private static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            if (from is ICopyable copyable)
            {
                copyable.CopyTo(to, value => CopyValue(value, map));
            }
            foreach (FieldInfo field in SerializedFields.Of(from.GetType()))
            {
                field.SetValue(to, CopyValue(field.GetValue(from), map));
            }
        }

        private static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            // A struct is returned whole, so Object references inside a serializable struct keep
            // pointing into the original, unlike Unity, which remaps them as it does for a
            // component's own fields.
            if (value == null || value is string || value.GetType().IsValueType)
            {
                return value;
            }
            if (value is Object unityObject)
            {
                return map.TryGetValue(unityObject, out Object mapped) ? mapped : value;
            }
            if (value is Array array)
            {
                Array arrayCopy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    arrayCopy.SetValue(CopyValue(array.GetValue(i), map), i);
                }
                return arrayCopy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                IList listCopy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                {
                    listCopy.Add(CopyValue(item, map));
                }
                return listCopy;
            }
            if (value.GetType().IsDefined(typeof(SerializableAttribute), false) && value.GetType().GetConstructor(Type.EmptyTypes) != null)
            {
                object copy = Activator.CreateInstance(value.GetType());
                CopyFields(value, copy, map);
                return copy;
            }
            return value;
        }
    }

    /// <summary>Engine components whose state lives in properties copy it themselves when instantiated.</summary>
    internal interface ICopyable
    {
        void CopyTo(object copy, Func<object, object> remap);
    }
}
