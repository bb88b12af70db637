// Stand-in for the Unity engine: the built-in components the scripts use (colliders, animation,
// renderers, UI), pointer events and UnityEvent. They hold their values; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Only enabled BoxCollider2D and BoxCollider take part in this stub's trigger checks, so any
    /// other collider never overlaps, unlike Unity, where every collider shape can.
    /// </summary>
    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Collider : Behaviour
    {
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class Animation : Behaviour
    {
        /// <summary>
        /// Seconds the clip plays; the stand-in's own setting.
        /// </summary>
        public float clipLength = 0.5f;
        double playingUntil = -1;

        public void Play() => playingUntil = Engine.now + clipLength;
        public bool isPlaying => Engine.now < playingUntil;
    }

    public class SpriteRenderer : Behaviour
    {
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = new Color(1, 1, 1);
        public float characterSize = 1;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
        public Color color = new Color(1, 1, 1);
    }

    public class Image : Component
    {
        public Color color = new Color(1, 1, 1);
        public float fillAmount = 1;
    }

    public class Button : Component
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) => listeners.Add(call);

        public void Invoke(T0 arg0)
        {
            foreach (var call in listeners.ToArray()) call(arg0);
        }
    }
}
