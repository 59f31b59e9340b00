/*
 * One second after Start, the hen hops. It tweens one unit up over 0.25 s, then back over another
 * 0.25 s to the position captured before the jump, so it lands exactly where it began.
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

public class Level57 : MonoBehaviour
{
    public Transform hen;

    private void Start()
    {
        base.Invoke("JumpAnim", 1f);
    }

    private void JumpAnim()
    {
        Vector3 position = this.hen.position;
        this.hen.DOMove(position + Vector3.up, 0.25f).OnComplete(delegate
        {
            this.hen.DOMove(position, 0.25f);
        });
    }
}
