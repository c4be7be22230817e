using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Turns the pointer on a creature into its events: a tap, or a drag that carries the creature
/// under the pointer (the pointer's position is in world units).
/// </summary>
public class TapDragLogic : MonoBehaviour, IPointerClickHandler, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public event Action ClickEvent;
    public event Action StartDragEvent;
    public event Action DragEvent;
    public event Action EndDragEvent;

    private Transform myTransform;

    /// <summary>The area the creature covers: its position and its scale.</summary>
    public Bounds bounds => new Bounds(myTransform.position, myTransform.lossyScale);

    public void Init()
    {
        myTransform = transform;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (eventData.dragging)
        {
            return;
        }
        ClickEvent?.Invoke();
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        StartDragEvent?.Invoke();
    }

    public void OnDrag(PointerEventData eventData)
    {
        myTransform.position = new Vector3(eventData.position.x, eventData.position.y, myTransform.position.z);
        DragEvent?.Invoke();
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        EndDragEvent?.Invoke();
    }
}
