/*
 * Lets the player drag the object, which follows the cursor's world point on each drag frame.
 */
using UnityEngine;
using UnityEngine.Events;

public class Level86_Giraffe : MonoBehaviour {
	private bool completed;

	private Vector3 beginPosition;

	public UnityEvent onComplete;

	private void OnMouseDown() {
		beginPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		beginPosition.z = transform.position.z;
	}

	private void OnMouseDrag() {
		// Casting to Vector2 drops z, so the object is placed at depth zero.
		transform.position = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
	}
}
