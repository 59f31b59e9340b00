/*
 * Keeps the latest awakened body as current; SwitchKiller sets its killer and, when a victim
 * exists, the victim's recorded killer too.
 */
using UnityEngine;

public class DeadBody : MonoBehaviour
{
    public static DeadBody current;
    public CPlayer killer;
    public CPlayer victim;

    private void Awake()
    {
        current = this;
    }

    public void SwitchKiller(Player_AI killer)
    {
        this.killer = killer;
        if (victim != null)
            victim.playerData.killer = killer;
    }
}
