/*
 * While dragged, the object follows the pointer in world space and keeps its z. check is true only
 * if the last collider to enter carries a Hamster, and any exit clears it.
 */
using UnityEngine;

namespace ZaldevoGames
{
    public class HammerMove : MonoBehaviour
    {
        public bool check;

        private void OnMouseDrag()
        {
            Vector3 position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            transform.position = new Vector3(position.x, position.y, transform.position.z);
        }

        private void OnTriggerEnter2D(Collider2D collision)
        {
            check = collision.GetComponent<Hamster>() != null;
        }

        private void OnTriggerExit2D(Collider2D collision)
        {
            check = false;
        }
    }
}
