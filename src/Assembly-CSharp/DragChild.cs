/*
 * Passes mouse down, drag and up events from a child collider to the nearest DragManager on this
 * object or a parent, looking it up again on each event.
 */
using UnityEngine;

public class DragChild : MonoBehaviour
{
    private void OnMouseDown()
    {
        GetComponentInParent<DragManager>().OnMouseDown();
    }

    private void OnMouseDrag()
    {
        GetComponentInParent<DragManager>().OnMouseDrag();
    }

    private void OnMouseUp()
    {
        GetComponentInParent<DragManager>().OnMouseUp();
    }
}
