/*
 * Forwards clicks to the game controller's chat handler while allowClick is true.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChatButton : MonoBehaviour
{
    public bool allowClick = true;
    public Image imageComponent;

    public void OnClick()
    {
        if (allowClick)
            AGameController.instance.OnChatButtonClick();
    }
}
