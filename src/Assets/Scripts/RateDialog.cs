/*
 * Pops a rating dialog in and out with DOTween: Show fades the overlay to half black over 0.25
 * seconds and scales the content from 0 to 1.1 and then back to 1; Hide reverses this and
 * deactivates the object once the content reaches zero scale. changeMood opens the controller's
 * rate dialog only when bySelf is true and a dialog is assigned.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;
public class RateDialog : MonoBehaviour
{
    public Transform content;
    public Image overlay;

    public static void changeMood(bool bySelf)
    {
        if (bySelf && AGameController.instance.rateDialog != null)
            AGameController.instance.rateDialog.Show();
    }

    public void Show()
    {
        gameObject.SetActive(true);
        overlay.color = new Color(0, 0, 0, 0f);
        overlay.DOFade(0.5f, 0.25f);

        content.localScale = new Vector3(0, 0, 0);
        content.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.25f)
                .OnComplete(() => content.DOScale(new Vector3(1, 1, 1), 0.1f));

        content.gameObject.SetActive(true);
    }
    public void Hide()
    {
        overlay.DOFade(0, 0.25f);
        content.DOScale(new Vector3(1.05f, 1.05f, 1.05f), 0.08f)
                .OnComplete(() => content.DOScale(new Vector3(0, 0, 0), 0.25f)
                .OnComplete(() => gameObject.SetActive(false))) ;
    }

    public void RateGame()
    {
        // Opens the store page for this app's own identifier through the market URI scheme.
        Application.OpenURL("market://details?id=" + Application.identifier);
    }

    public void PlayButton()
    {
        UIController.OpenScene("LobbyScene");
        Hide();
    }
}
