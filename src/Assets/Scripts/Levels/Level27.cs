/*
 * Level component with sun, cloud, car and ice objects, an allObjects array, a positions list, sun
 * and car flags, and a coroutine handle.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Level27 : MonoBehaviour
{
    public Transform[] allObjects;
    public Transform sun;
    public Transform cloud;
    public Transform car;
    public GameObject ice;
    public GameObject iceMelting;
    private bool sunAppeared;
    private bool carStarted;
    private List<Vector3> positions = new List<Vector3>();
    private Coroutine coroutine;

    private void Start()
    {
    }

    private void ResetPositions()
    {
    }

    private void ResetState()
    {
    }

    public void CheckTheSun()
    {
    }

    private IEnumerator IEUpdateIce()
    {
        // Finishes on the first MoveNext and yields no values.
        yield break;
    }

    public void StartTheCar()
    {
    }
}
