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
    public void SetMessage(string message) { }
    public void SetPlayer(CPlayer player) { }
}
