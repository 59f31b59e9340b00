/*
 * Keeps the music and sound switches in PlayerPrefs as 1 or 0, both on by default, and mutes the
 * assigned music source when the component wakes and whenever music is set; setting sound only
 * stores the value.
 */
using UnityEngine;

public class GOControllerBase : MonoBehaviour
{
    public static GOControllerBase instance;

    public string appName;
    public AudioSource musicSource;

    public bool music
    {
        get { return PlayerPrefs.GetInt("music", 1) == 1; }
        set
        {
            PlayerPrefs.SetInt("music", value ? 1 : 0);
            UpdateMusic();
        }
    }

    public bool sound
    {
        get { return PlayerPrefs.GetInt("sound", 1) == 1; }
        set { PlayerPrefs.SetInt("sound", value ? 1 : 0); }
    }

    private void Awake()
    {
        instance = this;
        UpdateMusic();
    }

    private void UpdateMusic()
    {
        // Unity's bool conversion skips the update when no source is assigned or it was destroyed.
        if (musicSource)
            musicSource.mute = !music;
    }
}
