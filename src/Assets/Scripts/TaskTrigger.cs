/*
 * Sets an AI player's task to this trigger while it stays inside and clears the task on exit, so
 * FreeMove can head for this trigger instead of picking a new target.
 */
using UnityEngine;
using DG.Tweening;

public class TaskTrigger : MonoBehaviour
{
    public AGameController.Task task;

    private void OnTriggerStay2D(Collider2D collision)
    {
        Player_AI player_AI = collision.GetComponent<Player_AI>();
        if (player_AI != null)
        {
            player_AI.task = this;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        Player_AI player_AI = collision.GetComponent<Player_AI>();
        if (player_AI != null)
        {
            player_AI.task = null;
        }
    }
}
