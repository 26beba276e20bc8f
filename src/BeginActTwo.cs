/*
 * Completes the current act when an object tagged John enters this trigger.
 */
using UnityEngine;

public class BeginActTwo : MonoBehaviour {

	void Start ()
	{
	
	}

	void Update ()
	{
	
	}

	void OnTriggerEnter (Collider col)
	{
		if (col.gameObject.tag == "John")
		{
			ActManager.instance.CompletedCurrentAct();
		}
	}
}
