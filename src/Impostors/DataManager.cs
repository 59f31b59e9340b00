/*
 * Keeps a list of mission strings, stores the current mission index as an int through Shared, and
 * shows AdManager's InterBanner after a delay.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class DataManager
{
    public const string POTIONEM = "Potionem", REZULTAT = "Rezultat", ABANDON = "Abandon", TOURIST = "Tourist";
    public static DataManager Instance = new DataManager();
    public List<string> missions = new List<string>();

    public int missionIndex
    {
        // A key that was never saved reads as 0.
        get { return Shared.Instance.Load<int>(SharedData.CURRENT_MISSION_INDEX); }
        set { Shared.Instance.Save(SharedData.CURRENT_MISSION_INDEX, value); }
    }

    public void addMission(string mission)
    {
        missions.Add(mission);
        Debug.Log("Mission: " + mission);
    }

    public void ShowAds(int delay)
    {
        // The delay is in milliseconds: 1500 becomes a 1.5-second DOTween delayed call.
        DOVirtual.DelayedCall(delay / 1000f, () => AdManager.instances.InterBanner.Show());
    }
}
