using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class WinDialog : MonoBehaviour
{
    public Transform content;
    public Image overlay;

    public void OnShow()
    {
        gameObject.SetActive(true);
        overlay.color = new Color(0, 0, 0, 0f);
        overlay.DOFade(0.5f, 0.25f);

        content.localScale = new Vector3(0, 0, 0);
        content.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.25f)
                .OnComplete(() => content.DOScale(new Vector3(1, 1, 1), 0.1f));
    }

    public void Hide()
    {
        overlay.DOFade(0, 0.25f);
        content.DOScale(new Vector3(1.05f, 1.05f, 1.05f), 0.08f)
                .OnComplete(() => content.DOScale(new Vector3(0, 0, 0), 0.25f)
                .OnComplete(() => gameObject.SetActive(false)));
    }
}
