/*
 * A 0.5-unit box cast with zero direction only tests for overlap at this object's position. When
 * the collider found there has a RulerCheckComplete reporting checkComplete and the ZoomManager is
 * still playable, completion passes to the ZoomManager.
 */
using DG.Tweening;
using Framework;
using Framework.Audio;
using Framework.UI;
using ZaldevoGames;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.U2D;
using UnityEngine.UI;

public class Level29 : MonoBehaviour
{
    public ZoomManager zoomManager;

    public void CheckComplete()
    {
        RaycastHit2D hit = Physics2D.BoxCast(base.transform.position, Vector2.one * 0.5f, 0f, Vector2.zero);
        if (hit && hit.collider.GetComponent<RulerCheckComplete>() && hit.collider.GetComponent<RulerCheckComplete>().checkComplete && this.zoomManager.playable)
        {
            this.zoomManager.CheckComplete();
        }
    }
}
