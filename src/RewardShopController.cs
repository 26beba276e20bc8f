/*
 * A slot-machine style shop button. BuyGun and BuyRandomPerk each spend cost only when
 * Settings.instance.coins covers it. BuyGun unlocks a randomly chosen weapon from
 * WeaponController.weapons other than the club. BuyRandomPerk asks PerkController for a random
 * perk and makes it the active one. Update keeps the button's interactable state and label in step
 * with the balance.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;

// this object serves as a variable multi-use shop object

public class RewardShopController : MonoBehaviour
{
    public int cost;
    public Button purchaseButton;
    public AudioClip purchaseSound;

    // activate gun(s)
    public void BuyGun()
    {
        if (Settings.instance.coins >= cost)
        {
            Settings.instance.coins -= cost;

            // get current weapons
            List<Gun> weapons = FindObjectOfType<WeaponController>().weapons;

            // pick a random gun
            // exclude club, it's not very clutch
            var gunPick = weapons.OrderBy(x => Random.value).Where(x => !x.gunName.Equals("club", System.StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();

            // The filter above compares gunName case-insensitively, so "Club" or "CLUB" is
            // excluded as well.
            var gunName = gunPick.gunName;

            FindObjectOfType<WeaponController>().BuyWeapon(gunName);

            // play sound
            if (purchaseSound != null)
            {
                AudioSource.PlayClipAtPoint(purchaseSound, transform.position);
            }


            try
            {
                AnalyticsHelper.PlayedSlotMachine(gunName);
            }
            catch
            {
                // oh well =)
            }

        }
    }

    public void BuyRandomPerk()
    {
        if (Settings.instance.coins >= cost)
        {
            Settings.instance.coins -= cost;

            // play sound
            if (purchaseSound != null)
            {
                AudioSource.PlayClipAtPoint(purchaseSound, transform.position);
            }

            var perkController = FindObjectOfType<PerkController>();

            var randomPerk = perkController.GetRandomPerk();

            // ActivatePerk overwrites activePerk, so a perk bought before the previous one was
            // used replaces it.
            perkController.ActivatePerk(randomPerk);

            try
            {
                // The perk draw reports an empty string as its item name, while BuyGun sends the
                // chosen gun's name.
                AnalyticsHelper.PlayedSlotMachine(string.Empty);
            }
            catch
            {
                // oh well =)
            }
        }
    }

    public void Update()
    {
        // disable button and change text
        purchaseButton.interactable = Settings.instance.coins >= cost;

        // save space for another message
        if (Settings.instance.coins < cost)
        {
            purchaseButton.GetComponentInChildren<Text>().text = "YOU NEED MORE COINS";
        }
        else
        {
            purchaseButton.GetComponentInChildren<Text>().text = "BUY";
        }
    }
}
