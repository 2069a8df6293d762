// Stand-in for Unity's UI: graphics, texts, images and controls, with only the members the scripts call.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        readonly List<System.Action> listeners = new List<System.Action>();

        public void AddListener(System.Action call) => listeners.Add(call);
        public void Invoke() => listeners.ForEach(call => call());
    }

    public class UnityEvent<T>
    {
        readonly List<System.Action<T>> listeners = new List<System.Action<T>>();

        public void AddListener(System.Action<T> call) => listeners.Add(call);
        public void Invoke(T value) => listeners.ForEach(call => call(value));
    }
}

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        public Color color { get; set; }
        public RectTransform rectTransform => (RectTransform)transform;
        public CanvasRenderer canvasRenderer => GetComponent<CanvasRenderer>();

        /// <summary>
        /// Does nothing: the alpha never changes, unlike Unity, which fades the graphic.
        /// </summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { }
    }

    public class Text : Graphic
    {
        string value = "";

        public string text { get => value; set => this.value = value ?? ""; }

        // No fonts here: each character counts ten units.
        public float preferredWidth => text.Length * 10f;
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
    }

    public class RawImage : Graphic
    {
        public Texture texture { get; set; }
    }

    public struct ColorBlock
    {
        public Color normalColor { get; set; }
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;
        public ColorBlock colors { get; set; }
    }

    public class Button : Selectable
    {
        public UnityEvent onClick { get; } = new UnityEvent();
    }

    public class Toggle : Selectable
    {
        bool on;
        ToggleGroup toggleGroup;

        public UnityEvent<bool> onValueChanged { get; } = new UnityEvent<bool>();

        // Calls its listeners only when the value changes; turning on turns the rest of its group off.
        public bool isOn
        {
            get => on;
            set
            {
                if (on == value)
                {
                    return;
                }
                on = value;
                if (on && group != null)
                {
                    group.toggles.FindAll(t => t != this).ForEach(t => t.isOn = false);
                }
                onValueChanged.Invoke(on);
            }
        }

        public ToggleGroup group
        {
            get => toggleGroup;
            set
            {
                toggleGroup?.toggles.Remove(this);
                toggleGroup = value;
                toggleGroup?.toggles.Add(this);
            }
        }
    }

    public class ToggleGroup : UIBehaviour
    {
        internal readonly List<Toggle> toggles = new List<Toggle>();

        public bool AnyTogglesOn() => toggles.Exists(t => t.isOn);

        // The scripts always send the callbacks.
        public void SetAllTogglesOff(bool sendCallback) => toggles.ForEach(toggle => toggle.isOn = false);
    }

    public class Slider : Selectable
    {
        /// <summary>
        /// Values are not clamped, unlike Unity, which keeps them between the slider's minimum and
        /// maximum, 0 to 1 by default.
        /// </summary>
        public float value { get; set; }
    }

    public class InputField : Selectable
    {
        public enum ContentType { Standard, IntegerNumber }

        public string text { get; set; } = "";
        /// <summary>
        /// Always false here, so no field ever counts as being edited.
        /// </summary>
        public bool isFocused => false;
        public Color selectionColor { get; set; }
        public ContentType contentType { get; set; }
    }

    public class AspectRatioFitter : UIBehaviour
    {
        public float aspectRatio { get; set; }
    }
}
