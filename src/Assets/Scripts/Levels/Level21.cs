/*
 * Level component with circle, clould, smile and house objects and a CheckComplete(from) check.
 */
using UnityEngine;

public class Level21 : MonoBehaviour
{
    public GameObject circle;
    public GameObject clould;
    public GameObject smile;
    public GameObject house;

    public void CheckComplete(GameObject from)
    {
    }
}
