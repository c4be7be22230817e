// Stand-in for Unity's engine: what a scene or prefab would have filled in. Scenes and prefabs are
// not written, so AddComponent gives each empty serialized field (public or [SerializeField]) a value:
// a component or GameObject field gets a new blank child object carrying that component (a field whose
// name says "prefab" gets a prefab asset instead), a Sprite or Texture field a blank placeholder,
// strings, arrays, lists and [Serializable] classes an empty value, as Unity's serializer would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class SerializedFields
    {
        /// <summary>
        /// Unity's serializer nests [Serializable] classes up to depth 10, but this stub stops at
        /// 3. Past that depth, ScriptableObject, GameObject, component and class fields stay null,
        /// while strings, arrays, lists and sprite or texture fields are still filled.
        /// </summary>
        private const int MaxDepth = 3;

        internal static IEnumerable<FieldInfo> Of(Type type)
        {
            for (Type current = type; current != null && current != typeof(object); current = current.BaseType)
            {
                if (current.Assembly == typeof(Object).Assembly)
                {
                    yield break;
                }
                foreach (FieldInfo field in current.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (IsSerialized(field))
                    {
                        yield return field;
                    }
                }
            }
        }

        private static bool IsSerialized(FieldInfo field)
        {
            if (field.IsInitOnly || field.IsNotSerialized || typeof(Delegate).IsAssignableFrom(field.FieldType))
            {
                return false;
            }
            return field.IsPublic || field.IsDefined(typeof(SerializeField), true);
        }

        internal static void FillDefaults(object target, string ownerName, GameObject owner, int depth)
        {
            foreach (FieldInfo field in Of(target.GetType()))
            {
                object current = field.GetValue(target);
                if (current is Object unityObject ? unityObject != null : current != null)
                {
                    continue;
                }
                object value = MakeDefault(field.FieldType, field.Name, owner, depth);
                if (value != null)
                {
                    field.SetValue(target, value);
                }
            }
        }

        private static object MakeDefault(Type type, string fieldName, GameObject owner, int depth)
        {
            if (type == typeof(string))
            {
                return string.Empty;
            }
            if (type.IsArray)
            {
                return Array.CreateInstance(type.GetElementType(), 0);
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                return Activator.CreateInstance(type);
            }
            if (typeof(Sprite).IsAssignableFrom(type))
            {
                return Sprite.Blank(fieldName);
            }
            if (typeof(Texture2D).IsAssignableFrom(type) || type == typeof(Texture))
            {
                return new Texture2D(1, 1) { name = fieldName };
            }
            if (type.IsAbstract || type.IsInterface || depth >= MaxDepth)
            {
                return null;
            }
            // Unity leaves a ScriptableObject field null until an asset is assigned, but this stub
            // makes a new instance named after the field and fills its fields one level deeper.
            if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                ScriptableObject asset = (ScriptableObject)Activator.CreateInstance(type, true);
                asset.name = fieldName;
                FillDefaults(asset, fieldName, null, depth + 1);
                return asset;
            }
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                if (owner == null)
                {
                    return null;
                }
                GameObject child = MakeChild(fieldName, owner, depth);
                if (type == typeof(GameObject))
                {
                    return child;
                }
                return typeof(Transform).IsAssignableFrom(type) ? child.transform : child.AddComponent(type);
            }
            if (type.IsClass && type.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(type) && type.GetConstructor(Type.EmptyTypes) != null)
            {
                object value = Activator.CreateInstance(type);
                FillDefaults(value, fieldName, null, depth + 1);
                return value;
            }
            return null;
        }

        private static GameObject MakeChild(string fieldName, GameObject owner, int depth)
        {
            bool prefab = fieldName.IndexOf("prefab", StringComparison.OrdinalIgnoreCase) >= 0;
            GameObject child = prefab ? Engine.CreatePrefab(fieldName) : new GameObject(fieldName);
            child.fillDepth = depth + 1;
            if (!prefab)
            {
                child.transform.SetParent(owner.transform, false);
            }
            return child;
        }
    }
}
