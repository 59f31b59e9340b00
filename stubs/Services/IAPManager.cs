// Stands in for the in-app billing service: no store here, so a purchase fails unless a test has set it paid.
using UnityEngine;

public class IAPManager : MonoBehaviour
{
    private static IAPManager current;
    private bool paid;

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

    public void SetPaidForTest(bool paid)
    {
        this.paid = paid;
    }

    public void BuyRemoveAds()
    {
        Debug.Log(paid ? "Purchase succeeded: remove_ads" : "Purchase failed: remove_ads (billing unavailable)");
    }
}
