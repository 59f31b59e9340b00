/*
 * Clicking the arrow calls ForceVent on fromVent's players, with toVent as the target.
 */
using UnityEngine;

public class Arrow : MonoBehaviour
{
	public Vent fromVent;

	public Vent toVent;

	private void OnMouseDown()
	{
		this.fromVent.players.ForceVent(this.toVent);
	}
}
