/*
 * OnComplete switches the scene to its finished state in one call. It shows the bag's nested first
 * child and disables only the bag's Image, so the bag stays active and that child stays visible.
 * It replaces tom and girl with their alternate objects and plays a footstep sound.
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

public class Level39 : MonoBehaviour
{
    public Transform bag;

    public Transform tom;

    public Transform tomHoldBag;

    public Transform girl;

    public Transform girlMoving;

    public void OnComplete()
    {
        this.bag.GetChild(0).GetChild(0).gameObject.SetActive(true);
        this.bag.GetComponent<Image>().enabled = false;
        this.tom.gameObject.SetActive(false);
        this.tomHoldBag.gameObject.SetActive(true);
        this.girl.gameObject.SetActive(false);
        this.girlMoving.gameObject.SetActive(true);
        AudioManager.instance.PlaySFX(SFXID.SFX_Footstep_3, 0f);
    }
}
