using UnityEngine;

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

    public void OnClick()
    {
        var gc = AGameController.instance;
        var index = gc.voteItems.IndexOf(this);
        if (index >= 0 && index < gc.activePlayers.Count)
            gc.OnPlayerVoted(gc.activePlayers[index]);
    }
}
