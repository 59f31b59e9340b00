/*
 * Once drop targets a and b both report checkComplete, switches the third child's contents. Its
 * first child hides, its second and third show, a win bell plays and the third's first child runs
 * "Level56-3". Each call while both remain complete repeats the switch and sound.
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

public class Level56 : MonoBehaviour
{
    public DropCheckComplete a;

    public DropCheckComplete b;

    public void CheckComplete()
    {
        if (this.a.checkComplete && this.b.checkComplete)
        {
            base.transform.GetChild(2).GetChild(0).gameObject.SetActive(false);
            base.transform.GetChild(2).GetChild(1).gameObject.SetActive(true);
            base.transform.GetChild(2).GetChild(2).gameObject.SetActive(true);
            AudioManager.instance.PlaySFX(SFXID.SFX_Win_Bell, 0f);
            base.transform.GetChild(2).GetChild(2).GetChild(0).GetComponent<Animation>().Play("Level56-3");
        }
    }
}
