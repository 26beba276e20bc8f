using UnityEngine;

/// <summary>
/// While enabled, drives the truck through its CharacterController: Vertical moves it forward and
/// back, Horizontal turns it.
/// </summary>
public class TruckController : MonoBehaviour
{
	public float speed = 10;
	public float speedRotate = 60;

	void Update ()
	{
		transform.Rotate(0, Input.GetAxis("Horizontal") * Time.deltaTime * speedRotate, 0);
		GetComponent<CharacterController>().Move(transform.rotation * new Vector3(0, 0, Input.GetAxis("Vertical") * Time.deltaTime * speed));
	}
}
