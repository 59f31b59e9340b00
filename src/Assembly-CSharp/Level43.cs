/*
 * Each Clean call raises numClean. On calls one to five it recolors the paint with
 * colors[numClean], so indices 1 to 5 are read and colors needs at least six entries. Later calls
 * load Level43.1 only when numClean is exactly 8 and totalTime is at most 8.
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

public class Level43 : MonoBehaviour
{
    public SpriteRenderer paint;

    public Color[] colors;

    private int numClean;

    private float totalTime;

    public void Clean()
    {
        this.numClean++;
        if (this.numClean < 6)
        {
            this.paint.color = this.colors[this.numClean];
            return;
        }
        if (this.numClean == 8 && this.totalTime <= 8f)
        {
            SceneManager.LoadScene("Level43.1");
        }
    }
}
