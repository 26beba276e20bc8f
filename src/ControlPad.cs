/*
 * Reads two touch pads: the left pad drives local Y movement and the right pad drives Z rotation,
 * each frame.
 */
using UnityEngine;

public class ControlPad : MonoBehaviour {
		public TouchPad leftPad;
		public TouchPad rightPad;
		public float speed = 5;
		public float speedRotate = 150;

		// Update is called once per frame
		void Update () {
			transform.Translate(0, leftPad.virtualAxes.y * Time.deltaTime * speed, 0);
			transform.Rotate(0, 0, -rightPad.virtualAxes.x * Time.deltaTime * speedRotate);
		}
}
