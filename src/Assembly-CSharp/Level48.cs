/*
 * Holding starts a 3 s color tween of the pig's head toward maxHeadColor and loads Level48.1 when
 * it finishes. Released kills that tween by its target without completing it, so the scene load
 * never fires, and resets the head to a fixed green.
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

public class Level48 : MonoBehaviour
{
    public SpriteRenderer pigHead;

    public GameObject pigAwake;

    public Color maxHeadColor;

    public void Holding()
    {
        this.pigHead.DOColor(this.maxHeadColor, 3f).OnComplete(delegate
        {
            SceneManager.LoadScene("Level48.1");
        });
    }

    public void Released()
    {
        DOTween.Kill(this.pigHead, false);
        this.pigHead.color = new Color(0f, 0.7704959f, 0.2150943f);
    }
}
