/*
 * Moves this object toward target while keeping its own z. Start snaps straight onto the target,
 * then each physics step closes a fraction smoothSpeed of the remaining gap.
 */
using UnityEngine;

public class FollowPlayer : MonoBehaviour
{
	public Transform target;

	public float smoothSpeed;

	private Vector3 offset;

	private void Start()
	{
		if (this.target == null)
		{
			return;
		}
		Vector3 position = this.target.position;
		position.z = base.transform.position.z;
		base.transform.position = position;
	}

	private void FixedUpdate()
	{
		if (this.target != null)
		{
			// Lerp clamps t to 0..1; e.g. 0.1 covers a tenth of the remaining distance per fixed
			// step.
			Vector3 position = Vector3.Lerp(base.transform.position, this.target.position + this.offset, this.smoothSpeed);
			position.z = base.transform.position.z;
			base.transform.position = position;
		}
	}

	public void SetTarget(Transform target)
	{
		this.target = target;
	}
}
