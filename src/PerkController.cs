/*
 * Holds the single perk the player may use next. ActivatePerk stores it and shows its icon, and
 * UsePerk clears both only when the perk's Use returns true.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

public class PerkController : MonoBehaviour {

    public List<Perk> perks;
    public Perk activePerk;

    // Use this for initialization
    void Awake () {

	}

    // we le to some UI stuff
    public void ActivatePerk(Perk p)
    {
        activePerk = p;
        Settings.instance.SetPerkIcon(p.icon);
    }

    public void UsePerk()
    {
        if (activePerk != null && activePerk.Use())
        {
            Settings.instance.SetPerkIcon(null);
            activePerk = null;
        }
    }

    public Perk GetRandomPerk()
    {

        if (perks != null)
        {
            // Sorting by a random key and taking the first gives each perk an equal chance. An
            // empty list yields null.
            return perks.OrderBy(x => Random.value).FirstOrDefault();
        }
        else
        {
            throw new UnassignedReferenceException("perks cannot be null");
        }

    }
}
