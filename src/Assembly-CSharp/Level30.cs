/*
 * Handles taps on numbered objects in counting order. OnClick reads the digit from the tapped
 * object's name and compares it with currentNumber. On a match it plays the success reaction,
 * records the object, checks completion and scatters five word labels around it; on a mismatch it
 * only plays the fail reaction. CheckComplete finishes the level once currentNumber equals the
 * size of numbers and every object in numbers has been recorded. It then locks input, plays the
 * finish animation and reveals a stamp after a delay.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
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

public class Level30 : MonoBehaviour
{
    public TextMeshPro numberPrefab;

    public Color numberColor;

    /// <summary>
    /// The number the next correct tap must carry; it is compared with the number parsed from the
    /// tapped object's name.
    /// </summary>
    private int currentNumber;

    /// <summary>
    /// Objects tapped correctly so far, in tap order; CheckComplete only tests membership, and a
    /// repeated correct tap adds the same object again.
    /// </summary>
    private List<GameObject> clickedObjs = new List<GameObject>();

    /// <summary>
    /// Cleared once the level completes, so taps during and after the finish sequence are ignored.
    /// </summary>
    private bool playable = true;

    /// <summary>
    /// Objects that must all appear in clickedObjs for completion; its Count is also the value
    /// currentNumber must reach.
    /// </summary>
    private List<GameObject> numbers = new List<GameObject>();

    public void OnClick(GameObject obj)
    {
        if (!this.playable)
        {
            return;
        }
        // The pattern captures one digit from names like "Number 3(Clone)", and the replacement
        // leaves "3". A name that does not match, such as one with two digits, is left whole, so
        // int.Parse succeeds only if that whole name is numeric.
        int number = int.Parse(Regex.Replace(obj.name, "Number ([0-9])\\(Clone\\)", "$1"));
        if (number == this.currentNumber)
        {
            obj.GetComponent<PencilClick>().OnSuccess();
            this.clickedObjs.Add(obj);
            // Completion is tested before the labels are spawned, so the finishing tap still gets
            // its burst of labels.
            this.CheckComplete();
            // Each of the five labels is offset up to 0.02 units on x and y, tilted up to 45
            // degrees either way and scaled between 0.8 and 1.2. Sorting order 50 draws them above
            // the scene.
            for (int i = 0; i < 5; i++)
            {
                TextMeshPro textMeshPro = UnityEngine.Object.Instantiate<TextMeshPro>(this.numberPrefab, base.transform);
                textMeshPro.transform.position = obj.transform.position + new Vector3(UnityEngine.Random.Range(-0.02f, 0.02f), UnityEngine.Random.Range(-0.02f, 0.02f));
                textMeshPro.transform.eulerAngles = new Vector3(0f, 0f, UnityEngine.Random.Range(-45f, 45f));
                textMeshPro.transform.localScale = Vector3.one * UnityEngine.Random.Range(0.8f, 1.2f);
                textMeshPro.GetComponent<MeshRenderer>().sortingOrder = 50;
                // Values 1 to 20 become English words and anything else keeps its digits, for
                // example 7 shows "Seven" and 0 shows "0".
                switch (number)
                {
                    case 1:
                        textMeshPro.text = "One";
                        break;
                    case 2:
                        textMeshPro.text = "Two";
                        break;
                    case 3:
                        textMeshPro.text = "Three";
                        break;
                    case 4:
                        textMeshPro.text = "Four";
                        break;
                    case 5:
                        textMeshPro.text = "Five";
                        break;
                    case 6:
                        textMeshPro.text = "Six";
                        break;
                    case 7:
                        textMeshPro.text = "Seven";
                        break;
                    case 8:
                        textMeshPro.text = "Eight";
                        break;
                    case 9:
                        textMeshPro.text = "Nine";
                        break;
                    case 10:
                        textMeshPro.text = "Ten";
                        break;
                    case 11:
                        textMeshPro.text = "Eleven";
                        break;
                    case 12:
                        textMeshPro.text = "Twelve";
                        break;
                    case 13:
                        textMeshPro.text = "Thirteen";
                        break;
                    case 14:
                        textMeshPro.text = "Fourteen";
                        break;
                    case 15:
                        textMeshPro.text = "Fifteen";
                        break;
                    case 16:
                        textMeshPro.text = "Sixteen";
                        break;
                    case 17:
                        textMeshPro.text = "Seventeen";
                        break;
                    case 18:
                        textMeshPro.text = "Eighteen";
                        break;
                    case 19:
                        textMeshPro.text = "Nineteen";
                        break;
                    case 20:
                        textMeshPro.text = "Twenty";
                        break;
                    default:
                        textMeshPro.text = number.ToString();
                        break;
                }
                textMeshPro.color = this.numberColor;
            }
            return;
        }
        // A wrong number changes no state; only the object's fail reaction runs.
        obj.GetComponent<PencilClick>().OnFail();
    }

    public void CheckComplete()
    {
        // For example, with three objects in numbers, the all-clicked test runs only while
        // currentNumber is 3.
        if (this.currentNumber == this.numbers.Count)
        {
            bool allClicked = true;
            // The loop does not stop at the first miss, but one missing object is enough to leave
            // allClicked false.
            for (int i = 0; i < this.numbers.Count; i++)
            {
                if (!this.clickedObjs.Contains(this.numbers[i]))
                {
                    allClicked = false;
                }
            }
            if (allClicked)
            {
                // The stamp, found at the first child of the first child of the second child,
                // appears 1.5 s after completion. Its sound is further delayed by 0.554 s, while
                // the character animation starts at once.
                DOVirtual.DelayedCall(1.5f, delegate
                {
                    base.transform.GetChild(1).GetChild(0).GetChild(0).gameObject.SetActive(true);
                    AudioManager.instance.PlaySFXDelay(SFXID.SFX_Stamp_Neigh, 0.554f);
                }, false);
                // Input is locked immediately, so taps during the 1.5 s delay do nothing.
                this.playable = false;
                base.transform.GetChild(0).GetComponent<Animation>().Play("CowboyGirl_Level30");
            }
        }
    }
}
