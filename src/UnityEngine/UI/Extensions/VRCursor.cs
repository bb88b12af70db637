/*
 * Moves this object each frame to follow the mouse, scaled by per-axis sensitivities. It publishes
 * the position to VRInputModule and forwards trigger enter, exit and left-click submit events for
 * the collider it is currently touching.
 */
using UnityEngine;

namespace UnityEngine.UI.Extensions
{
    [AddComponentMenu("UI/Extensions/VR Cursor")]
    public class VRCursor : MonoBehaviour
    {
        public float xSens;
        public float ySens;
        Collider currentCollider;

        void Update()
        {
            Vector3 pos;
            pos.x = Input.mousePosition.x * xSens;
            // The -1 offset is applied after the y scaling, and z keeps the object's current
            // depth, so only x and y track the mouse.
            pos.y = Input.mousePosition.y * ySens - 1;
            pos.z = transform.position.z;
            transform.position = pos;

            VRInputModule.cursorPosition = transform.position;

            if (Input.GetMouseButtonDown(0))
            {
                if (currentCollider)
                {
                    VRInputModule.PointerSubmit(currentCollider.gameObject);
                }
            }
        }

        void OnTriggerEnter(Collider other)
        {
            VRInputModule.PointerEnter(other.gameObject);
            // Only the most recently entered collider is remembered, and exiting any collider
            // clears it, so a click submits only while that field is set.
            currentCollider = other;
        }

        void OnTriggerExit(Collider other)
        {
            VRInputModule.PointerExit(other.gameObject);
            currentCollider = null;
        }
    }
}
