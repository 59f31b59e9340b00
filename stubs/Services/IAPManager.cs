// Stands in for the in-app billing service: no store here, so every purchase fails.
using UnityEngine;

public class IAPManager : MonoBehaviour
{
    private static IAPManager current;

    public static IAPManager instance
    {
        get
        {
            if (current == null) current = FindObjectOfType<IAPManager>();
            if (current == null)
            {
                current = new GameObject("IAPManager").AddComponent<IAPManager>();
                DontDestroyOnLoad(current.gameObject);
            }
            return current;
        }
    }

    public void BuyRemoveAds()
    {
        Debug.Log("Purchase failed: remove_ads (billing unavailable)");
    }
}
