/*
 * OnSuccess spawns the game controller's circle prefab as a child; OnFail plays the big incorrect
 * beep immediately.
 */
using Framework.Audio;
using UnityEngine;

namespace ZaldevoGames
{
    public class PencilClick : MonoBehaviour
    {
        public void OnSuccess()
        {
            Instantiate(GameController.instance.circlePrefab, transform);
        }

        public void OnFail()
        {
            AudioManager.instance.PlaySFX(SFXID.SFX_Incorrect_Beep_Big, 0f);
        }
    }
}
