// Stands in for the outside video-ad service: Show prints and completes at once.
using System;
using UnityEngine;

public class VideoAd
{
    private static readonly VideoAd instance = new VideoAd();

    public static VideoAd GetInstance()
    {
        return instance;
    }

    public void ShowVideoAd(Action onComplete)
    {
        Debug.Log("Ad shown: video");
        onComplete?.Invoke();
    }
}
