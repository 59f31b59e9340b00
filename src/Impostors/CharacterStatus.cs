/*
 * Snapshot of a character's movement: behavior, current and next positions and facing, all set by
 * the constructor, plus an optional stick transform.
 */
using UnityEngine;

public class CharacterStatus
{
    public CPlayer.Behavior Behavior { get; set; }
    public Vector3 position, nextPosition;
    public PlayerAnimation.Direction direction;
    public Transform stickTransform;

    public CharacterStatus(CPlayer.Behavior behavior, Vector3 position, Vector3 nextPosition, PlayerAnimation.Direction dir)
    {
        Behavior = behavior;
        this.position = position;
        this.nextPosition = nextPosition;
        direction = dir;
    }
}
