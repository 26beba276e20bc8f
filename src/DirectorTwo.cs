/*
 * Runs the second stage. IncrementCurrentKillCount counts kills; once killCountForSuccess is
 * reached, it notifies the player and adds a one-shot NearTarget to John. When the Player arrives,
 * that component sends InformUserWhereToGoNextRunner here, which starts a coroutine that types
 * John's four lines in turn. DriveVehicle and ExitVehicle swap control between the hero and the
 * truck by toggling components, canvases and cameras. GivePlayerGunBeforeSendingToDeath buys an
 * m16, doubles its magazine and activates it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class DirectorTwo : MonoBehaviour
{
    public GameObject truck;
    public GameObject trucksCanvas;
    public GameObject trucksExitCanvas;
    public GameObject trucksCamera;
    public GameObject hero;
    public GameObject retical;

    public GameObject johnsCamera;
    public GameObject john;
    public GameObject will;
    bool didInformPlayer;

    int currentKillCount;
    public int killCountForSuccess;

    public void IncrementCurrentKillCount ()
    {
        currentKillCount += 1;

        // didInformPlayer keeps later kills past the threshold from repeating the notice and
        // adding more NearTarget components.
        if (currentKillCount >= killCountForSuccess && !didInformPlayer)
        {
            Settings.instance.PlayNotifySound();
            Settings.instance.SetOfficerMessage("Come see me when you're ready.");
            johnsCamera.SetActive(true);
            didInformPlayer = true;
            will.GetComponentInChildren<Text>().text = string.Empty;
            john.GetComponentInChildren<Text>().text = string.Empty;

            NearTarget near = john.AddComponent<NearTarget>();
            near.triggerForTag = "Player";
            near.triggerObject = FindObjectOfType<DirectorTwo>().gameObject;
            near.triggerMethod = "InformUserWhereToGoNextRunner";
            near.maxRuns = 1;
            near.isEnabled = true;
        }
    }

    public void GivePlayerGunBeforeSendingToDeath ()
    {
        WeaponController controller = FindObjectOfType<WeaponController> ();
        controller.BuyWeapon( "m16" );

        Gun playersGun = controller.alternateWeapon;
        // Doubles both the capacity and the current load, so 30 of 30 would become 60 of 60.
        playersGun.magazineCapacity *= 2;
        playersGun.currentCapacity *= 2;
        controller.ActivateAlternateWeapon();
    }

    public void DriveVehicle ()
    {
        truck.SetActive(true);
        // Enabling the truck's CharacterController and TruckController hands movement to the
        // truck. ExitVehicle disables both but keeps the truck active so it stays in the scene.
        truck.GetComponent<CharacterController>().enabled = true;
        truck.GetComponent<TruckController>().enabled = true;

        trucksCanvas.SetActive(false);
        trucksExitCanvas.SetActive(true);
        trucksCamera.gameObject.SetActive(true);
        retical.SetActive(false);
        hero.SetActive(false);
        hero.GetComponent<BoxCollider>().enabled = false;
    }

    public void ExitVehicle ()
    {
        truck.SetActive(true);
        truck.GetComponent<CharacterController>().enabled = false;
        truck.GetComponent<TruckController>().enabled = false;

        trucksCanvas.SetActive(true);
        trucksExitCanvas.SetActive(false);
        trucksCamera.gameObject.SetActive(false);
        retical.SetActive(true);
        hero.SetActive(true);
        hero.GetComponent<BoxCollider>().enabled = true;
        // The hero reappears at the truck's position, so exiting leaves the player where the truck
        // stopped.
        hero.transform.position = truck.transform.position;
    }

    void InformUserWhereToGoNextRunner()
    {
        StartCoroutine(InformUserWhereToGoNext());
    }

    IEnumerator InformUserWhereToGoNext()
    {
        Settings.instance.SetOfficerMessage(string.Empty);
        johnsCamera.SetActive(false);
        will.GetComponentInChildren<Text>().text = string.Empty;
        john.GetComponentInChildren<Text>().text = string.Empty;

        SlowTypeMessage slowText = john.GetComponentInChildren<SlowTypeMessage>();
        slowText.text = "We got reports of people trapped throughout the city.";
        slowText.speed = 0.09f;
        slowText.beginTyping();

        // Each pause is the line's typing time plus 3 seconds: the first 53-character line at 0.09
        // s each waits about 7.8 seconds.
        yield return new WaitForSeconds( ((slowText.text.Length * slowText.speed) + 3) );

        slowText.text = "Find anyone left in the city and bring them to West Park.";
        slowText.speed = 0.09f;
        slowText.beginTyping();

        yield return new WaitForSeconds( ((slowText.text.Length * slowText.speed) + 3) );

        slowText.text = "We'll escort these people and meet you there and we can all get out of here!";
        slowText.speed = 0.09f;
        slowText.beginTyping();

        yield return new WaitForSeconds( ((slowText.text.Length * slowText.speed) + 3) );

        // No wait follows the last line, so the coroutine ends as soon as it starts typing.
        slowText.text = "Good luck!";
        slowText.speed = 0.09f;
        slowText.beginTyping();
    }
}
