using UnityEngine.EventSystems;

/// <summary>
/// A touch area: the axes follow the pointer's movement since the last drag event, over
/// movementRange.
/// </summary>
public class TouchPad : Joystick
{
	public override void OnDrag (PointerEventData data)
	{
		base.OnDrag(data);
		origin = data.position;
	}
}
