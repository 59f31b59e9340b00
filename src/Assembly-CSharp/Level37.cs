/*
 * OnCorrect first forces the stick to a fixed starting scale, so each run starts from the same
 * size. It then eases the scale over 2 s to a flatter, wider shape and destroys the stick's
 * GameObject when the tween completes.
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

public class Level37 : MonoBehaviour
{
    public Vector3 destination;

    public Transform stick;

    public void OnCorrect()
    {
        this.stick.localScale = new Vector3(0.2931054f, 0.44467f, 0.4381615f);
        this.stick.DOScale(new Vector3(0.99f, 0.114f, 0.718f), 2f).SetEase(Ease.InOutSine).OnComplete(delegate
        {
            UnityEngine.Object.Destroy(this.stick.gameObject);
        });
    }
}
