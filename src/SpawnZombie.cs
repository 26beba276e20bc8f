using UnityEngine;
using System.Collections.Generic;

public class SpawnZombie : MonoBehaviour
{
	public GameObject[] zombies;
	public Transform player;
	public GameObject[] superZombies;
	
	void Start()
	{
		//Random from 5 to 19 seconds
		float individualSpawnRate = Random.Range(5, 20);
		InvokeRepeating("Spawn", 0.0f, individualSpawnRate);
	}
	
	void Spawn()
	{
		if (!Settings.instance.isWaveActive)
		{
			return;
		}

		//Random speed, 3 to 5 m/s
		//The base speed is 3 m/s and will increase with the waves.
		float speed = Random.Range(3, 6) + Settings.instance.currentWave * 0.5f;
		
		if (speed > 15.0f)
		{
			speed = 15.0f; //We dont want super zombies!
		}
		
		// Caps the zombie count for each wave across all spawners sharing Settings.
		if (Settings.instance.spawnedThisRound < Settings.instance.maxZombiesForWave)
		{
			GameObject instantiatedZombie;
			List<int> specialZombieAtZ = new List<int>();
			specialZombieAtZ.Add(5);
			specialZombieAtZ.Add(42);
			specialZombieAtZ.Add(76);
			specialZombieAtZ.Add(91);
			
			//If the current wave is over 10, randomly insntantiate special zombies instead
			if (Settings.instance.currentWave >= 10 && specialZombieAtZ.IndexOf(Random.Range(0, 100)) >= 0)
			{
				instantiatedZombie = (GameObject)Instantiate(superZombies[Random.Range(0, superZombies.Length)], transform.position, transform.rotation);
				//Super speed
				speed = 25.0f;
			}
			else
			{
				instantiatedZombie = (GameObject)Instantiate(zombies[Random.Range(0, zombies.Length)], transform.position, transform.rotation);
			}
			
			NavMeshAgent nav = instantiatedZombie.GetComponent<NavMeshAgent>();
			nav.speed = speed;
			
			// Acceleration grows only once the wave number exceeds it, then is capped at speed +
			// 10.
			if (Settings.instance.currentWave > nav.acceleration)
			{
				nav.acceleration += Settings.instance.currentWave;
				
				if (nav.acceleration >= nav.speed + 10)
				{
					nav.acceleration = nav.speed + 10;
				}
			}
			FindPlayer findplayer = instantiatedZombie.AddComponent<FindPlayer>();
			findplayer.target = player;
			// These counters must rise for each spawn, since the wave cap and remaining-zombie
			// checks depend on them.
			Settings.instance.totalActiveZombies++;
			Settings.instance.spawnedThisRound++;
		}
	}
}
