/*
 * Level component with a Start hook and a question-text click handler.
 */
using DG.Tweening;
using UnityEngine;

public class Level12 : MonoBehaviour
{
    private void Start()
    {
    }

    public void OnQuestionTextClick()
    {
    }
}
