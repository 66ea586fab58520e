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
        /// <summary>
        /// Always 0 in this stub, unlike Unity, where it counts the listeners set up in the editor.
        /// </summary>
        public int GetPersistentEventCount() => 0;
        public void Invoke() { foreach (var a in sluchacze.ToArray()) a(); }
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
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
        Image obraz;
        public Image image { get => obraz ? obraz : GetComponent<Image>(); set => obraz = value; }
        /// <summary>
        /// Does nothing in this stub, unlike Unity, where it makes this control the event system's
        /// selected object.
        /// </summary>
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
        public float minValue, maxValue = 1f;
        float wartosc;
        public float value { get => wartosc; set => wartosc = Mathf.Clamp(value, minValue, maxValue); }
    }

    public class Toggle : Selectable
    {
        public bool isOn;
    }

    public class Dropdown : Selectable
    {
        public class OptionData
        {
            public string text;
            public OptionData(string text) { this.text = text; }
        }
        public List<OptionData> options = new List<OptionData>();
        int wartosc;
        public int value { get => wartosc; set => wartosc = options.Count == 0 ? value : Mathf.Clamp(value, 0, options.Count - 1); }
    }

    public class InputField : Selectable
    {
        string tekst = "";
        public string text { get => tekst; set => tekst = value ?? ""; }
    }
}

namespace TMPro
{
    using UnityEngine;

    public class TMP_Text : UnityEngine.UI.Graphic
    {
        public string text = "";
    }

    public class TextMeshProUGUI : TMP_Text { }
}
