/*
 * A vote entry whose position in the controller's voteItems list selects the player at the same
 * index in activePlayers when clicked; it can also tint itself with a player's color.
 */
using UnityEngine;
using UnityEngine.UI;

public class VoteItem : MonoBehaviour
{
    public Transform emptyArea, fullArea;

    public void HideAll()
    {
        foreach (Transform t in fullArea)
            t.gameObject.SetActive(false);
        foreach (Transform t in emptyArea)
            t.gameObject.SetActive(false);
    }

    public void SetColor(CPlayer p)
    {
        // The Colors value indexes ColorMaterials, so the array must follow the enum order: Blue
        // uses index 1.
        GetComponent<Image>().color = PlayerManager.instance.ColorMaterials[(int)p.color].color;
    }

    public void OnClick()
    {
        var gc = AGameController.instance;
        var index = gc.voteItems.IndexOf(this);
        // Positions that are missing (-1) or beyond the active players are ignored.
        if (index >= 0 && index < gc.activePlayers.Count)
            gc.OnPlayerVoted(gc.activePlayers[index]);
    }
}
