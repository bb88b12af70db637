using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;//needed for PointerClickHandler interface

namespace UnityEngine.UI.Extensions.Examples
{
    /// <summary>
    /// Put on a page indicator; a click moves the linked HorizontalScrollSnap to Page. Page is
    /// passed to GoToScreen unchanged, so it must use that component's screen numbering.
    /// </summary>
    public class PaginationScript : MonoBehaviour, IPointerClickHandler //needed for click events
    {
        /// <summary>
        /// HorizontalScrollSnap component variable
        /// </summary>
        public HorizontalScrollSnap hss;

        /// <summary>
        /// Page the button is meant to display
        /// </summary>
        public int Page;

        /// <summary>
        /// Function of the PointerClickHandler interface
        /// Detect clicks so the user can alter the
        /// background images thatr indicate which screen is in view
        /// </summary>
        /// <param name="eventData"> PointerEventData component</param>
        public void OnPointerClick(PointerEventData eventData)
        {
            //Make sure the top buttons exists
            if (hss != null)
            {
                //Start coroutine in the HorizontalScrollSnap
                //Which will animate a jump towards the desired screen
                hss.GoToScreen(Page);
            }
        }
    }
}
