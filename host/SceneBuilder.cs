// Builds scenes in code, in the plainest form: one object a root component, its serialized
// references filled with blank placeholders of their engine types. References between the game's
// own components are joined by hand in each scene's builder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Host
{
    public static class SceneBuilder
    {
        /// <summary>How many placeholders an array or list field gets unless the scene says otherwise.</summary>
        public const int DefaultLength = 40;

        /// <summary>A root object named after the type, holding that component, its references filled.</summary>
        public static T Root<T>(string name = null, string tag = null) where T : Component
        {
            var go = new GameObject(name ?? typeof(T).Name);
            if (tag != null) go.tag = tag;
            return Add<T>(go);
        }

        /// <summary>Adds the component to the object and fills its serialized references.</summary>
        public static T Add<T>(GameObject go, Dictionary<string, int> lengths = null) where T : Component
        {
            var c = go.AddComponent<T>();
            Fill(c, lengths);
            return c;
        }

        static bool Serialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute))) return false;
            return f.IsPublic || f.IsDefined(typeof(SerializeField));
        }

        static bool OwnType(Type t) { return t.Assembly == typeof(PlayFabEvent).Assembly; }

        /// <summary>Fills the null serialized fields of a component: engine objects get blank placeholders,
        /// the game's own components are left for the scene to join by hand.</summary>
        public static void Fill(object target, Dictionary<string, int> lengths = null, int depth = 0)
        {
            var owner = target as Component;
            for (Type t = target.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!Serialized(f) || f.GetValue(target) != null) continue;
                    int n;
                    if (lengths == null || !lengths.TryGetValue(f.Name, out n)) n = DefaultLength;
                    bool hidden = f.IsDefined(typeof(HideInInspector));
                    object value = Make(f.FieldType, f.Name, owner, n, hidden, depth);
                    if (value != null) f.SetValue(target, value);
                }
        }

        /// <summary>Whether the engine keeps a field of this type in a scene: plain values, engine objects
        /// and types marked Serializable.</summary>
        static bool Kept(Type t)
        {
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(UnityEngine.Object).IsAssignableFrom(t)
                || (t.IsValueType && t.Namespace == "UnityEngine") || t.IsSerializable;
        }

        static object Make(Type type, string name, Component owner, int length, bool hidden, int depth)
        {
            if (type.IsArray && (type.GetArrayRank() != 1 || !Kept(type.GetElementType()))) return null;
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) && !Kept(type.GetGenericArguments()[0])) return null;
            if (type.IsArray)
            {
                Type e = type.GetElementType();
                var a = Array.CreateInstance(e, hidden ? 0 : length);
                for (int i = 0; i < a.Length; i++) a.SetValue(Make(e, name + i, owner, length, hidden, depth + 1) ?? Default(e), i);
                return a;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                Type e = type.GetGenericArguments()[0];
                if (!hidden) for (int i = 0; i < length; i++) list.Add(Make(e, name + i, owner, length, hidden, depth + 1) ?? Default(e));
                return list;
            }
            if (hidden && typeof(UnityEngine.Object).IsAssignableFrom(type)) return null;
            return Placeholder(type, name, owner, depth);
        }

        static object Default(Type t) { return t == typeof(string) ? "" : t.IsValueType ? Activator.CreateInstance(t) : null; }

        /// <summary>A blank placeholder of an engine type: an object under the owner for components and
        /// GameObjects, a plain asset for the others; null for the game's own components.</summary>
        public static object Placeholder(Type type, string name, Component owner, int depth = 0)
        {
            if (type == typeof(GameObject)) return Child(owner, name);
            if (typeof(Component).IsAssignableFrom(type))
            {
                if (OwnType(type) || type.IsAbstract) return null;
                if (type == typeof(Transform)) return Child(owner, name).transform;
                if (type == typeof(RectTransform)) return Child(owner, name).AddComponent<RectTransform>();
                return Child(owner, name).AddComponent(type);
            }
            if (typeof(UnityEngine.Object).IsAssignableFrom(type))
            {
                if (type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null) return null;
                var asset = (UnityEngine.Object)Activator.CreateInstance(type);
                asset.name = name;
                return asset;
            }
            if (depth < 3 && type.IsClass && type.IsSerializable && OwnType(type) && type.GetConstructor(Type.EmptyTypes) != null)
            {
                object o = Activator.CreateInstance(type);
                Fill(o, null, depth + 1);
                return o;
            }
            return null;
        }

        static GameObject Child(Component owner, string name)
        {
            var go = new GameObject(name);
            if (owner != null) go.transform.SetParent(owner.transform, false);
            return go;
        }
    }
}
