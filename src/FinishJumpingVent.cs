using System;
using UnityEngine;

public class FinishJumpingVent : MonoBehaviour
{
	public Action onFinishedIn;

	public Action onFinishedOut;

	public void OnFinishJumpingIn()
	{
		Action action = this.onFinishedIn;
		if (action == null)
		{
			return;
		}
		action();
	}

	public void OnFinishJumpingOut()
	{
		Action action = this.onFinishedOut;
		if (action == null)
		{
			return;
		}
		action();
	}
}
