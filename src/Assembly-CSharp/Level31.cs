/*
 * Tracks a box being emptied and a question label being dragged to the center. total is the child
 * count of the first child, read at Start. The label appears when the box holds one child fewer
 * than total. When the box is empty and the label is away from its resting pose, the drop test
 * runs at once.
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

public class Level31 : MonoBehaviour
{
    public Transform box;

    private Transform questionText;

    private int total;

    private void Start()
    {
        this.total = base.transform.GetChild(0).childCount;
        this.questionText = base.transform.GetChild(1);
    }

    public void CheckComplete(GameObject obj)
    {
        if (obj == this.box.gameObject)
        {
            int childCount = obj.transform.childCount;
            // For example, with total 4, the label shows once three children remain in the box.
            if (this.total - childCount == 1)
            {
                this.questionText.gameObject.SetActive(true);
            }
            if (childCount == 0 && this.questionText.localPosition != Vector3.zero && this.questionText.localScale != Vector3.one)
            {
                this.questionText.gameObject.SetActive(true);
                this.OnQuestionTextEndDrag();
            }
        }
    }

    public void OnQuestionTextEndDrag()
    {
        // A drop within 0.2 units of the local origin is accepted: the label hides, the box child
        // at index total − 1 grows to 1.166667 scale and a bell plays. Any other drop snaps the
        // label back to the origin at unit scale.
        if (Mathf.Abs((this.questionText.localPosition - Vector3.zero).magnitude) < 0.2f)
        {
            this.questionText.gameObject.SetActive(false);
            this.box.GetChild(this.total - 1).localScale = Vector3.one * 1.166667f;
            AudioManager.instance.PlaySFX(SFXID.SFX_Correct_Bell_Sound, 0f);
            return;
        }
        this.questionText.localPosition = Vector3.zero;
        this.questionText.localScale = Vector3.one;
    }
}
