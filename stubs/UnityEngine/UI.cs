// Stand-in for Unity's UI (UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems): the
// components keep their state; a click is the invocation of a Button's onClick.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        private readonly List<UnityAction> _listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => _listeners.Add(call);
        public void RemoveAllListeners() => _listeners.Clear();

        public void Invoke() { foreach (var listener in _listeners.ToArray()) listener(); }
    }

    public class UnityEvent<T0>
    {
        private readonly List<UnityAction<T0>> _listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) => _listeners.Add(call);

        public void Invoke(T0 arg0) { foreach (var listener in _listeners.ToArray()) listener(arg0); }
    }
}

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour { }
}

namespace UnityEngine.UI
{
    public enum CanvasUpdate { Prelayout, Layout, PostLayout, PreRender, LatePreRender }

    public class Graphic : EventSystems.UIBehaviour
    {
        private static readonly Material _defaultMaterial = new Material();
        [SerializeField] private Material _material;

        public virtual Material material
        {
            get => _material ?? _defaultMaterial;
            set => _material = value;
        }

        public virtual Material materialForRendering => material;

        public RectTransform rectTransform => (RectTransform)transform;

        public virtual bool Raycast(Vector2 sp, Camera eventCamera) => isActiveAndEnabled;

        protected virtual void UpdateGeometry() { }

        /// <summary>
        /// Empty in this stub, whereas Unity's Graphic rebuilds its geometry and material here
        /// during canvas updates.
        /// </summary>
        public virtual void Rebuild(CanvasUpdate update) { }
    }

    public class Image : Graphic { public Sprite sprite; }

    public class RawImage : Graphic
    {
        public Texture texture;
        public Rect uvRect = new Rect(new Vector2(0, 0), new Vector2(1, 1));
    }

    public class Selectable : EventSystems.UIBehaviour
    {
        [SerializeField] private Image _image;

        public bool interactable = true;

        public Image image
        {
            get => _image ??= GetComponent<Image>();
            set => _image = value;
        }
    }

    public class Button : Selectable
    {
        public UnityEvent onClick { get; } = new UnityEvent();
    }

    public class Toggle : Selectable
    {
        [SerializeField] private bool _isOn;

        public UnityEvent<bool> onValueChanged { get; } = new UnityEvent<bool>();

        public bool isOn
        {
            get => _isOn;
            set
            {
                if (_isOn == value) return;
                _isOn = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    /// <summary>
    /// Arranges no children in this stub, unlike Unity's, which places them in a row.
    /// </summary>
    public class HorizontalLayoutGroup : EventSystems.UIBehaviour { }

    public static class LayoutRebuilder
    {
        /// <summary>
        /// Does nothing in this stub, whereas Unity's lays out the hierarchy under layoutRoot at
        /// once.
        /// </summary>
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot) { }
    }
}
