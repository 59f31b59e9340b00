/*
 * Shows this dialog and hides it again two seconds later through Invoke.
 */
using UnityEngine;

public class ReportBodyDialog : MonoBehaviour
{
    public void Show()
    {
        gameObject.SetActive(true);
        Invoke(nameof(Hide), 2f);
    }

    private void Hide()
    {
        gameObject.SetActive(false);
    }
}
