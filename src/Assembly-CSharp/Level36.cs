/*
 * Start records the fake piece's starting local position. CheckComplete box-casts with zero
 * direction, which only tests for overlap at this object's position with a 0.5 box. If the
 * collider found has a RulerCheckComplete reporting checkComplete, it clears the static
 * RotatePiece.playable flag shared by all pieces, plays praise audio and plays the first child's
 * animation.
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

public class Level36 : MonoBehaviour
{
    public Transform fake;

    private Vector3 fakeOriginalPosition;

    private void Start()
    {
        this.fakeOriginalPosition = this.fake.localPosition;
    }

    public void CheckComplete()
    {
        RaycastHit2D hit = Physics2D.BoxCast(base.transform.position, Vector2.one * 0.5f, 0f, Vector2.zero);
        if (hit && hit.collider.GetComponent<RulerCheckComplete>() && hit.collider.GetComponent<RulerCheckComplete>().checkComplete)
        {
            RotatePiece.playable = false;
            AudioManager.instance.PlaySFX(SFXID.SFX_GoodJob_4, 0f);
            base.transform.GetChild(0).GetComponent<Animation>().Play("CowboyGirl_Level36");
        }
    }
}
