/*
 * Plays sound effects by id. PlaySFX starts a coroutine that waits out any positive delay, then,
 * if the game's sound flag is on, loads "Audio/" plus the enum name (for example
 * "Audio/SFX_Win_Bell") and plays it once. Awake keeps the latest instance in the static field.
 */
using System.Collections;
using UnityEngine;

namespace Framework.Audio
{
    public class AudioManager : MonoBehaviour
    {
        public static AudioManager instance;

        public AudioSource source;

        private void Awake()
        {
            instance = this;
        }

        public void PlaySFX(SFXID id, float delay)
        {
            StartCoroutine(Play(id, delay));
        }

        public void PlaySFXDelay(SFXID id, float delay)
        {
            PlaySFX(id, delay);
        }

        private IEnumerator Play(SFXID id, float delay)
        {
            if (delay > 0f)
                yield return new WaitForSeconds(delay);
            // The flag is read after the wait, so sound turned off during the delay stops the
            // effect.
            if (GOControllerBase.instance.sound)
                source.PlayOneShot(Resources.Load<AudioClip>("Audio/" + id));
        }
    }
}
