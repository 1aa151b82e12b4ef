// Stand-in for Unity's built-in components and UI (UnityEngine, UnityEngine.UI, UnityEngine.Events,
// UnityEngine.Audio): Animator records the state it plays, UI elements keep their values.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        /// <summary>The state last played.</summary>
        public string state;

        public void Play(string stateName) { state = stateName; }
    }

    public class BoxCollider2D : Behaviour
    {
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent<T0>
    {
        private readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> l in listeners.ToArray())
            {
                l(arg0);
            }
        }
    }
}

namespace UnityEngine.Audio
{
    /// <summary>Keeps the floats set on it.</summary>
    public class AudioMixer : Object
    {
        private readonly Dictionary<string, float> values = new Dictionary<string, float>();

        /// <summary>
        /// Any name is kept and true is returned, whereas Unity returns false for a name that is
        /// not an exposed parameter.
        /// </summary>
        public bool SetFloat(string name, float value) { values[name] = value; return true; }
        public bool GetFloat(string name, out float value) { return values.TryGetValue(name, out value); }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = string.Empty;
    }

    public class Image : Graphic
    {
        private float mFillAmount = 1f;

        public Sprite sprite;

        /// <summary>Clamped to 0..1, as Unity does.</summary>
        public float fillAmount
        {
            get { return mFillAmount; }
            set { mFillAmount = Mathf.Clamp01(value); }
        }
    }

    public class InputField : Behaviour
    {
        public string text = string.Empty;
    }

    public class Slider : Behaviour
    {
        private float mValue;

        /// <summary>
        /// These are plain fields, so changing minValue or maxValue leaves value as it was, whereas
        /// Unity's Slider re-clamps value when either one changes.
        /// </summary>
        public float minValue;
        public float maxValue = 1f;
        public Events.UnityEvent<float> onValueChanged = new Events.UnityEvent<float>();

        /// <summary>Clamped to minValue..maxValue; a change raises onValueChanged.</summary>
        public float value
        {
            get { return mValue; }
            set
            {
                float v = Mathf.Clamp(value, minValue, maxValue);
                if (v != mValue)
                {
                    mValue = v;
                    onValueChanged.Invoke(v);
                }
            }
        }
    }

    public class ScrollRect : Behaviour
    {
        public RectTransform content;
    }
}
