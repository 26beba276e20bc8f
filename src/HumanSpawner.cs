/*
 * Spawns up to totalToSpawn random human prefabs on a repeating timer. Each one is set to run,
 * with a new NavMeshAgent and a FindPlayer aimed at moveTo.
 */
using UnityEngine;

public class HumanSpawner : MonoBehaviour {

	public GameObject[] humans;
	public Transform moveTo;
	int totalSpawned;
	public int totalToSpawn = 12;

	void Begin()
	{
		InvokeRepeating("Spawn", 0, Random.Range(5, 10));
	}

	void Spawn ()
	{
		// The timer keeps firing after the limit is reached; this check makes those calls do
		// nothing.
		if (totalSpawned >= totalToSpawn)
			return;

		GameObject humanObject 					= (GameObject) Instantiate(humans[Random.Range(0, humans.Length)], transform.position, transform.rotation);
		humanObject.GetComponent<HumanController>().startingAnimation = StartingAnimation.Running;

		NavMeshAgent agent = humanObject.AddComponent<NavMeshAgent>();
		agent.speed = 5;
		agent.acceleration = 4;

		FindPlayer finder = humanObject.AddComponent<FindPlayer>();
		finder.target = moveTo;

		totalSpawned++;
	}

	public bool AllHumansSpawned()
	{
		return totalSpawned >= totalToSpawn;
	}
}
