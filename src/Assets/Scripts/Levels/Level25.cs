/*
 * Level component with a butterfly transform, a private questionText object and a completion
 * check.
 */
using DG.Tweening;
using UnityEngine;

public class Level25 : MonoBehaviour
{
    public Transform butterfly;
    private GameObject questionText;

    private void Start()
    {
    }

    public void CheckComplete()
    {
    }
}
