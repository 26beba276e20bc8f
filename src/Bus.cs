/*
 * Logs the name of each object tagged Human that enters this trigger, then destroys it.
 */
using UnityEngine;

public class Bus : MonoBehaviour {
	
	void Start ()
	{
	
	}
	
	void Update ()
	{
	
	}

	void OnTriggerEnter (Collider col)
	{
		if(col.gameObject.tag == "Human")
		{
			print ( col.gameObject.name );
			Destroy( col.gameObject );
		}
	}
}
