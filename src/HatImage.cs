/*
 * Component that holds a Hat and returns its front sprite.
 */
using UnityEngine;

public class HatImage : MonoBehaviour
{
    public Hat hat;

    public Sprite GetSprite()
    {
        return hat.front;
    }
}
