/*
 * Each frame moves along local Y from the left stick and rotates about Z from the right stick,
 * scaled by frame time.
 */
using UnityEngine;

public class ControlJoystick : MonoBehaviour {
		public Joystick leftJoystick;
		public Joystick rightJoystick;
		public float speed = 5;
		public float speedRotate = 150;

		// Update is called once per frame
		void Update () {
			transform.Translate(0, leftJoystick.virtualAxes.y * Time.deltaTime * speed, 0);
			transform.Rotate(0, 0, -rightJoystick.virtualAxes.x * Time.deltaTime * speedRotate);
		}
}
