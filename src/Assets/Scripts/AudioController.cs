/*
 * Logs play and stop requests and tracks looping clips in a shared list; a looping clip already
 * listed is not added again.
 */
using System.Collections.Generic;
using UnityEngine;

public static class AudioController
{
    public static List<AudioClip> playing = new List<AudioClip>();

    public static void Play(AudioClip clip, bool loop = false)
    {
        if (clip == null || (loop && playing.Contains(clip)))
            return;
        if (loop)
            playing.Add(clip);
        Debug.Log("Play sound: " + clip.name);
    }

    public static void Stop(AudioClip clip)
    {
        // Stop logs only when the clip was in the list.
        if (playing.Remove(clip))
            Debug.Log("Stop sound: " + clip.name);
    }
}
