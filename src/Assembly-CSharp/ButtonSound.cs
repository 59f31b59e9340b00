/*
 * Toggle button for the shared sound flag on GOControllerBase.instance, showing the on object
 * while sound is enabled and the off object otherwise.
 */
using UnityEngine;

public class ButtonSound : MonoBehaviour
{
    public GameObject on;
    public GameObject off;

    void Start()
    {
        UpdateUI();
    }

    private void UpdateUI()
    {
        on.gameObject.SetActive(GOControllerBase.instance.sound);
        off.gameObject.SetActive(!GOControllerBase.instance.sound);
    }

    public void OnClick()
    {
        GOControllerBase.instance.sound = !GOControllerBase.instance.sound;
        UpdateUI();
    }
}
