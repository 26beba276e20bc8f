using UnityEngine;

/// <summary>
/// Shows a store-rating prompt based on the play count and a RatingStatus saved in PlayerPrefs.
/// </summary>
public class RateApp : MonoBehaviour {

	public string appStoreUrl;
	public string playStoreUrl;
	public GameObject uiCanvas;
	public RatingStatus status;
	public string ratingKey = "RatingStatus";
	public string timesPlayedKey = "timesPlayed";
	public string remindMeInKey = "remindMeInKey";

	void Start(){
		// PlayerPrefs.GetInt returns 0 for a missing key, so the first launch reads as HasNotRated.
		status = (RatingStatus)PlayerPrefs.GetInt(ratingKey);
		HideScreen();
		if(PlayerPrefs.GetInt(timesPlayedKey) >= 3){			//i have launched a certain number of times
			if(status == RatingStatus.HasNotRated)					//i have never been propted about rating
				ShowScreen();
			if(status == RatingStatus.HasRated)					//i have just rated
				HideScreen();
			if(status == RatingStatus.HasDeclined)				//i have previously declined
				HideScreen();
		}
		// Checked regardless of the 3-play threshold; remindMeInKey holds an absolute play count,
		// not a delay.
		if( status == RatingStatus.RemindLater && 					//i have told you to remind me later
			PlayerPrefs.GetInt(timesPlayedKey) >= PlayerPrefs.GetInt(remindMeInKey)) //i have played remind me later times
			ShowScreen();
	}


	void Update(){
		
	}


	//PlayerPrefs can contain either a 0, 1, 2, or 3 depending on the rating status
	//HasNotRated (0)	player has never given a rating of any sort
	//HasRated (1)		player clicked Sure and the store URL was brought up
	//HasDeclined (2)	player clicked No, Thanks
	//Remind Later (3)	player asked to be reminded later i.e. 3 plays later


	public void Sure(){
		if(Application.platform == RuntimePlatform.Android){
			Application.OpenURL(playStoreUrl);
		}else{
			Application.OpenURL(appStoreUrl);
		}
		PlayerPrefs.SetInt(ratingKey, (int)RatingStatus.HasRated);
		HideScreen();
	}


	public void NoThanks(){
		PlayerPrefs.SetInt(ratingKey, (int)RatingStatus.HasDeclined);
		HideScreen();
	}


	public void RemindMeLater(){
		//save into variable. i'd like you to not prompt me again until this condition is met.
		PlayerPrefs.SetInt(remindMeInKey, PlayerPrefs.GetInt(timesPlayedKey) + 3);
		PlayerPrefs.SetInt(ratingKey, (int)RatingStatus.RemindLater);
		HideScreen();
	}


	public void HideScreen(){
		uiCanvas.SetActive(false);
	}


	public void ShowScreen(){
		uiCanvas.SetActive(true);
	}


	/// <summary>
	/// timesPlayed grows only here, so the thresholds in Start count calls to this method.
	/// </summary>
	public void IncreaseTimesPlayed(){
		PlayerPrefs.SetInt(timesPlayedKey, PlayerPrefs.GetInt(timesPlayedKey) + 1);
	}
}
