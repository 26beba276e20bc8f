/*
 * Coin-priced shop buttons. BuyGun and BuyHealth each spend cost from Settings.instance.coins only
 * when the balance covers it. Then they unlock the named weapon through WeaponController or heal
 * the HeroController, and play the purchase sound. Update re-evaluates the button every frame so
 * its interactable state and label follow the balance.
 */
using UnityEngine;
using UnityEngine.UI;

// handles purchasing
public class GunShopController : MonoBehaviour
{
    public int cost;
    public Button purchaseButton;
    public AudioClip purchaseSound;

    public void BuyGun(string gunName)
    {
        // Equality is enough to buy: with 10 coins and cost 10 the purchase goes through and
        // leaves 0.
        if (Settings.instance.coins >= cost)
        {
            Settings.instance.coins -= cost;

            // enable weapon
            FindObjectOfType<WeaponController>().BuyWeapon(gunName);

            // play sound
            if (purchaseSound != null)
            {
                AudioSource.PlayClipAtPoint(purchaseSound, transform.position);
            }


            // Analytics exceptions are swallowed so they cannot interrupt a purchase whose coins
            // and weapon were already applied.
            try
            {
                AnalyticsHelper.PurchasedGun(gunName);
            }
            catch
            {
                // oh well =)
            }

        }
    }

    public void BuyHealth()
    {
        if (Settings.instance.coins >= cost)
        {
            Settings.instance.coins -= cost;

            // heal player
            FindObjectOfType<HeroController>().Heal();

            // play sound
            if (purchaseSound != null)
            {
                AudioSource.PlayClipAtPoint(purchaseSound, transform.position);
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
