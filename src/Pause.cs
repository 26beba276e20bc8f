/*
 * Pauses and resumes the game. PauseGame stops time, sets Settings.instance.isGamePaused, swaps
 * this button's sprite, hides the listed HUD icons and text, shows the pause menu and pauses all
 * audio. PlayGame reverses each step. TogglePause picks between them by reading the shared paused
 * flag, so that flag has to stay in step with Time.timeScale.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pause : MonoBehaviour
{
    public Sprite imageForPause;
    public Sprite imageForPlay;
    public GameObject pauseMenu;
    public Image[] iconsToDisableWhenPaused;
    public Text[] textToDisableWhenPaused;

    public void PauseGame()
    {
        Time.timeScale = 0f;
        Settings.instance.isGamePaused = true;

        GetComponent<Image>().sprite = imageForPlay;

        // hide game items
        foreach (var icon in iconsToDisableWhenPaused)
        {
            icon.enabled = false;
        }

        // and text items
        foreach (var text in textToDisableWhenPaused)
        {
            text.enabled = false;
        }

        // show pause menu
        if (pauseMenu != null)
        {
            pauseMenu.SetActive(true);
        }

        // mute!
        AudioListener.pause = true;
    }

    public void PlayGame()
    {
        Time.timeScale = 1f;
        Settings.instance.isGamePaused = false;

        // While running, the button shows the pause image, and while paused it shows the play
        // image, so the icon names the action a press will take.
        GetComponent<Image>().sprite = imageForPause;

        foreach (var icon in iconsToDisableWhenPaused)
        {
            icon.enabled = true;
        }

        // and text items
        foreach (var text in textToDisableWhenPaused)
        {
            text.enabled = true;
        }

        // hide pause menu
        if (pauseMenu != null)
        {
            pauseMenu.SetActive(false);
        }

        AudioListener.pause = false;
    }

    public void TogglePause()
    {
        if (Settings.instance.isGamePaused)
        {
            PlayGame();
        }
        else
        {
            PauseGame();
        }
    }

}
