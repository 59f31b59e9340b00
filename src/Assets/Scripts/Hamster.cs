/*
 * Moves the object between holes in an endless tween loop: a click sinks it into a random hole at
 * 0.7 scale, then it rises to full scale at a different hole, and the rise's end calls the click
 * handler again.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class Hamster : MonoBehaviour 
{
	public Transform[] holes;

	private Transform currentHole;

	private void Start() 
	{
	}

	public void OnClick(){
		DOTween.Kill(transform);
		currentHole = holes[Random.Range(0, holes.Length)];

		InHole(currentHole, 0.5f);
	}

	public void OnHammer(){
		DOTween.Kill(transform);
		OutHole(1);
	}

	private void InHole(Transform hole, float time){
		//diChuye + scale nho hon
		DOTween.Init();
		transform.DOMove(hole.position, 0.5f);
		transform.DOScale(0.7f, 0.5f).OnComplete(() => {
			OutHole(1);
		});
	}

	private void OutHole(float time){
		DOTween.Init();
		transform.DOMove(GetRandomHole().position, time);
		transform.DOScale(1f, time).OnComplete(() => {
			OnClick();
		});
	}

	/// <summary>
	/// Copies the holes and drops the current one, so the rise lands somewhere else.
	/// </summary>
	private Transform GetRandomHole(){
		List<Transform> list = new List<Transform>(holes);
		if(currentHole)
			list.Remove(currentHole);

		return list[Random.Range(0, list.Count)];
	}
}
