/*
 * Forwards calls of its two public methods to the matching delegates, doing nothing when a
 * delegate is unset.
 */
using System;
using UnityEngine;

public class FinishJumpingVent : MonoBehaviour
{
	public Action onFinishedIn;

	public Action onFinishedOut;

	public void OnFinishJumpingIn()
	{
		this.onFinishedIn?.Invoke();
	}

	public void OnFinishJumpingOut()
	{
		this.onFinishedOut?.Invoke();
	}
}
