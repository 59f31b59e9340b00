/*
 * Level component with three objects, a number-label prefab, a counter starting at 1, and lists
 * for clicked objects, numbers and positions.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class Level11 : MonoBehaviour
{
    /// <summary>
    /// Sized to three slots here, but Inspector-serialized values replace this initializer.
    /// </summary>
    public GameObject[] objs = new GameObject[3];
    public TextMeshPro numberPrefab;
    private int currentNumber = 1;
    private List<GameObject> clickedObjs = new List<GameObject>();
    private List<GameObject> numbers = new List<GameObject>();
    private List<Vector3> positions = new List<Vector3>();
    private bool playable;

    private void Start()
    {
    }

    /// <summary>
    /// Randoms the object positions.
    /// </summary>
    private void RandomObjPositions()
    {
    }

    public void OnClick(GameObject obj)
    {
    }
}
