/*
 * Keeps a character's facing, walk or idle state and speed; Animate picks the facing from the
 * larger axis of a movement vector.
 */
using UnityEngine;

public class PlayerAnimation : MonoBehaviour
{
    public enum Direction { Up, Down, Left, Right }
    public enum State { Idle, Walk }

    public State state;
    public float speed = 1f;
    public Direction Dir { get; set; }

    public void Animate(Vector3 direction)
    {
        // Moves shorter than 0.01 (squared length under 0.0001) keep the previous facing.
        if (direction.sqrMagnitude < 0.0001f)
            return;
        // Ties go horizontal: (1, 1) faces Right, while (0, -2) faces Down.
        if (Mathf.Abs(direction.x) >= Mathf.Abs(direction.y))
            Dir = direction.x < 0 ? Direction.Left : Direction.Right;
        else
            Dir = direction.y < 0 ? Direction.Down : Direction.Up;
    }

    public void SetState(Constant.State state)
    {
        // Any value other than Walk becomes Idle.
        SetState(state == Constant.State.Walk ? State.Walk : State.Idle);
    }

    public void SetState(State state)
    {
        this.state = state;
    }

    public void SetSpeed(float speed)
    {
        this.speed = speed;
    }
}
