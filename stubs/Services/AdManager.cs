// Stands in for the outside ad-view service (AdManager and its ad views): Show and Hide print.
using UnityEngine;

public class AdManager
{
    public static readonly AdManager instances = new AdManager();

    public AdView BannerAdView = new AdView("banner");

    public AdView InterBanner = new AdView("inter banner");
}

public class AdView
{
    private readonly string name;

    public AdView(string name)
    {
        this.name = name;
    }

    public void Show()
    {
        Debug.Log("Ad shown: " + name);
    }

    public void Hide()
    {
        Debug.Log("Ad hidden: " + name);
    }
}
