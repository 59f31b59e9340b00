/*
 * Activates the object and fades its Image from fully transparent up to the alpha the Image had at
 * the time of the call.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIFade : MonoBehaviour
{
    public void FadeIn(float duration)
    {
        gameObject.SetActive(true);
        var image = GetComponent<Image>();
        var alpha = image.color.a;
        image.color = new Color(image.color.r, image.color.g, image.color.b, 0);
        image.DOFade(alpha, duration);
    }
}
