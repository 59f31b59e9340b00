/*
 * Level component with pig and broken-pig objects, coin and click counters, and handlers.
 */
using UnityEngine;

public class Level20 : MonoBehaviour
{
    public GameObject pig;
    public GameObject pigBroken;
    private int numCoin;
    private int numClick;

    public void InsertCoin()
    {
    }

    public void ClickThePig()
    {
    }
}
