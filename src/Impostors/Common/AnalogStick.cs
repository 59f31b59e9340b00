/*
 * On-screen joystick driven by Unity pointer events. A press moves the stick's background to the
 * touch point, a drag moves the pointer knob within a 40-unit radius of it, and a release puts
 * both back in their resting place. The knob offset becomes direction, a vector of length up to 1.
 * Other code reads it through the static instance or gets notified through the onMoving and
 * onEndMoving callbacks.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class AnalogStick : MonoBehaviour, IPointerDownHandler, IEventSystemHandler, IPointerUpHandler, IDragHandler
{
	public Transform background;

	public Transform pointer;

	/// <summary>
	/// The background's resting local position, captured in Start and restored on release.
	/// </summary>
	private Vector3 originalPosition;

	[HideInInspector]
	public Vector3 direction;

	public Action onMoving;

	public Action onEndMoving;

	public static AnalogStick instance;

	private void Awake()
	{
		AnalogStick.instance = this;
	}

	private void Start()
	{
		this.originalPosition = this.background.transform.localPosition;
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		this.background.localScale = new Vector3(2f, 2f, 1f);
		this.pointer.localScale = Vector3.one;
		this.background.position = this.GetTouchPos();
		this.pointer.position = this.background.position;
		this.Moving();
	}

	public void OnDrag(PointerEventData eventData)
	{
		this.Moving();
	}

	private void Moving()
	{
		// Example: a touch 80 units right of the background is clamped to an offset of (40,0,0),
		// which puts the knob at the edge and gives direction (1,0,0). A touch 20 units up gives
		// direction (0,0.5,0). Exceptions from onMoving are logged, so a failing listener doesn't
		// interrupt pointer handling.
		Vector3 offset = this.GetTouchPos() - this.background.position;
		if (offset.magnitude > 40f)
		{
			offset = offset.normalized * 40f;
		}
		this.pointer.position = this.background.position + offset;
		this.direction = offset / 40f;
		if (this.onMoving != null)
		{
			try
			{
				this.onMoving();
			}
			catch (Exception exception)
			{
				Debug.LogError(exception);
			}
		}
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		this.pointer.position = this.background.position;
		// Restores the resting sizes (background 3, knob 3.5) in place of the pressed sizes set in
		// OnPointerDown. Unlike onMoving, onEndMoving is invoked without a try/catch.
		this.background.localScale = Vector3.one * 3f;
		this.pointer.localScale = Vector3.one * 3.5f;
		this.background.localPosition = this.originalPosition;
		this.direction = default(Vector3);
		if (this.onEndMoving != null)
		{
			this.onEndMoving();
		}
	}

	private Vector3 GetTouchPos()
	{
		Vector3 position = Input.mousePosition;
		// Uses the camera-to-background distance as depth, so the screen point is projected into
		// the joystick's plane.
		position.z = Vector3.Distance(Camera.main.transform.position, this.background.position);
		return Camera.main.ScreenToWorldPoint(position);
	}
}
