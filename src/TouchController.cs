/*
 * Queues the screen position of every pointer-down event it receives through the EventSystem.
 * GetTouchesClone returns the queued positions and clears the queue, so each touch reaches only
 * the first caller after it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class TouchController : MonoBehaviour, IPointerDownHandler
{
    List<Vector2> touches;

    // Use this for initialization
    public void Start()
    {
        touches = new List<Vector2>();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        touches.Add(eventData.position);
    }

    public bool Touched()
    {
        // Returns false before Start creates the list.
        return touches != null && touches.Count > 0;
    }

    public Vector2[] GetTouchesClone()
    {
        if (Touched())
        {
            var touchesClone = new Vector2[touches.Count];
            touches.CopyTo(touchesClone);
            touches.Clear();

            return touchesClone;
        }

        return new Vector2[0];
    }
}
