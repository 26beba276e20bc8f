using UnityEngine;
using UnityEngine.SocialPlatforms;

/// <summary>
/// Reports scores to leaderboardID through the Social API; every call here first checks that the
/// local user is authenticated.
/// </summary>
public class Leaderboard : MonoBehaviour
{
	public string leaderboardID = "topPwners";

	void Start()
	{
		//only do this code once in your game, unless you change the id
		ILeaderboard lb = Social.CreateLeaderboard();	
		lb.id = leaderboardID;

		//connect to game center or google play
		//only do this once in your game
		Social.localUser.Authenticate (ProcessAuthentication);
	}
	void ProcessAuthentication(bool success)
	{
	}
	
	public void ReportScore(int score, bool showLeaderboardAfter)
	{
		try
		{
			if (Social.localUser.authenticated)
			{
			    // The leaderboard opens after the report callback whether or not the report
			    // succeeded.
			    Social.ReportScore (score, leaderboardID, success => { 
			    	if(showLeaderboardAfter)
			    	{
			    		Social.ShowLeaderboardUI();
			    	}
		        } );	
			}
		}
		catch {}
	}
	
	public void ShowLeaderboad()
	{
		if (Social.localUser.authenticated)
		{
			Social.ShowLeaderboardUI();
		}
	}
}
