/*
 * Shows the notification object and hides it again two seconds later; whichever instance wakes
 * last becomes the static Instance.
 */
using UnityEngine;

public class AReceivedNotiScreen : MonoBehaviour
{
    public static AReceivedNotiScreen Instance;
    public GameObject notification;

    private void Awake()
    {
        Instance = this;
    }

    public void ActiveReceivedNotification()
    {
        notification.SetActive(true);
        Invoke(nameof(Hide), 2f);
    }

    private void Hide()
    {
        notification.SetActive(false);
    }
}
