/*
 * Level component holding a message object, a boxTop transform and box mouse handlers.
 */
using UnityEngine;

public class Level100 : MonoBehaviour
{
    public GameObject message;
    public Transform boxTop;
    private Vector3 beginPosition;
    private bool boxOpened;

    public void OnBoxMouseDown()
    {
    }

    public void OnBoxMouseDrag()
    {
    }
}
