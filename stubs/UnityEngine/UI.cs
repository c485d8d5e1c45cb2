// Stand-in for the Unity engine (UnityEngine): UI components (UnityEngine.UI) and events (UnityEngine.Events), not drawn. Written for this project; not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    // Two kinds of listeners: calls wired in the scene (a target, a method and an argument, kept on the event as the
    // editor keeps them), which Instantiate copies with the object, pointing them at the copy's own objects; and
    // listeners added at run time, which a copy starts without.
    [Serializable]
    public class UnityEvent
    {
        [Serializable]
        private class SceneCall
        {
            public Object Target;
            public string Method;
            public object Argument;
        }

        [SerializeField] private List<SceneCall> _SceneCalls = new List<SceneCall>();
        [NonSerialized] private List<UnityAction> _Listeners = new List<UnityAction>();

        // The scene's wiring: on each Invoke, target.method(argument), or target.method() when there is no argument.
        public void AddSceneCall(Object target, string method, object argument = null)
        {
            _SceneCalls.Add(new SceneCall { Target = target, Method = method, Argument = argument });
        }

        private List<UnityAction> Listeners => _Listeners ?? (_Listeners = new List<UnityAction>());

        public void AddListener(UnityAction call) { Listeners.Add(call); }
        public void RemoveListener(UnityAction call) { Listeners.Remove(call); }
        public void RemoveAllListeners() { Listeners.Clear(); }

        public void Invoke()
        {
            // The scene's calls first; a listener may add or remove listeners, so this runs the ones present when it began.
            foreach (SceneCall scene in _SceneCalls.ToArray())
            {
                if (scene.Target == null) continue;
                int count = scene.Argument == null ? 0 : 1;
                MethodInfo m = scene.Target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
                    .First(x => x.Name == scene.Method && x.GetParameters().Length == count);
                Messages.Call(scene.Target, m, count == 0 ? null : new[] { scene.Argument });
            }
            foreach (UnityAction call in Listeners.ToArray())
                call();
        }
    }

    [Serializable]
    public class UnityEvent<T0>
    {
        [NonSerialized] private List<UnityAction<T0>> _Listeners = new List<UnityAction<T0>>();

        private List<UnityAction<T0>> Listeners => _Listeners ?? (_Listeners = new List<UnityAction<T0>>());

        public void AddListener(UnityAction<T0> call) { Listeners.Add(call); }
        public void RemoveListener(UnityAction<T0> call) { Listeners.Remove(call); }
        public void RemoveAllListeners() { Listeners.Clear(); }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in Listeners.ToArray())
                call(arg0);
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : MonoBehaviour
    {
        [SerializeField] private Color _Color = Color.white;

        public virtual Color color { get => _Color; set => _Color = value; }
    }

    public class Text : Graphic
    {
        [SerializeField] private string _Text = string.Empty;

        public virtual string text { get => _Text; set => _Text = value ?? string.Empty; }
    }

    public class Image : Graphic
    {
        [SerializeField] private Sprite _Sprite;
        [SerializeField] private float _FillAmount = 1f;

        public Sprite sprite { get => _Sprite; set => _Sprite = value; }
        public float fillAmount { get => _FillAmount; set => _FillAmount = Mathf.Clamp01(value); }
    }

    [RequireComponent(typeof(RectTransform))]
    public class Selectable : MonoBehaviour
    {
        [SerializeField] private bool _Interactable = true;
        [SerializeField] private Image _Image;

        public bool interactable { get => _Interactable; set => _Interactable = value; }

        // Unset, it is the Image on the same GameObject, as the editor wires it when the component is added.
        public Image image
        {
            get
            {
                if (_Image == null)
                    _Image = GetComponent<Image>();
                return _Image;
            }
            set => _Image = value;
        }

        internal bool IsUsable() => interactable && isActiveAndEnabled;
    }

    public class Button : Selectable
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent { }

        [SerializeField] private ButtonClickedEvent _OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick { get => _OnClick; set => _OnClick = value; }

        // A press on the device: a button that is not interactable, disabled or inactive does nothing.
        internal bool Press()
        {
            if (!IsUsable())
                return false;
            onClick.Invoke();
            return true;
        }
    }

    public class Slider : Selectable
    {
        [Serializable]
        public class SliderEvent : UnityEvent<float> { }

        [SerializeField] private float _MinValue = 0f;
        [SerializeField] private float _MaxValue = 1f;
        [SerializeField] private float _Value = 0f;
        [SerializeField] private SliderEvent _OnValueChanged = new SliderEvent();

        public SliderEvent onValueChanged { get => _OnValueChanged; set => _OnValueChanged = value; }

        public float minValue { get => _MinValue; set { _MinValue = value; Set(_Value); } }
        public float maxValue { get => _MaxValue; set { _MaxValue = value; Set(_Value); } }
        public virtual float value { get => _Value; set => Set(value); }

        private void Set(float input)
        {
            float clamped = Mathf.Clamp(input, _MinValue, _MaxValue);
            if (clamped == _Value)
                return;
            _Value = clamped;
            onValueChanged.Invoke(clamped);
        }
    }

    public class InputField : Selectable
    {
        [Serializable]
        public class OnChangeEvent : UnityEvent<string> { }

        [SerializeField] private string _Text = string.Empty;
        [SerializeField] private OnChangeEvent _OnValueChanged = new OnChangeEvent();

        public OnChangeEvent onValueChanged { get => _OnValueChanged; set => _OnValueChanged = value; }

        public string text
        {
            get => _Text;
            set
            {
                string next = value ?? string.Empty;
                if (next == _Text)
                    return;
                _Text = next;
                onValueChanged.Invoke(next);
            }
        }
    }
}

namespace UnityEngine
{
    [RequireComponent(typeof(RectTransform))]
    public class Canvas : Behaviour { }
}
