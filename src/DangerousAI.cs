using UnityEngine;

public class DangerousAI : MonoBehaviour
{
    private void Update()
    {
        var player = Player.instance;
        var anim = GetComponent<PlayerAnimation>();
        if (player != null && anim != null)
            anim.Animate(player.transform.position - transform.position);
    }
}
