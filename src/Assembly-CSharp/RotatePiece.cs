/*
 * Each click turns the object by angle degrees about z and raises onRotate. The static playable
 * flag, shared by all instances, blocks rotation when false and is reset whenever any instance
 * wakes.
 */
using UnityEngine;
using UnityEngine.Events;

namespace ZaldevoGames
{
    public class RotatePiece : MonoBehaviour
    {
        public static bool playable = true;

        public float angle = 90f;
        public UnityEvent onRotate = new UnityEvent();

        private void Awake()
        {
            playable = true;
        }

        private void OnMouseUpAsButton()
        {
            if (!playable)
                return;
            // With the default 90, a piece at 270 goes to 360 % 360 = 0.
            transform.eulerAngles = new Vector3(0f, 0f, (transform.eulerAngles.z + angle) % 360f);
            onRotate.Invoke();
        }
    }
}
