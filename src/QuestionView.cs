/*
 * Shows a question and then reveals its answers one by one, half a second apart, calling a
 * callback after each answer and another when all have been shown.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class QuestionView : MonoBehaviour
{
    /// <summary>
    /// Static, so the last InitQuestionItem call on any view sets both callbacks for every view.
    /// </summary>
    private static Action<AnswerView> onAnswer;
    private static Action onComplete;
    public Text questionText;
    public AnswerView[] answerViews;
    public int index;

    public void InitQuestionItem(Action<AnswerView> onAnswer, Action onComplete)
    {
        QuestionView.onAnswer = onAnswer;
        QuestionView.onComplete = onComplete;
    }

    public void InitByQuestionData(int index, int playerIndex, string question, string[] texts, Color assertColor)
    {
        this.index = index;
        // Activation comes first because Unity cannot start a coroutine on an inactive object.
        gameObject.SetActive(true);
        questionText.text = question;
        // Hides every answer text before the staged reveal.
        foreach (var view in answerViews)
            view.text.gameObject.SetActive(false);
        StartCoroutine(ShowAnswers(texts, assertColor));
    }

    private IEnumerator ShowAnswers(string[] texts, Color assertColor)
    {
        // Reveals only as many answers as both arrays allow: three texts with two views show two.
        // Three answers finish after 1.5 seconds.
        for (int i = 0; i < texts.Length && i < answerViews.Length; i++)
        {
            yield return new WaitForSeconds(0.5f);
            answerViews[i].text.text = texts[i];
            answerViews[i].text.gameObject.SetActive(true);
            if (onAnswer != null)
                onAnswer(answerViews[i]);
        }
        if (onComplete != null)
            onComplete();
    }

    [Serializable]
    public class AnswerView
    {
        public Text text;
        public Image statusLeft, statusMiddle, statusRight;
    }
}
