/*
 * Level component with smoke and cigHead renderers, colours and a click counter.
 */
using UnityEngine;

public class Level19 : MonoBehaviour
{
    public SpriteRenderer smoke;
    public SpriteRenderer cigHead;
    public Color[] colors;
    private int numClick;

    public void OnClick()
    {
    }
}
