/*
 * Runs a timed intro from Start. The house is hidden, then shown 1 s later while its first child's
 * animation plays. Two delays counted from that moment mirror the chicken on x at 3.2 s and hide
 * it at 8.16 s, which is 4.2 s and 9.16 s after Start.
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

public class Level38 : MonoBehaviour
{
    public Transform chicken;

    public Transform house;

    private void Start()
    {
        this.house.gameObject.SetActive(false);
        DOVirtual.DelayedCall(1f, delegate
        {
            this.house.gameObject.SetActive(true);
            this.house.GetChild(0).GetComponent<Animation>().Play("Level38");
            DOVirtual.DelayedCall(3.2f, delegate
            {
                this.chicken.localScale = new Vector3(-2.8f, 2.8f, 2.8f);
            }, false);
            DOVirtual.DelayedCall(8.16f, delegate
            {
                this.chicken.gameObject.SetActive(false);
            }, false);
        }, false);
    }
}
