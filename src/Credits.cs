using UnityEngine;

/// <summary>
/// Shows or hides creditsWindow on each call.
/// </summary>
public class Credits : MonoBehaviour
{
	public GameObject creditsWindow;
	
	
	//Method that is attached to a button in the game, which toggles a credits window
	public void Toggle()
	{
		creditsWindow.SetActive(!creditsWindow.activeSelf);
	}
}
