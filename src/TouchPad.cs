using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// A touch area: the axes are the pointer's movement since the previous frame (the event system
/// sends one drag a frame, while it moves), over movementRange; in a frame with no drag, zero.
/// </summary>
public class TouchPad : Joystick
{
	public override void OnDrag (PointerEventData data)
	{
		base.OnDrag(data);
		origin = data.position;
	}

	// The axes were read in this frame's Update: with no drag by the next one, the pointer rests.
	void LateUpdate ()
	{
		virtualAxes = new Vector2(0, 0);
	}
}
