/*
 * Level component with three water drops, water, a worm, frames, and a cloud renderer with target
 * colour, plus cloud-click and completion handlers.
 */
using UnityEngine;

public class Level26 : MonoBehaviour
{
    public GameObject waterDrop1;
    public GameObject waterDrop2;
    public GameObject waterDrop3;
    public GameObject water;
    public GameObject worm;
    public SpriteRenderer cloudRenderer;
    public Color cloudToColor;
    public GameObject[] frames;

    public void CloudClick()
    {
    }

    public void CheckComplete()
    {
    }
}
