/*
 * Relays OnFinish and OnFinish2 to the assigned delegates; an unassigned delegate makes the call a
 * no-op.
 */
using System;
using UnityEngine;

public class FinishWalkingStep : MonoBehaviour
{
	public Action onFinished;

	public Action onFinished2;

	public void OnFinish()
	{
		this.onFinished?.Invoke();
	}

	public void OnFinish2()
	{
		this.onFinished2?.Invoke();
	}
}
