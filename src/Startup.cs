using UnityEngine;

public class Startup : MonoBehaviour
{
	public GameObject levelSelection;
	
	public void Start()
	{
		//levelSelection is presented in the Editor
		if (levelSelection != null)
		{
			levelSelection.SetActive(false);
		}
	}
	
	/// <summary>
	/// Scene indices refer to the build settings order.
	/// </summary>
	public void LaunchGame()
	{
		// Loads the scene at build index 1.
		Application.LoadLevel(1);
	}
	
	public void LaunchLevel2()
	{
		//3rd level index in the build setting
		Application.LoadLevel(2);
	}
	
	public void ShowLevelSelectionPanel()
	{
		if (levelSelection != null)
		{
			levelSelection.SetActive(true);
		}
	}
	
	public void HideLevelSelectionPanel()
	{
		if (levelSelection != null)
		{
			levelSelection.SetActive(false);
		}
	}
	
	/// <summary>
	/// Index 0 is the main menu scene.
	/// </summary>
	public void MainMenu()
	{
		Application.LoadLevel(0);
	}
}
