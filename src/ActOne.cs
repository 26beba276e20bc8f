/*
 * Spawns a random zombie prefab here on a repeating timer, sets its agent speed and aims it at the
 * Player-tagged object until StopSpawning cancels the timer.
 */
using UnityEngine;

public class ActOne : MonoBehaviour {

	public GameObject[] zombies;

	void Begin()
	{
		// Integer Random.Range gives 5 to 9 seconds, picked once, so every repeat uses that
		// interval.
		InvokeRepeating("Spawn", 0, Random.Range(5, 10));
	}

	void Spawn ()
	{
		GameObject zombieObject = (GameObject) Instantiate(zombies[Random.Range(0, zombies.Length)], transform.position, transform.rotation);

		NavMeshAgent agent = zombieObject.GetComponent<NavMeshAgent>();
		agent.speed = 8;

		FindPlayer finder = zombieObject.AddComponent<FindPlayer>();
		finder.target = GameObject.FindGameObjectWithTag("Player").transform;
	}

	public void StopSpawning ()
	{
		CancelInvoke("Spawn");
	}
}
