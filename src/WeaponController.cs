using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps one primary and one alternate gun instance, and only the active one is left enabled.
/// </summary>
public class WeaponController : MonoBehaviour
{
	//The weapons available, drag from the editor
	public List<Gun> weapons;
	
	//Primary weapon for the player. Pistol is default
	public Gun primaryWeapon;
	
	//Alternate gun. None is default
	public Gun alternateWeapon;	
	
	//Player's left arm
	public Transform leftArm;	
	
	//Player's right arm
	public Transform rightArm;
	
	//Current weapon for player
	private Gun activeWeapon;
	
	/// <summary>
	/// Unused.
	/// </summary>
	private bool gunHasChanged = false;
	
	//Instantiate the pistol
	private Gun instantiatedPrimaryGun;
	
	private AlternateButtonController alternateButton;
	
	public void Start()
	{
		//Init the active weapon to the primary weapon
		activeWeapon = Instantiate(primaryWeapon, primaryWeapon.transform.position, primaryWeapon.transform.rotation) as Gun;
		
		//Remember the instantiated primary gun
		instantiatedPrimaryGun = activeWeapon;
		// Must run before the alternate button lookup, which does not depend on it.
		ApplyChanges();
		
		//Find the alternate button in the scene
		alternateButton = FindObjectOfType<AlternateButtonController>();
	}
	
	//Method to shut off all other guns in the scene so only one is active
	private void DeactivateAllGunsInScene()
	{
		// Finds only enabled guns, so already hidden instances stay as they are.
		foreach(Gun weapon in FindObjectsOfType<Gun>())
		{
			weapon.gameObject.SetActive(false);
		}
	}
	
	//Method to destroy all the gun(s) in the scene that share the same name
	public void DestroyGunWithName(string name)
	{
		// Matches by gunName across every gun in the right arm, hidden ones too, so duplicates with
		// that name are removed as well.
		foreach(Gun weapon in rightArm.GetComponentsInChildren<Gun>(true))
		{
			if (name == weapon.gunName)
			{
				Destroy(weapon.gameObject);
			}
		}
	}
	
	//Method that is used for shop buying
	public void BuyWeapon(string name)
	{ 
		//Iterate through all the guns
		foreach(Gun gun in weapons)
		{
			//Check if the name is the one the player wants
			if (gun.gunName == name)
			{
				//Primary gun
				if (gun.isMelee)
				{
					//Destroy the primary gun
					DestroyGunWithName(instantiatedPrimaryGun.gunName);
				}
				else if (alternateWeapon != null)
				{
					//Destroy the secondary gun
					DestroyGunWithName(alternateWeapon.gunName);
				}
				
				//Deactivate all other guns in the scene
				DeactivateAllGunsInScene();
				
				//Instantiate the gun
				activeWeapon = Instantiate(gun, gun.transform.position, gun.transform.rotation) as Gun;
				
				//Primary gun re-assignment
				if (gun.isMelee)
				{
					// Melee purchases replace the primary slot; afterwards any gun with a
					// different name becomes the alternate.
					instantiatedPrimaryGun = activeWeapon;
				}
				
				if (gun.gunName != instantiatedPrimaryGun.gunName)
				{
					alternateWeapon = activeWeapon;
					alternateButton.ChangeWeapon(alternateWeapon);
				}
				
				//Activate it!
				ApplyChanges();
				// Stops at the first matching name, so duplicate names in weapons resolve to the
				// earlier entry.
				return;
			}
		}
	}
	
	//Prepare the gun for flight
	private void ApplyChanges()
	{
		//Make the gun a child of the arms gameObject
		activeWeapon.transform.SetParent(rightArm, false);

		//Turn it on
		activeWeapon.gameObject.SetActive(true);
		
		//Fix it on the player's arms
		FixHandPositions();
		
		//Modify thr bullet count
		Settings.instance.SetRoundCount(activeWeapon.currentCapacity, activeWeapon.magazineCapacity);
	}
	
	//Method to move the gun into the player's hands locally
	private void FixHandPositions()
	{
		//Left arm
		leftArm.localPosition = activeWeapon.leftArmPosition;
		// Arm poses come from the gun, so each gun needs its own arm positions and rotations set.
		leftArm.localRotation = activeWeapon.leftArmRotation;
		
		//Right arm
		rightArm.localPosition = activeWeapon.rightArmPosition;
		rightArm.localRotation = activeWeapon.rightArmRotation;
	}
	
	//UI Callback for activating the alternate gun (.357, uzi, shotgun or AR)
	public void ActivateAlternateWeapon()
	{
		//No alternate gun in scene
		if (alternateWeapon == null)
		{
			//Do not bother doing anything
			return;
		}
		
		//Deactivate others
		DeactivateAllGunsInScene();
		
		//Switch the active weapon
		activeWeapon = alternateWeapon;
		
		//Put it in the player's hands
		ApplyChanges();
	}
	
	//Method to activate the pistol
	public void ActivateAPrimaryWeapon()
	{
		//No primary weapon specified from the editor?
		if (primaryWeapon == null)
		{
			// The check uses the prefab, while the gun shown is the instance made in Start.
			return;
		}
		
		//One of them at a time!
		DeactivateAllGunsInScene();
		
		//Gun is the pistol
		activeWeapon = instantiatedPrimaryGun;
		
		//Give it to the player
		ApplyChanges();
	}
	
	//Do not delete, used for testing
	public Gun GetActiveGun()
	{
		// Returns the instance in hand, not a prefab.
		return activeWeapon;
	}
}
