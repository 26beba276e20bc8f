using UnityEngine;

// for mobile support
public class FireWeapon : MonoBehaviour
{
    public ButtonController fireController;
    public WeaponController weaponController;

    // Use this for initialization
    void Start()
    {
        // A tap fires once through Fire(true), which skips the Shoot input checks.
        fireController.getButtonDown += Fire;
    }

    // Update is called once per frame
    void Update()
    {
        // The hold state is copied every frame so automatic guns keep firing while the on-screen
        // button is held.
        weaponController.GetActiveGun().isHoldingDownFireButton = fireController.isHoldingButton;
    }

    void Fire()
    {
        weaponController.GetActiveGun().Fire(true);
    }
}
