/*
 * checkComplete reports whether target lies closer than minDistance to destination in world space;
 * both transforms must be set.
 */
using UnityEngine;

namespace ZaldevoGames
{
    public class RulerCheckComplete : MonoBehaviour
    {
        public Transform target;
        public Transform destination;
        public float minDistance;

        public bool checkComplete
        {
            get { return Vector3.Distance(target.position, destination.position) < minDistance; }
        }
    }
}
