/*
 * A one-shot perk whose effect is chosen by perkName. "ammo" refills the active gun's magazine and
 * updates the round display, "healthpack" heals the player, and "bomb" sets every Zombie's
 * healthPoints to zero. Use returns true when the perk should be consumed.
 */
using UnityEngine;

// Some simple perkss
// like in black ops
public class Perk : MonoBehaviour
{
    public string perkName;
    public bool hasUsed;
    public Sprite icon;
    public AudioClip soundWhenConsumed;
    public GameObject playSoundAt;

    public bool Use()
    {
        playSoundAt = GameObject.FindGameObjectWithTag("Player");

        if (perkName == "ammo")
        {
            var currentWeapon = FindObjectOfType<WeaponController>().GetActiveGun();

            // prevent the combo from being used
            if (currentWeapon.isMelee)
            {
                // Returning false tells the caller to keep the perk, since a melee weapon has no
                // magazine to refill.
                return false;
            }

            currentWeapon.currentCapacity = currentWeapon.magazineCapacity;
            Settings.instance.SetRoundCount(currentWeapon.currentCapacity, currentWeapon.magazineCapacity);

            if (soundWhenConsumed != null)
            {
                AudioSource.PlayClipAtPoint(soundWhenConsumed, playSoundAt.transform.position);
            }

            return true;
        }
        else if (perkName == "healthpack")
        {
            var player = FindObjectOfType<HeroController>();
            player.Heal();
            return true;
        }
        else if (perkName == "bomb")
        {
            var zombies = FindObjectsOfType<Zombie>();

            foreach (var zombie  in zombies)
            {
                zombie.healthPoints = 0;
            }

            if (soundWhenConsumed != null)
            {
                AudioSource.PlayClipAtPoint(soundWhenConsumed, playSoundAt.transform.position);
            }

            return true;
        }

        // An unrecognised name has no effect but still reports success, so the caller clears it.
        return true;
    }

}
