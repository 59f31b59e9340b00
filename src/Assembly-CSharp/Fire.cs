/*
 * Drag-and-drop piece that records where a drag began, then raycasts upward for a collider tagged
 * "ice" and either completes that collider's DropCheckComplete or returns the piece to its start
 * position.
 */
using UnityEngine;

public class Fire : MonoBehaviour
{
    private Vector3 beginPosition;

    void OnMouseDown()
    {
        beginPosition = transform.position;
        GetComponent<DragManager>().mouseDown = true;
    }

    public void Check()
    {
        // Dragging stays disabled after a successful check and is enabled again only when the
        // piece is sent back.
        GetComponent<DragManager>().enabled = false;
        var hit = Physics2D.Raycast(beginPosition, Vector2.up, 2);
        // Check casts two units up from the start point and also requires the hit target to be
        // within its own minDistance.
        if (hit.collider != null && hit.collider.gameObject.CompareTag("ice") && hit.collider.GetComponent<DropCheckComplete>().IsInDestination())
        {
            var dropCheck = hit.collider.GetComponent<DropCheckComplete>();

            dropCheck.CheckComplete();
        }
        else
        {
            gameObject.transform.position = beginPosition;
            GetComponent<DragManager>().enabled = true;
        }
    }

    private void OnMouseUpAsButton()
    {
        Debug.LogError("MouseUP");
        Debug.DrawRay(transform.position, Vector3.up * 5, Color.green);

        var hit = Physics2D.Raycast(transform.position, Vector2.up, 5);
        if (hit.collider != null && hit.collider.gameObject.CompareTag("ice"))
        {
            var dropCheck = hit.collider.GetComponent<DropCheckComplete>();

            dropCheck.CheckComplete();
        }
        else
        {
            gameObject.transform.position = beginPosition;
        }
    }
}
