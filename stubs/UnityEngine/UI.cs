// Stand-in for the Unity engine's UI, event-system and scene-management parts the game calls:
// plain state holders for Text, Image, Slider and Outline, the pointer-down handler interface,
// and SceneManager.LoadScene, which rebuilds the named scene through the builder the host
// registered for it at the end of the frame.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        Color tint = Color.white;
        public Color color { get => tint; set { ThrowIfDestroyed(); tint = value; } }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        float fill = 1f;
        // Kept in 0..1, as the engine's is.
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
        public void SetNativeSize() { }
    }

    public class Outline : Behaviour { }

    public class Slider : Behaviour
    {
        public class SliderEvent
        {
            readonly List<Action<float>> listeners = new List<Action<float>>();
            public void AddListener(Action<float> call) => listeners.Add(call);
            internal void Invoke(float v) { foreach (var l in listeners.ToArray()) l(v); }
        }
        float current;
        public SliderEvent onValueChanged { get; } = new SliderEvent();
        // Setting a new value raises onValueChanged, as a drag does.
        public float value
        {
            get => current;
            set { if (current == value) return; current = value; onValueChanged.Invoke(value); }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The host registers a builder for each scene name.
        public static readonly Dictionary<string, Action> Builders = new Dictionary<string, Action>();
        static string pending;

        public static void LoadScene(string sceneName) => pending = sceneName;

        internal static void LoadPending()
        {
            if (pending == null) return;
            string name = pending;
            pending = null;
            Engine.UnloadScene();
            Engine.BeginScene();
            Builders[name]();
            Engine.EndScene();
        }
    }
}
