using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// An on-screen stick: the axes are the pointer's offset from where it went down, over
/// movementRange, clamped to 1, and go back to zero on release.
/// </summary>
public class Joystick : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
	public float movementRange = 100;
	public Vector2 virtualAxes;

	protected Vector2 origin;

	public void OnPointerDown (PointerEventData data)
	{
		origin = data.position;
	}

	public virtual void OnDrag (PointerEventData data)
	{
		virtualAxes = new Vector2(Mathf.Clamp((data.position.x - origin.x) / movementRange, -1, 1),
		                          Mathf.Clamp((data.position.y - origin.y) / movementRange, -1, 1));
	}

	public void OnPointerUp (PointerEventData data)
	{
		virtualAxes = new Vector2(0, 0);
	}
}
