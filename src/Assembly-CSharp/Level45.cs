/*
 * Start records each choice's starting world position and sums their DragCheckComplete dragTime
 * values, keeping 80% of the sum as a threshold. Each drag re-sums dragTime over the choices that
 * have left their start positions. Once that sum reaches the threshold, the fourth child and god
 * appear and the choices hide. ChoiceClick schedules a repeating shake of the tapped choice that
 * snaps it back to its recorded start.
 */
using System;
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

public class Level45 : MonoBehaviour
{
    public GameObject god;

    public GameObject choices;

    public GameObject[] choiceListObj;

    private float dragTime;

    private List<Vector3> choicePositions;

    private void Start()
    {
        this.choicePositions = new List<Vector3>();
        foreach (GameObject choice in this.choiceListObj)
        {
            // For example, dragTime values of 1, 1 and 2 sum to 4, giving a threshold of 3.2.
            // Moving the 2 and one 1 gives only 3, so all three choices must move.
            this.dragTime += choice.GetComponent<DragCheckComplete>().dragTime;
            this.choicePositions.Add(choice.transform.position);
        }
        this.dragTime *= 0.8f;
    }

    public void OnDrag()
    {
        this.CheckComplete();
    }

    public void CheckComplete()
    {
        float movedDragTime = 0f;
        foreach (GameObject choice in this.choiceListObj)
        {
            // Unity's Vector3 comparison treats positions within a tiny tolerance as equal, so
            // only a real displacement counts as moved.
            if (choice.transform.position != this.choicePositions[Array.IndexOf<GameObject>(this.choiceListObj, choice)])
            {
                movedDragTime += choice.GetComponent<DragCheckComplete>().dragTime;
            }
        }
        if (movedDragTime >= this.dragTime)
        {
            base.transform.GetChild(3).gameObject.SetActive(true);
            this.god.SetActive(true);
            this.choices.SetActive(false);
        }
    }

    public void ChoiceClick(Transform choice)
    {
        Timer.Task task = new Timer.Task
        {
            Period = 0.3f,
            Repeats = 5,
            TimeUnit = Timer.TimeUnit.UPDATE,
            Action = delegate ()
            {
                choice.DOShakePosition(0.3f, 30f, 30, 45f, false).OnComplete(delegate ()
                {
                    // The return position is looked up by the choice's index in choiceListObj, so
                    // the clicked Transform must belong to one of those objects.
                    choice.transform.position = this.choicePositions[Array.IndexOf<GameObject>(this.choiceListObj, choice.gameObject)];
                });
            }
        };
        Timer.Schedule(this, task);
    }
}
