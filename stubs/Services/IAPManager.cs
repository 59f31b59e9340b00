// Stands in for the in-app billing service: no store here, so every purchase fails.
using UnityEngine;

public class IAPManager
{
    public static readonly IAPManager instance = new IAPManager();

    public void BuyRemoveAds()
    {
        Debug.Log("Purchase failed: remove_ads (billing unavailable)");
    }
}
