using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level's shared state, reached through instance: coins, waves, the HUD and the end of the
/// game.
/// </summary>
public class Settings : MonoBehaviour
{
	public static Settings instance;

	public int coins;
	public int coinsPerKill = 10;
	public bool paintballModeOn;
	public bool isGamePaused;
	public bool disableBombDrops;

	// A break of secondsBetweenWaves, then a wave of currentWave * zombiesPerWave zombies.
	public bool isWaveActive;
	public int currentWave = 1;
	public int zombiesPerWave = 5;
	public int maxZombiesForWave;
	public int spawnedThisRound;
	public int totalActiveZombies;
	public float secondsBetweenWaves = 10;

	// The HUD, assigned in the scene
	public GameObject retical;
	public Text message;
	public Text officerMessage;
	public Text roundCount;
	public Text healthBar;
	public Image perkIcon;
	public Image screenFlash;
	public GameObject gameOverScreen;
	public AudioClip notifySound;

	int score;
	bool isGameOver;

	void Awake ()
	{
		instance = this;
	}

	public void SetMessage (string text)
	{
		message.text = text;
	}

	public void SetOfficerMessage (string text)
	{
		officerMessage.text = text;
	}

	public void SetRoundCount (int current, int capacity)
	{
		roundCount.text = current + " / " + capacity;
	}

	public void SetHealthBar (int health)
	{
		healthBar.text = health.ToString();
	}

	// No sprite hides the icon.
	public void SetPerkIcon (Sprite sprite)
	{
		perkIcon.sprite = sprite;
		perkIcon.enabled = sprite != null;
	}

	public void ScreenFlash ()
	{
		screenFlash.enabled = true;
		Invoke("HideScreenFlash", 0.1f);
	}

	void HideScreenFlash ()
	{
		screenFlash.enabled = false;
	}

	public void PlayNotifySound ()
	{
		if (notifySound != null)
			AudioSource.PlayClipAtPoint(notifySound, transform.position);
	}

	public void InitializeNextWave ()
	{
		spawnedThisRound = 0;
		maxZombiesForWave = currentWave * zombiesPerWave;
		isWaveActive = true;
		AnalyticsHelper.CurrentWave(currentWave);
	}

	public void SetWaveActiveState (bool active)
	{
		isWaveActive = active;

		// A wave that ends makes the countdown name the next one.
		if (!active)
			currentWave++;
	}

	public bool HasRemainingZombies ()
	{
		return spawnedThisRound < maxZombiesForWave || totalActiveZombies > 0;
	}

	public void PostZombieKill ()
	{
		totalActiveZombies--;
		score++;
		coins += coinsPerKill;
	}

	// Called on every frame once the hero is dead; only the first call counts.
	public void GameOver ()
	{
		if (isGameOver)
			return;

		isGameOver = true;
		gameOverScreen.SetActive(true);
		FindObjectOfType<Leaderboard>().ReportScore(score, true);
		AnalyticsHelper.ScoreAtDeath(score);
	}
}
