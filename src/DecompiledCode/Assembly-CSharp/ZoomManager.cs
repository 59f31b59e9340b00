using UnityEngine;
using UnityEngine.Events;

namespace Framework.UI
{
    public class ZoomManager : MonoBehaviour
    {
        public bool playable = true;
        public UnityEvent onComplete = new UnityEvent();

        public void CheckComplete()
        {
            playable = false;
            onComplete.Invoke();
        }
    }
}
