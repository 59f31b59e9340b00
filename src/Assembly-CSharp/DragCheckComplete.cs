/*
 * Holds only a drag time setting, default one second.
 */
using UnityEngine;

namespace ZaldevoGames
{
    public class DragCheckComplete : MonoBehaviour
    {
        public float dragTime = 1f;
    }
}
