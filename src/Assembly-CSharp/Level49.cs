/*
 * Counts dog taps in a streak. The first tap only stores its time. Each later tap resets the
 * streak when the stored time is not earlier than now, then stores the new time and raises the
 * count. Once the count exceeds 2 at the start of a tap, dog1 is swapped for dog2, which in an
 * unbroken run happens on the fifth tap.
 */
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
            this.lastTapTime = Time.time;
            return;
        }
        if (!(this.lastTapTime < Time.time))
        {
            this.numQuickTap = 0;
        }
        else if (this.numQuickTap > 2)
        {
            this.dog1.SetActive(false);
            this.dog2.SetActive(true);
        }
        this.lastTapTime = Time.time;
        this.numQuickTap++;
    }
}
