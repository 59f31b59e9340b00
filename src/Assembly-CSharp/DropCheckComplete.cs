/*
 * Checks whether a dragged target lies within minDistance of a destination and, if so, snaps it
 * there, sets checkComplete and fires onComplete. CheckComplete runs when Fire calls it, or on
 * mouse up when autoCheckOnMouseUp is set.
 */
using UnityEngine;
using UnityEngine.Events;

public class DropCheckComplete : MonoBehaviour
{
    public Transform target;
    public float minDistance;
    public Transform destination;
    public float moveTime = 0.0f;
    public bool showRightAnswer;
    public bool showWrongAnswer;
    public bool autoCheckOnMouseUp;
    //For SendMessage's.
    [HideInInspector] public bool mouseDown;
    [HideInInspector] public bool mouseUp;
    [HideInInspector] public bool checkComplete;

    public UnityEvent onComplete;

    public void CheckComplete()
    {
        if (IsInDestination())
        {
            Vector3 currentTarget = destination.position;
            // A BoxCollider on the destination makes the snap point its world bounds centre rather
            // than the transform position.
            if (destination.GetComponent<BoxCollider>() != null)
            {
                currentTarget = destination.GetComponent<BoxCollider>().bounds.center;
            }

            target.transform.position = currentTarget;
            if (moveTime > 0.0f)
            {
                Vector3 delta = (currentTarget - target.transform.position) / moveTime;
                target.transform.position += delta;
                Debug.LogError("MOVETIME");
            }
            else
            {
                target.transform.position = currentTarget;
            }


            checkComplete = true;
            onComplete.Invoke();
        }
    }

    public void OnMouseDown()
    {
        mouseDown = true;
    }

    public void OnMouseUp()
    {
        if (autoCheckOnMouseUp)
        {
            CheckComplete();
        }
    }

    public bool IsInDestination()
    {
        // The comparison is strict, so a distance exactly equal to minDistance does not count and
        // a minDistance of zero never matches.
        return Vector3.Distance(target.position, destination.position) < minDistance;
    }
}
