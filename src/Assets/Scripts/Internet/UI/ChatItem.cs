/*
 * Chat entry view: SetMessage fills the message label and SetPlayer fills the username label.
 */
using UnityEngine;
using UnityEngine.UI;
public class ChatItem : MonoBehaviour
{
    public RectTransform rt;
    public RectTransform messageRt;
    public Text messageText;
    public Text usernameText;
    public Image avatar;
    [HideInInspector] public CPlayer player;
    public void SetMessage(string message) { messageText.text = message; }
    /// <summary>
    /// The player's colorId, not a name, is what is shown as the username.
    /// </summary>
    public void SetPlayer(CPlayer player) { this.player = player; usernameText.text = player.colorId; }
}
