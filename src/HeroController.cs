/*
 * Tracks the player's health from totalHealth down to zero and mirrors every change to the
 * Settings health bar. TakeDamage removes one point per bite and flashes the screen, and Heal adds
 * five up to the maximum. Update watches for zero and then sets gameOver, which makes later
 * TakeDamage calls return at once.
 */
using UnityEngine;

public class HeroController : MonoBehaviour
{
	public int totalHealth = 10;
	private bool gameOver;
	public int currentHealth;
    public AudioClip biteSound;
    public AudioClip healSound;

	// Use this for initialization
	public void Start ()
	{
		currentHealth = totalHealth;
        Settings.instance.SetHealthBar(currentHealth);
    }

    // take away some health
	public void TakeDamage()
	{
        if (gameOver)
        {
            return;
        }

        currentHealth -= 1;

        // Clamping keeps health at exactly 0, the value Update tests for.
        if (currentHealth < 0)
        {
            currentHealth = 0;
        }

        Settings.instance.SetHealthBar(currentHealth);
        Settings.instance.ScreenFlash();

        if (biteSound != null)
        {
            AudioSource.PlayClipAtPoint(biteSound, transform.position);
        }
    }

    // heals 5 of health
	public void Heal()
	{
        currentHealth += 5;
        if (currentHealth > totalHealth)
        {
            currentHealth = totalHealth;
        }

        Settings.instance.SetHealthBar(currentHealth);

        AudioSource.PlayClipAtPoint(healSound, transform.position);
	}

    // dead
	void Update ()
	{
	    if (currentHealth == 0)
	    {
	        gameOver = true;
            Settings.instance.GameOver();
	    }
	}
}
