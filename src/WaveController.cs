using UnityEngine;
using System.Collections;

/// <summary>
/// Runs the cycle of waiting between waves, starting the next wave and ending a wave once it has no
/// zombies left.
/// </summary>
public class WaveController : MonoBehaviour
{
	//Show the message to start the wave?
	private bool showMessage = false;
	
	//Seconds left until the next wave
	private float secondsUntilNextWave;
	
	private void Start()
	{
		//Get seconds
		secondsUntilNextWave = Settings.instance.secondsBetweenWaves;
		
		//Start the coroutine
		StartCoroutine(SpawnWaves());
	}
	
	private void Update()
	{
		//Decrement
		secondsUntilNextWave -= Time.deltaTime;
		
		if (showMessage)
		{
			// Counts down only while a wave is pending, e.g. 9.6 seconds left shows as 10.
			Settings.instance.SetMessage(string.Format("Wave {0} begins in {1}", 
				Settings.instance.currentWave, Mathf.RoundToInt(secondsUntilNextWave)));
		}
		//Otherwise, no message.
		else
		{
			Settings.instance.SetMessage(string.Empty);
			// Resets the countdown every frame outside the break, so it starts full when the next
			// break begins.
			secondsUntilNextWave = Settings.instance.secondsBetweenWaves;
		}
	}

	/// <summary>
	/// Polls every 5 seconds, so a wave can end up to 5 seconds after its last zombie dies.
	/// </summary>
	IEnumerator SpawnWaves()
	{
		while(true)
		{
			//Check if wave not active and then either show a message or start a new wave
			if (!Settings.instance.isWaveActive)
			{
				showMessage = true;
				// The break lasts secondsBetweenWaves, then a further 5-second poll follows before
				// the next check.
				yield return new WaitForSeconds(Settings.instance.secondsBetweenWaves);
				
				//resume
				Settings.instance.InitializeNextWave();
				showMessage = false;
			}
			//If current wave has no zombies left, end wave
			else if (!Settings.instance.HasRemainingZombies())
			{
				Settings.instance.SetWaveActiveState(false);
			}

			//Check every 5 seconds
			yield return new WaitForSeconds(5.0f);
		}
	}
}
