/*
 * Two toggles, above and below, switch between a green and an orange look on every tap. The
 * clicked list holds the id of each toggle that has had an odd number of taps: 1 for above, 2 for
 * below. Check opens the level only when both ids are present. It then locks input, plays the
 * opening animation on the fourth child and, a second later, hides the first two children and
 * shows the third.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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

public class Level44 : MonoBehaviour
{
    public Sprite orange;

    public Sprite green;

    public SpriteRenderer belowRenderer;

    public TextMeshPro number1;

    public TextMeshPro number2;

    /// <summary>
    /// A tap adds its id when absent and removes it when present, so the list holds only 1 and 2,
    /// at most once each.
    /// </summary>
    private List<int> clicked = new List<int>();

    private bool playable = true;

    private int numAbove;

    private int numBelow;

    public void AboveClick()
    {
        if (!this.playable)
        {
            return;
        }
        this.numAbove++;
        // The first tap makes numAbove 1, which is odd, so the toggle turns green; the second
        // makes it 2 and back to orange. Green therefore matches id 1 being in clicked.
        if (this.numAbove % 2 == 0)
        {
            // The above toggle's renderer is found as the second child, while the below toggle
            // uses the assigned belowRenderer.
            base.transform.GetChild(1).GetComponent<SpriteRenderer>().sprite = this.orange;
            this.number1.color = new Color(1f, 0.83f, 0.42f);
        }
        else
        {
            base.transform.GetChild(1).GetComponent<SpriteRenderer>().sprite = this.green;
            this.number1.color = new Color(0.42f, 0.8431f, 0.7098f);
        }
        if (this.clicked.Contains(1))
        {
            this.clicked.Remove(1);
            return;
        }
        this.clicked.Add(1);
    }

    public void BelowClick()
    {
        if (!this.playable)
        {
            return;
        }
        this.numBelow++;
        if (this.numBelow % 2 == 0)
        {
            this.belowRenderer.sprite = this.orange;
            this.number2.color = new Color(1f, 0.83f, 0.42f);
        }
        else
        {
            this.belowRenderer.sprite = this.green;
            this.number2.color = new Color(0.42f, 0.8431f, 0.7098f);
        }
        if (this.clicked.Contains(2))
        {
            this.clicked.Remove(2);
            return;
        }
        this.clicked.Add(2);
    }

    public void Check()
    {
        // For example, above tapped once and below three times leaves both green with clicked
        // holding 1 and 2, so the level opens.
        if (this.playable && this.clicked.Count == 2 && this.clicked.Contains(1) && this.clicked.Contains(2))
        {
            this.playable = false;
            base.transform.GetChild(3).GetComponent<Animation>().Play("Lv44_Open");
            DOVirtual.DelayedCall(1f, delegate
            {
                base.transform.GetChild(0).gameObject.SetActive(false);
                base.transform.GetChild(1).gameObject.SetActive(false);
                base.transform.GetChild(2).gameObject.SetActive(true);
            }, false);
        }
    }
}
