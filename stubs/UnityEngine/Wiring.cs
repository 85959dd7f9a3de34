// Stand-in for the Unity engine's serializer: the wiring a scene or prefab leaves in serialized
// fields (Wiring.Fill), and Object.Instantiate's copy of a hierarchy with the references inside it
// pointed at the copy. Scene loading by name (UnityEngine.SceneManagement) is here too.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace StandIn
{
    public static class Wiring
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        /// <summary>Called for each object made for a field, before its own fields are filled: the start adds what the editor put on it.</summary>
        public static Action<GameObject> Made;
        /// <summary>Game types that are parts of a panel, never a reference to an ancestor: a field of one always gets its own object (as the engine's own types do).</summary>
        public static readonly HashSet<Type> Parts = new HashSet<Type>();

        /// <summary>The fields Unity serializes: public or [SerializeField], not [NonSerialized], not static or readonly.</summary>
        public static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (Type t = type; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Fields | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsNotSerialized && !f.IsInitOnly && !f.IsLiteral
                        && !typeof(Delegate).IsAssignableFrom(f.FieldType))
                        yield return f;
        }

        static bool IsSerializableClass(Type t) =>
            t.IsClass && !t.IsAbstract && t != typeof(string) && !typeof(Object).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false)
            && !typeof(IDictionary).IsAssignableFrom(t) && t.GetConstructor(Fields, null, Type.EmptyTypes, null) != null;
        static bool IsList(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);

        /// <summary>Fills every null serialized field of the components below root, as the scene's wiring would have it.</summary>
        public static void Fill(GameObject root)
        {
            foreach (GameObject go in Engine.Subtree(root).ToList())
                foreach (Component c in go.components.ToList())
                    if (c is MonoBehaviour) FillComponent(c, 0);
        }

        static void FillComponent(Component c, int depth)
        {
            foreach (FieldInfo f in SerializedFields(c.GetType()))
                if (f.GetValue(c) == null || (f.GetValue(c) is Object o && !o)) f.SetValue(c, Make(f.FieldType, f.Name, c.gameObject, depth));
        }

        static object Make(Type type, string name, GameObject owner, int depth)
        {
            if (type == typeof(string)) return "";
            if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
            if (IsList(type)) return Activator.CreateInstance(type);
            if (type == typeof(GameObject)) return NewChild(name, owner, null, depth);
            if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract)
            {
                if (type.Assembly != typeof(Wiring).Assembly && !Parts.Contains(type))
                    for (Transform t = owner.transform; t != null; t = t.parent)
                    {
                        Component found = t.gameObject.GetComponent(type);
                        if (found != null) return found;
                    }
                GameObject child = NewChild(name, owner, type, depth);
                return child == null ? null : child.GetComponent(type);
            }
            if (IsSerializableClass(type) && depth < 8)
            {
                object value = Activator.CreateInstance(type, true);
                foreach (FieldInfo f in SerializedFields(type))
                    if (f.GetValue(value) == null && !typeof(Object).IsAssignableFrom(f.FieldType))
                        f.SetValue(value, Make(f.FieldType, f.Name, owner, depth + 1));
                return value;
            }
            return null;
        }

        static GameObject NewChild(string name, GameObject owner, Type component, int depth)
        {
            if (depth >= 8) return null;
            // A scene object's panels and templates start closed, and so does a plain object that a
            // panel toggles; the parts of a panel (a Text, a display, a slot) show with it.
            bool open = component != null && (depth > 0 || component.Assembly == typeof(Wiring).Assembly);
            GameObject child = new GameObject(name, open);
            child.transform.SetParent(owner.transform, false);
            if (component != null) child.AddComponent(component);
            Made?.Invoke(child);
            foreach (Component c in child.components.ToList())
                if (c is MonoBehaviour) FillComponent(c, depth + 1);
            return child;
        }

        // ---------- Instantiate ----------
        internal static Object Instantiate(Object original, Transform parent)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(source, map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map.ToList())
                if (pair.Key is Component from && !(from is Transform))
                    CopyFields(from, pair.Value, from.GetType(), map);
            copy.transform.SetParent(parent, false);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            // Cleared and then set through SetActive, so the clone always ends active, where Unity
            // leaves the clone of an inactive original inactive.
            copy.activeSelfState = false;
            copy.SetActive(true);
            return original is GameObject ? copy : map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name, false) { tag = source.tag, layer = source.layer };
            map[source] = copy;
            map[source.transform] = copy.transform;
            RectTransform from = (RectTransform)source.transform, to = (RectTransform)copy.transform;
            to.localPosition = from.localPosition;
            to.localScale = from.localScale;
            to.sizeDelta = from.sizeDelta;
            foreach (Component c in source.components)
                if (!(c is Transform) && c)
                {
                    Component made = (Component)Activator.CreateInstance(c.GetType(), true);
                    made.Attach(copy);
                    copy.components.Add(made);
                    map[c] = made;
                    if (c is Behaviour b) ((Behaviour)made).SetEnabledQuietly(b.enabled);
                }
            foreach (Transform child in source.transform.children)
            {
                GameObject childCopy = CopyTree(child.gameObject, map);
                childCopy.transform.SetParent(copy.transform, false);
                childCopy.transform.localPosition = child.localPosition;
                childCopy.activeSelfState = child.gameObject.activeSelf;
            }
            copy.activeSelfState = source.activeSelf;
            return copy;
        }

        static void CopyFields(object from, object to, Type type, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in SerializedFields(type))
                f.SetValue(to, CopyValue(f.GetValue(from), map, 0));
        }

        static object CopyValue(object value, Dictionary<Object, Object> map, int depth)
        {
            switch (value)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out Object mapped) ? mapped : o;
                case string _: return value;
            }
            Type type = value.GetType();
            if (type.IsValueType || depth > 8) return value;
            if (type.IsArray)
            {
                Array source = (Array)value, copy = Array.CreateInstance(type.GetElementType(), source.Length);
                for (int i = 0; i < source.Length; i++) copy.SetValue(CopyValue(source.GetValue(i), map, depth + 1), i);
                return copy;
            }
            if (IsList(type))
            {
                IList source = (IList)value, copy = (IList)Activator.CreateInstance(type);
                foreach (object item in source) copy.Add(CopyValue(item, map, depth + 1));
                return copy;
            }
            if (IsSerializableClass(type))
            {
                object copy = Activator.CreateInstance(type, true);
                CopyFields(value, copy, type, map);
                return copy;
            }
            return value;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            StandIn.Engine.LoadScene(sceneName);
            return new SceneLoad(sceneName);
        }

        class SceneLoad : AsyncOperation
        {
            readonly string scene;
            readonly int frame = StandIn.Engine.FrameCount;
            public SceneLoad(string scene) { this.scene = scene; }
            /// <summary>
            /// True from the frame after the call, whatever allowSceneActivation holds; in Unity
            /// the load does not finish while that is false.
            /// </summary>
            public override bool isDone => StandIn.Engine.FrameCount > frame;
        }
    }
}
