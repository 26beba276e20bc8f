using System;
using UnityEngine;

/// <summary>
/// Chases and bites the player, and on death spawns debris and may drop a pickup.
/// </summary>
public class Zombie : MonoBehaviour
{
	public float biteDelay = 1.0f; //How fast the zombie can bite
	public int healthPoints = 10; //How much health does the zombie have?
	
	//AudioClip that represents the audio produced by the zombie
	public AudioClip moan; 
	
	//The last time the zombie bit the player
	private float currentDelay; 
	
	//The NavMeshAgent that is attched to the zombie
	private NavMeshAgent agent; 
	
	//The player's transform
	private Transform player; 
	
	//The white blocks that will appear after the zombie dies
	public GameObject zombieBlocks;
	
	//Audio clip that plays when the player kills the zombie
	public AudioClip zombieKillSound; 
	
	//The PickUpHealthPack object. (Bandaid)
	public GameObject healthPack;
	
	//The Bomb that may drop after the zombie dies
	public GameObject bomb; 
	
	//Melee hit audio
	public AudioClip meleeHitSound; 
	
	//Single block that bursts out of the zombie's head
	public GameObject singleBlock; 
		
	private void Start()
	{
		//Init the private variables
		agent = gameObject.GetComponent<NavMeshAgent>();
		// Requires an object tagged Player at start, otherwise this line throws.
		player = GameObject.FindGameObjectWithTag("Player").transform;
		
		//Play a sound every 10-24 seconds, starting after 5 seconds
		InvokeRepeating("Moan", 5.0f, UnityEngine.Random.Range(10, 25));
	}
	
	//Method to make the zombie speak
	private void Moan()
	{
		//Audio produced by the zombie. Present it in the editor
		if (moan != null)
		{
			gameObject.GetComponent<AudioSource>().PlayOneShot(moan);
		}
	}

	private void Update()
	{
		//Zombie died
		if (healthPoints <= 0)
		{
			// Death is handled in the next Update, so several hits in one frame still give a
			// single kill.
			ZombieKill();
			return;
		}
		
		//Player died
		if (!player.gameObject.activeSelf)
		{
			// Stops biting once the player object is disabled.
			return;
		}
		
		//If the zombie is 2.7 meters away from the player, for no obstructions and delay has completed, bite
		NavMeshHit playerHit;
		
		//Only bite if there are no obstacles in the middle (between the zombie and the player)
		if (agent.Raycast(player.position, out playerHit) == false)
		{
			if (playerHit.distance < 2.7)
			{
				// The delay builds up only while in range, and the bite frame does not add time.
				if (currentDelay > biteDelay)
				{
					currentDelay = 0.0f;
					player.gameObject.GetComponent<HeroController>().TakeDamage();
				}
				else
				{
					currentDelay += Time.deltaTime;
				}
			}
		}
	}
	
	//Method called when the zombie gets shot
	public void GetShot(int damage, bool isMelee)
	{
		// Health may go negative; any value of zero or less counts as a kill.
		healthPoints -= damage;
		
		if (isMelee)
		{
			HitWithMelee();
		}
		
		if (singleBlock != null)
		{
			//2 blocks for each shot
			Instantiate(singleBlock, transform.position + new Vector3(0, 1.5f, 0), transform.rotation);
			Instantiate(singleBlock, transform.position + new Vector3(0, 1.5f, 0), transform.rotation);
		}
	}
	
	//Method to kill a zombie
	private void ZombieKill()
	{
		// Reports the kill before the object is destroyed.
		Settings.instance.PostZombieKill();
		
		//We have zombie blocks which are split up
		if (zombieBlocks != null)
		{
			Instantiate(zombieBlocks, transform.position + new Vector3(0, 1, 0), transform.rotation);
		}

		//If there is a zombie kill sound then play it.
		if (zombieKillSound != null)
		{
			AudioSource.PlayClipAtPoint(zombieKillSound, transform.position);
		}
		
		//The below logic controls the probability of:
		
		//1) Health pack appearing (3% Chance)
		//2) Bomb appearing (3% Chance)
		//3) Nothing to appear (94% Chance)
		
		int randomPercent = UnityEngine.Random.Range(0,100);
		
		//3% Health Pack
		if (randomPercent <= 2)
		{
			//Only 2 health packs no more than 2 per screen
			if (GameObject.FindObjectsOfType<PickUpHealthPack>().Length < 2)
			{
				Instantiate(healthPack, transform.position, transform.rotation);
			}
		}
		else if ((randomPercent >= 3 && randomPercent <= 5) && (GameObject.FindObjectsOfType<Bomb>().Length == 0) && !Settings.instance.disableBombDrops)
		{
			//Only 1 bomb per screen
			Instantiate(bomb, transform.position, transform.rotation);
		}

		//Destroy the zombie!
		Destroy(gameObject);
	}
	
	public void PauseWalking()
	{
		agent.Stop();
	}
	
	public void ResumeWalking()
	{
		agent.Resume();
	}
	
	//Method to play a sound that has been specified from the editor
	public void HitWithMelee()
	{
		if (meleeHitSound != null)
		{
			//Mini-Audio Source
			AudioSource.PlayClipAtPoint(meleeHitSound, transform.position);
		}
	}
	
	//Method to make the zombie wander around
	public void FreeRoam(float roamRadius)
	{
		//No game object? No work!
		if (!gameObject.activeSelf)
		{
			return;
		}
		
		//Not visible by the camera? Skip the free roam
		var zombieRenderer = GetComponentInChildren<Renderer>();
		// Only the first child renderer found is checked for visibility.
		if (!zombieRenderer.isVisible)
		{
			return;
		}

		//Random point within the roam radius around the zombie
		Vector3 randomDirection = UnityEngine.Random.insideUnitSphere * roamRadius;
		randomDirection += transform.position;

		//Move the zombies along
		NavMeshHit navMeshHit;

		//Find the nearest point on the nav mesh and walk there
		if (NavMesh.SamplePosition(randomDirection, out navMeshHit, roamRadius, 1))
		{
			Vector3 finalPosition = navMeshHit.position;
			agent.destination = finalPosition;
		}
	}
}
