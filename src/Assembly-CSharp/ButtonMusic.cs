/*
 * Toggle button for the shared music flag on GOControllerBase.instance, showing the on object
 * while music is enabled and the off object otherwise.
 */
using UnityEngine;

public class ButtonMusic : MonoBehaviour
{
    public GameObject on;
    public GameObject off;

    void Start()
    {
        UpdateUI();
    }

    private void UpdateUI()
    {
        on.gameObject.SetActive(GOControllerBase.instance.music);
        off.gameObject.SetActive(!GOControllerBase.instance.music);
    }

    public void OnClick()
    {
        GOControllerBase.instance.music = !GOControllerBase.instance.music;
        UpdateUI();
    }
}
