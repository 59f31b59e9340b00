/*
 * Lights bulbs one after another on a timed chain. Each link waits restTimes[index], lets
 * SetEnable switch off the previous bulb and switch on the current one, advances index, then
 * starts the next link and stores its handle. ButtonPause therefore stops whichever link is
 * current. index is kept, so a later ButtonStart resumes where the chain stopped.
 */
using System.Collections;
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

public class Level28 : MonoBehaviour
{
    public GameObject[] bulbs;

    public float[] restTimes;

    private int index;

    private Coroutine startCoroutine;

    public void ButtonStart()
    {
        this.startCoroutine = base.StartCoroutine(this.IEButtonStart());
    }

    public IEnumerator IEButtonStart()
    {
        if (this.index >= this.restTimes.Length)
        {
            yield break;
        }
        yield return new WaitForSeconds(this.restTimes[this.index]);
        this.SetEnable(this.index);
        this.index++;
        this.startCoroutine = base.StartCoroutine(this.IEButtonStart());
        yield break;
    }

    private void SetEnable(int index)
    {
        if (index > 0)
        {
            this.bulbs[index - 1].SetActive(false);
        }
        // If restTimes has more entries than bulbs, the extra step only switches off the final
        // bulb.
        if (index < this.bulbs.Length)
        {
            this.bulbs[index].SetActive(true);
        }
    }

    public void ButtonPause()
    {
        base.StopCoroutine(this.startCoroutine);
    }
}
