/*
 * On Start, pushes the Rigidbody with a random force, then destroys the object one second later.
 */
using UnityEngine;

public class SpawnAndFall : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		GetComponent<Rigidbody>().AddForce(Random.Range(-100f, -150f), Random.Range(-5f, -110f), Random.Range(-100f, 150f));
		Invoke("Die", 1f);
	}
	

	void Die()
	{
		Destroy(gameObject);
	}
}
