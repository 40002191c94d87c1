// Stand-in for the Unity engine (UnityEngine), run headless in-process: objects, GameObjects,
// components, the transform hierarchy, and Instantiate cloning a GameObject tree.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private static int _lastId;
        private readonly int _id = ++_lastId;
        internal bool _destroyed;

        public virtual string name { get; set; }

        public int GetInstanceID() => _id;

        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => _id;
        /// <summary>
        /// Gives only the name, unlike Unity, which also adds the type in parentheses.
        /// </summary>
        public override string ToString() => name;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) =>
            ReferenceEquals(a, b) || (a is null ? b._destroyed : b is null && a._destroyed);
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static T Instantiate<T>(T original) where T : Object => Instantiate(original, null);

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            if (original is ScriptableObject asset)
            {
                var copy = (ScriptableObject)Activator.CreateInstance(asset.GetType(), true);
                map[asset] = copy;
                CopyFields(asset, copy, map);
                copy.name = asset.name + "(Clone)";
                copy.Enable();
                return (T)(Object)copy;
            }
            var source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var clone = CloneTree(source, map);
            foreach (var pair in map.Where(p => p.Key is Component).ToList()) { CopyFields(pair.Key, pair.Value, map); }
            clone.name = source.name + "(Clone)";
            clone.transform.SetParent(parent, false);
            clone.Refresh();
            return (T)map[original];
        }

        private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var clone = new GameObject(source.name, false) { tag = source.tag };
            clone._activeSelf = source._activeSelf;
            map[source] = clone;
            map[source.transform] = clone.transform;
            foreach (var component in source._components.Where(c => !(c is Transform))) { map[component] = clone.AddRaw(component.GetType()); }
            foreach (Transform child in source.transform) { CloneTree(child.gameObject, map).transform.SetParentRaw(clone.transform); }
            return clone;
        }

        // Copies what Unity serializes, the public and [SerializeField] fields; a reference to an
        // object inside the copied tree points at its clone.
        private static void CopyFields(object source, object target, Dictionary<Object, Object> map)
        {
            for (var type = source.GetType(); type != typeof(Object); type = type.BaseType)
            {
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if ((field.IsPublic || field.IsDefined(typeof(SerializeField))) && !field.IsInitOnly)
                    {
                        var value = field.GetValue(source);
                        field.SetValue(target, value is Object obj && map.TryGetValue(obj, out var clone) ? clone : value);
                    }
                }
            }
        }

        /// <summary>
        /// Destruction happens at once, unlike Unity, which delays it until after the current
        /// Update loop, so code after Destroy already sees the object equal to null.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj == null) return;
            switch (obj)
            {
                case GameObject gameObject:
                    gameObject.DestroyTree();
                    gameObject.transform.SetParentRaw(null);
                    break;
                case Component component:
                    component.DestroyComponent();
                    component.gameObject._components.Remove(component);
                    break;
                default:
                    obj._destroyed = true;
                    break;
            }
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> All = new List<GameObject>();
        internal readonly List<Component> _components = new List<Component>();
        internal bool _activeSelf = true;

        public string tag = "Untagged";

        public Transform transform { get; }

        public GameObject() : this("GameObject") { }

        public GameObject(string name, params Type[] components) : this(name, false)
        {
            foreach (var type in components.Where(t => !typeof(Transform).IsAssignableFrom(t))) { AddComponent(type); }
        }

        internal GameObject(string name, bool unused)
        {
            this.name = name;
            All.Add(this);
            // Every transform is a RectTransform here, so UI and world objects are alike.
            transform = (Transform)AddRaw(typeof(RectTransform));
        }

        public bool activeSelf => _activeSelf;

        public bool activeInHierarchy => _activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (_activeSelf == value) return;
            _activeSelf = value;
            Refresh();
        }

        internal void Refresh()
        {
            foreach (var component in _components.ToList()) component.Refresh();
            foreach (Transform child in transform) child.gameObject.Refresh();
        }

        internal Component AddRaw(Type type)
        {
            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            _components.Add(component);
            return component;
        }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true)) { if (GetComponent(required.type) == null) AddComponent(required.type); }
            var component = AddRaw(type);
            component.Refresh();
            return component;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component GetComponent(Type type) => _components.FirstOrDefault(type.IsInstanceOfType);

        public T GetComponent<T>() => _components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>(false).FirstOrDefault();

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) =>
            Tree().Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g._components.OfType<T>()).ToArray();

        private IEnumerable<GameObject> Tree() =>
            new[] { this }.Concat(transform._children.SelectMany(c => c.gameObject.Tree()));

        /// <summary>
        /// A tag that is not defined gives an empty array here, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            All.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();

        internal void DestroyTree()
        {
            foreach (Transform child in transform) child.gameObject.DestroyTree();
            foreach (var component in _components.ToList()) component.DestroyComponent();
            _destroyed = true;
            All.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);

        internal virtual void Refresh() { }

        internal virtual void DestroyComponent() => _destroyed = true;
    }

    public class Behaviour : Component
    {
        [SerializeField] private bool _enabled = true;

        public bool enabled
        {
            get => _enabled;
            set
            {
                _enabled = value;
                Refresh();
            }
        }

        public bool isActiveAndEnabled => _enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool _awoken, _started, _on;
        private readonly List<IEnumerator> _coroutines = new List<IEnumerator>();

        internal override void Refresh()
        {
            if (_destroyed) return;
            var active = gameObject.activeInHierarchy;
            if (active && !_awoken)
            {
                _awoken = true;
                Engine.Send(this, "Awake");
            }
            var on = active && enabled;
            if (on == _on) return;
            _on = on;
            // Disabling only the behaviour stops its coroutines here too, unlike Unity, where
            // coroutines stop only when the GameObject is deactivated or the behaviour is
            // destroyed.
            if (!on) _coroutines.Clear();
            Engine.Send(this, on ? "OnEnable" : "OnDisable");
        }

        internal override void DestroyComponent()
        {
            if (_on) Engine.Send(this, "OnDisable");
            if (_awoken) Engine.Send(this, "OnDestroy");
            _on = false;
            _coroutines.Clear();
            base.DestroyComponent();
        }

        /// <summary>
        /// A coroutine starts even on an inactive GameObject, unlike Unity, which refuses with an
        /// error.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (Step(routine)) _coroutines.Add(routine);
            return new Coroutine();
        }

        public void StopAllCoroutines() => _coroutines.Clear();

        internal void StepCoroutines()
        {
            // Only an AsyncOperation is waited for, so a yielded Coroutine waits just one frame,
            // unlike Unity, which waits until it ends.
            foreach (var routine in _coroutines.ToList()) { if (!(routine.Current is AsyncOperation op && !op.isDone) && !Step(routine)) _coroutines.Remove(routine); }
        }

        private static bool Step(IEnumerator routine) => routine.MoveNext();
    }

    public sealed class Coroutine { }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));

        public static ScriptableObject CreateInstance(Type type)
        {
            var asset = (ScriptableObject)Activator.CreateInstance(type, true);
            asset.name = type.Name;
            asset.Enable();
            return asset;
        }

        internal void Enable()
        {
            Engine.Send(this, "Awake");
            Engine.Send(this, "OnEnable");
        }
    }

    public class Transform : Component, IEnumerable
    {
        private Transform _parent;
        internal readonly List<Transform> _children = new List<Transform>();

        public Vector3 localScale = Vector3.one;

        public Transform parent => _parent;

        public Transform root => _parent == null ? this : _parent.root;

        /// <summary>
        /// worldPositionStays is ignored and localScale is kept, unlike Unity, which adjusts the
        /// local values when it is true.
        /// </summary>
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (_parent == parent) return;
            SetParentRaw(parent);
            gameObject.Refresh();
        }

        internal void SetParentRaw(Transform parent)
        {
            _parent?._children.Remove(this);
            _parent = parent;
            parent?._children.Add(this);
        }

        public Transform GetChild(int index) => _children[index];

        public Transform Find(string path)
        {
            var current = this;
            foreach (var part in path.Split('/'))
            {
                current = current._children.FirstOrDefault(c => c.name == part);
                if (current == null) return null;
            }
            return current;
        }

        public void SetAsLastSibling()
        {
            if (_parent == null) return;
            _parent._children.Remove(this);
            _parent._children.Add(this);
        }

        public IEnumerator GetEnumerator() => _children.ToList().GetEnumerator();
    }

    public class RectTransform : Transform { public Vector2 sizeDelta; }
}
