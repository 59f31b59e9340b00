/*
 * Creates one SoundManager on first use, keeps it across scene loads, and logs music and sound
 * requests. The clip overloads pass on to the string overload with the clip's name.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    private static SoundManager instance;

    public static SoundManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameObject("SoundManager").AddComponent<SoundManager>();
                DontDestroyOnLoad(instance.gameObject);
            }
            return instance;
        }
    }

    /// <summary>
    /// Second name for Instance, returning the same object.
    /// </summary>
    public static SoundManager instances
    {
        get { return Instance; }
    }

    public void PlayMusic(AudioClip clip, float volume)
    {
        if (clip != null)
            Debug.Log("Play music: " + clip.name);
    }

    public void PlaySound(AudioClip clip, float volume)
    {
        PlaySound(clip);
    }

    public void PlaySound(AudioClip clip)
    {
        // A null clip logs nothing.
        if (clip != null)
            PlaySound(clip.name);
    }

    public void PlaySound(string key)
    {
        Debug.Log("Play sound: " + key);
    }

    public void PlayKillRandom()
    {
        // The integer Random.Range excludes its maximum, so the key ends in 1, 2 or 3.
        PlaySound("SFXs/sfx_kill" + Random.Range(1, 4));
    }
}
