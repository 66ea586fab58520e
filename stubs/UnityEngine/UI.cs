// A plain stand-in for Unity's engine: the UI controls (UnityEngine.UI, TMPro) and their events.
// Nothing is drawn: the controls hold their values and run their listeners.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> sluchacze = new List<UnityAction>();
        public void AddListener(UnityAction a) => sluchacze.Add(a);
        public void RemoveListener(UnityAction a) => sluchacze.Remove(a);
        public void RemoveAllListeners() => sluchacze.Clear();
        public int GetPersistentEventCount() => 0;
        public void Invoke() { foreach (var a in sluchacze.ToArray()) a(); }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> sluchacze = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> a) => sluchacze.Add(a);
        public void RemoveListener(UnityAction<T0> a) => sluchacze.Remove(a);
        public void RemoveAllListeners() => sluchacze.Clear();
        public int GetPersistentEventCount() => 0;
        public void Invoke(T0 v) { foreach (var a in sluchacze.ToArray()) a(v); }
    }
}

namespace UnityEngine.EventSystems { internal class UIBehaviour { } }
namespace UnityEngine.Tilemaps { internal class Tilemap { } }
namespace UnityEngine.Rendering { internal class SortingGroup { } }
namespace UnityEngine.Audio { internal class AudioMixer { } }

namespace UnityEngine
{
    public class Canvas : Behaviour
    {
        public float scaleFactor = 1f;
        public Camera worldCamera;
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
        public int fontSize = 14;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
        Image obraz;
        public Image image { get => obraz ? obraz : GetComponent<Image>(); set => obraz = value; }
        public void Select() { }
        /// <summary>Whether a click reaches it: active in the hierarchy and interactable.</summary>
        public bool Dostepny => isActiveAndEnabled && interactable;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        public SliderEvent onValueChanged = new SliderEvent();
        public float minValue, maxValue = 1f;
        public bool wholeNumbers;
        float wartosc;
        public float value
        {
            get => wartosc;
            set
            {
                var v = Mathf.Clamp(wholeNumbers ? Mathf.Round(value) : value, minValue, maxValue);
                if (v == wartosc) return;
                wartosc = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged = new ToggleEvent();
        bool wlaczony;
        public bool isOn
        {
            get => wlaczony;
            set { if (wlaczony == value) return; wlaczony = value; onValueChanged.Invoke(value); }
        }
    }

    public class Dropdown : Selectable
    {
        public class OptionData
        {
            public string text;
            public OptionData(string text) { this.text = text; }
        }
        public class DropdownEvent : UnityEvent<int> { }
        public DropdownEvent onValueChanged = new DropdownEvent();
        public List<OptionData> options = new List<OptionData>();
        int wartosc;
        public int value
        {
            get => wartosc;
            set
            {
                var v = options.Count == 0 ? value : Mathf.Clamp(value, 0, options.Count - 1);
                if (v == wartosc) return;
                wartosc = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class InputField : Selectable
    {
        public class OnChangeEvent : UnityEvent<string> { }
        public OnChangeEvent onValueChanged = new OnChangeEvent();
        public OnChangeEvent onEndEdit = new OnChangeEvent();
        string tekst = "";
        public string text
        {
            get => tekst;
            set { if (tekst == value) return; tekst = value ?? ""; onValueChanged.Invoke(tekst); }
        }
        public bool isFocused;
        public void ActivateInputField() => isFocused = true;
    }
}

namespace TMPro
{
    using UnityEngine;

    public class TMP_Text : UnityEngine.UI.Graphic
    {
        public string text = "";
        public float fontSize = 36f;
    }

    public class TextMeshProUGUI : TMP_Text { }
    public class TextMeshPro : TMP_Text { }
}
