/*
 * Runs a rewarded video ad with a cooldown. Awake starts the ads service, or hides the button
 * canvas when ads aren't supported. Show pauses every Zombie and plays the ad. Its callback grants
 * 50 coins only for a finished view, starts the cooldown and resumes the zombies. Update counts
 * the cooldown down and shows the button again once it elapses.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class Advertise : MonoBehaviour
{
    public string adId = "rewardedVideoZone";
    public Canvas buttonCanvas;

    public float minutesBetweenAds = 3;

    private float elapsedTime;
    private bool canShowAds;
    private float timeBetweenAds;

    private void Awake ()
    {
        canShowAds = true;
        // Minutes to seconds, so the default 3 gives a 180-second cooldown.
        timeBetweenAds = minutesBetweenAds * 60;

        if (Advertisement.isSupported)
        {
            Advertisement.allowPrecache = true;
            
            if (Application.platform == RuntimePlatform.Android)
                Advertisement.Initialize("YOUR_ANDROID_GAME_ID", false);
            else
                Advertisement.Initialize("YOUR_IOS_GAME_ID", false);
        }
        else
            buttonCanvas.gameObject.SetActive(false);
    }

    private void Update ()
    {
        // canShowAds true means no cooldown is running, so there is nothing to count.
        if (canShowAds)
            return;

        elapsedTime += Time.deltaTime;
        if (elapsedTime >= timeBetweenAds)
        {
            canShowAds = true;
            buttonCanvas.gameObject.SetActive(true);
        }
    }

    public bool IsAdReady ()
    {
        return Advertisement.isReady(adId);
    }

    public void Show ()
    {
        if (!IsAdReady() || !canShowAds)
            return;

        StopZombies();

        var options = new ShowOptions
        {
            pause = true,
            resultCallback = result =>
            {
                if (result == ShowResult.Finished)
                    Settings.instance.coins += 50;
                // Any result, including skipped or failed, starts a new cooldown and hides the
                // button.
                canShowAds = false;
                elapsedTime = 0;
                buttonCanvas.gameObject.SetActive(false);
                ResumeZombies();
            }
        };

        Advertisement.Show(adId, options);
    }

    void StopZombies ()
    {
        Zombie[] zombies = FindObjectsOfType<Zombie>();
        foreach(Zombie zombie in zombies)
            zombie.PauseWalking();
    }

    void ResumeZombies ()
    {
        Zombie[] zombies = FindObjectsOfType<Zombie>();
        foreach(Zombie zombie in zombies)
            zombie.ResumeWalking();
    }
}
