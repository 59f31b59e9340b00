// Stands in for the outside achievements service: prints what it is asked to report.
using System.Globalization;
using UnityEngine;

public static class Gameservice
{
    public static void ReportAchievement(string id, float progress)
    {
        Debug.Log("ReportAchievement: " + id + " " + progress.ToString(CultureInfo.InvariantCulture));
    }
}
