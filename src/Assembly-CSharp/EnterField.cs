/*
 * Compares the text of the InputField on the same object with correctValue and fires onCorrect or
 * onIncorrect.
 */
using System;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class EnterField : MonoBehaviour
{
    public string correctValue;
    public UnityEvent onCorrect;
    public UnityEvent onIncorrect;

    public void CheckCorrect()
    {
        var inputField = GetComponent<InputField>();

        // Trimming and lower-casing both sides lets " Yes" match "yes".
        if (correctValue.Trim().ToLower().Equals(inputField.text.Trim().ToLower()))
        {
            onCorrect.Invoke();
            return;
        }

        onIncorrect.Invoke();
    }
}
