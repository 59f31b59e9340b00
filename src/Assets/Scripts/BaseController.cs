/*
 * Base component with a shared emergency button reference and a logger that writes only while
 * isShowDebugLog is true.
 */
using UnityEngine;

public class BaseController : MonoBehaviour
{
    public static GameObject emergencyButton;
    public static bool isShowDebugLog;

    protected virtual void Awake()
    {
    }

    public static void debugLog(string message)
    {
        if (isShowDebugLog)
            Debug.Log(message);
    }
}
