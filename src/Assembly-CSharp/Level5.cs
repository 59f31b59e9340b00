/*
 * Checks a drop with 0.5-unit box casts of zero direction, which act as overlap tests at a point.
 * If this object's position overlaps a collider whose RulerCheckComplete reports checkComplete,
 * the nested child's success animation plays. Otherwise a wrong-answer beep plays, whether or not
 * target overlaps anything.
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

public class Level5 : MonoBehaviour
{
    public Transform target;

    public void CheckComplete()
    {
        RaycastHit2D hit = Physics2D.BoxCast(base.transform.position, Vector2.one * 0.5f, 0f, Vector2.zero);
        if (hit && hit.collider.GetComponent<RulerCheckComplete>() && hit.collider.GetComponent<RulerCheckComplete>().checkComplete)
        {
            base.transform.GetChild(1).GetChild(0).GetComponent<Animation>().Play("Level5AndLevel9-1");
            return;
        }
        if (Physics2D.BoxCast(this.target.position, Vector2.one * 0.5f, 0f, Vector2.zero))
        {
            AudioManager.instance.PlaySFX(SFXID.SFX_Incorrect_Beep_Big, 0f);
            if (this.target.localScale != Vector3.one)
            {
                // Each miss moves target's scale halfway back to one, for example 3 becomes 2,
                // then 1.5, then 1.25.
                this.target.localScale = Vector3.Lerp(this.target.localScale, Vector3.one, 0.5f);
            }
        }
        else
        {
            AudioManager.instance.PlaySFX(SFXID.SFX_Incorrect_Beep_Big, 0f);
            if (this.target.localScale != Vector3.one)
            {
                this.target.localScale = Vector3.Lerp(this.target.localScale, Vector3.one, 0.5f);
            }
        }
    }
}
