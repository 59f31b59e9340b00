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
            check = true;
        }
    }
}
