/*
 * Logs Vector3.one scaled by ten, (10, 10, 10), once at start.
 */
using UnityEngine;

public class Circle : MonoBehaviour
{
    void Start()
    {
        Vector3 timeSeconds = Vector3.one;
        
        timeSeconds *= 10;
        
        Debug.Log(timeSeconds);
    }
}
