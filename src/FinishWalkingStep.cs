using System;
using UnityEngine;

public class FinishWalkingStep : MonoBehaviour
{
	public Action onFinished;

	public Action onFinished2;

	public void OnFinish()
	{
		Action action = this.onFinished;
		if (action == null)
		{
			return;
		}
		action();
	}

	public void OnFinish2()
	{
		Action action = this.onFinished2;
		if (action == null)
		{
			return;
		}
		action();
	}
}
