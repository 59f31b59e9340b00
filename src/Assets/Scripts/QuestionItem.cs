/*
 * Shows a question's text and opens the QuestionDialog when clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuestionItem : MonoBehaviour
{
    public Text questionText;

    public void SetText(string text)
    {
        questionText.text = text;
    }

    public void OnClick()
    {
        UIController.OpedDialog("QuestionDialog");
    }
}
