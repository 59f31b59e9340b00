/*
 * Saves and loads integers in PlayerPrefs through one shared instance; Load returns the given
 * default when the key is absent.
 */
using UnityEngine;

public class QuickSaveDataManager
{
    public static QuickSaveDataManager instance = new QuickSaveDataManager();

    public void Save(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    public int Load(string key, int defaultValue)
    {
        return PlayerPrefs.GetInt(key, defaultValue);
    }
}
