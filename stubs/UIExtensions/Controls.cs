// Replacement for the Unity UI Extensions controls that the examples call, written from those
// callers: the scroll snap, the soft mask, the cooldown button and the VR input module.
using System;
using UnityEngine.EventSystems;

namespace UnityEngine.UI.Extensions
{
    /// <summary>
    /// Its children are the screens; the current one is shown, the others hidden.
    /// </summary>
    public class HorizontalScrollSnap : MonoBehaviour
    {
        public int CurrentPage;

        void Start()
        {
            GoToScreen(CurrentPage);
        }

        public void GoToScreen(int screenIndex)
        {
            if (screenIndex < 0 || screenIndex >= transform.childCount) return;
            CurrentPage = screenIndex;
            for (int i = 0; i < transform.childCount; i++) transform.GetChild(i).gameObject.SetActive(i == screenIndex);
        }
    }

    public class SoftMaskScript : MonoBehaviour
    {
        /// <summary>
        /// Share of the mask cut away, 0 to 1.
        /// </summary>
        public float CutOff;
    }

    /// <summary>
    /// A click starts the cooldown; the elapsed time then runs on the engine's clock up to the
    /// timeout.
    /// </summary>
    public class CooldownButton : MonoBehaviour, IPointerClickHandler
    {
        public float CooldownTimeout;
        public float CooldownTimeElapsed;
        bool cooldownActive;

        public void OnPointerClick(PointerEventData eventData)
        {
            if (cooldownActive) return;
            cooldownActive = true;
            CooldownTimeElapsed = 0;
        }

        void Update()
        {
            if (!cooldownActive) return;
            CooldownTimeElapsed = Math.Min(CooldownTimeElapsed + Time.deltaTime, CooldownTimeout);
            cooldownActive = CooldownTimeElapsed < CooldownTimeout;
        }
    }

    /// <summary>
    /// Keeps the object under the VR cursor and hands a click on to it.
    /// </summary>
    public class VRInputModule : MonoBehaviour
    {
        public static Vector3 cursorPosition;
        public static GameObject targetObject;

        public static void PointerEnter(GameObject obj) => targetObject = obj;

        public static void PointerExit(GameObject obj)
        {
            if (targetObject == obj) targetObject = null;
        }

        public static void PointerSubmit(GameObject obj) => obj.GetComponent<IPointerClickHandler>()?.OnPointerClick(new PointerEventData());
    }
}
