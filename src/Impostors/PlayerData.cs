/*
 * Serializable per-player record: indexes, speed, cooldowns and counts, role and death flags,
 * killer and shared data.
 */
using System;

[Serializable]
public class PlayerData
{
    public int playerIndex, colorIndex, hatIndex, playerColor, numCompletedTask;
    public float PlayerSpeed;
    public int KillCooldown, numImpostors, emergencyMeetings, emergencyCooldown;
    public bool confirmEjects, isImposter, isDead, isMeetDead;
    public CPlayer killer;
    public SharedData sharedData;
}
