/*
 * CheckComplete turns off playable and reports the level finished to the game controller.
 */
using UnityEngine;

namespace Framework.UI
{
    public class ZoomManager : MonoBehaviour
    {
        public bool playable = true;

        public void CheckComplete()
        {
            playable = false;
            GameController.instance.OnComplete();
        }
    }
}
