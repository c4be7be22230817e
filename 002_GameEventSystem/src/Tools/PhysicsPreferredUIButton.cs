/*
 * A UI button that defers to 2D physics objects: on a click or drag start it raycasts through the
 * main camera's Physics2DRaycaster. If the first hit handles that event, the event goes to that
 * object instead. Otherwise clicks fall back to the button and drag starts are dropped.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Tools
{
    public class PhysicsPreferredUIButton : Button, IPointerClickHandler,
        IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        /// <summary>
        /// Cached from the main camera in Awake, so Awake must run before any pointer event reaches
        /// this button.
        /// </summary>
        private Physics2DRaycaster raycaster;

        protected override void Awake()
        {
            base.Awake();

            raycaster = Camera.main.GetComponent<Physics2DRaycaster>();
        }

        public override void OnPointerClick(PointerEventData eventData)
        {
            List<RaycastResult> results = new List<RaycastResult> ();

            raycaster.Raycast(eventData, results);

            // The nearest physics hit takes the click when it has a click handler; otherwise the
            // button handles it.
            if (results.Count > 0 && results[0].gameObject.GetComponent<IPointerClickHandler>() != null)
            {
                results[0].gameObject.GetComponent<IPointerClickHandler>().OnPointerClick(eventData); 

                return;
            }

            base.OnPointerClick(eventData);
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            List<RaycastResult> results = new List<RaycastResult>();

            raycaster.Raycast(eventData, results);

            if (results.Count > 0 && results[0].gameObject.GetComponent<IBeginDragHandler>() != null)
            {
                // Setting pointerDrag sends the following drag and end-drag events to the hit
                // object rather than to this button.
                eventData.pointerDrag = results[0].gameObject;
                results[0].gameObject.GetComponent<IBeginDragHandler>().OnBeginDrag(eventData);

                return;
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            return;
        }

        public void OnEndDrag(PointerEventData eventData)
        {

        }
    }
}
