/*
 * Shows the given gun's selection image on the icon object's Image, tinted opaque black.
 */
using UnityEngine;
using UnityEngine.UI;

public class AlternateButtonController : MonoBehaviour
{
		public GameObject icon;

		public void ChangeWeapon (Gun gun)
		{
				try {
						Image icon = this.icon.GetComponent<Image> ();
						icon.sprite = gun.selectionImage;
						icon.color = new Color (0, 0, 0 , 1);
				} catch (UnityException e) {
						Debug.LogError (e);
				}
		}
}
