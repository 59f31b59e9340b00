using UnityEngine;

public class HatImage : MonoBehaviour
{
    public Hat hat;

    public Sprite GetSprite()
    {
        return hat != null ? hat.front : null;
    }
}
