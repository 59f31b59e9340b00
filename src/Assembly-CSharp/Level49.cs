using System.Collections.Generic;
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

public class Level49 : MonoBehaviour
{
    public GameObject dog2;

    public GameObject dog1;

    private float? lastTapTime;

    private int numQuickTap;

    public void TapDog()
    {
        if (this.lastTapTime == null)
        {
            this.lastTapTime = new float?(Time.time);
            return;
        }
        float? num = this.lastTapTime;
        float time = Time.time;
        if (!((num.GetValueOrDefault() < time) & (num != null)))
        {
            this.numQuickTap = 0;
        }
        else if (this.numQuickTap > 2)
        {
            this.dog1.SetActive(false);
            this.dog2.SetActive(true);
        }
        this.lastTapTime = new float?(Time.time);
        this.numQuickTap++;
    }
}
