/*
 * Turns to face thingToWatch after each frame's movement, stopping once it sits exactly at
 * untilItArrivesAt.
 */
using UnityEngine;

public class WatchPerson : MonoBehaviour {

	public Transform thingToWatch;
	public Transform untilItArrivesAt;

	void Start ()
	{
	
	}

	public void LateUpdate  ()
	{
		if (untilItArrivesAt != null)
		{
			if (untilItArrivesAt.position == thingToWatch.position)
				return;
		}

		transform.LookAt(thingToWatch);
	}
}
