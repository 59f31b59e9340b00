/*
 * When the hammer's HammerMove reports check while the hamster is visible, swaps the hamster for
 * its hurt version. A moment later it spawns a star prefab loaded from Resources at a fixed world
 * point. Hiding the hamster makes later calls do nothing, so one hit spawns one star.
 */
using System;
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

public class Level32 : MonoBehaviour
{
    public Transform hammer;

    public Transform hamster;

    public Transform hamsterHurt;

    public void Check()
    {
        if (this.hammer.GetComponent<HammerMove>().check && this.hamster.gameObject.activeSelf)
        {
            this.hamster.gameObject.SetActive(false);
            this.hamsterHurt.gameObject.SetActive(true);
            base.Invoke("Check2", 0.1f);
        }
    }

    public void Check2()
    {
        UnityEngine.Object.Instantiate<GameObject>(Resources.Load<GameObject>("Star/Star"), new Vector3(-2f, 7.83f), Quaternion.identity);
    }
}
