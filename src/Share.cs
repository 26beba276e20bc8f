/*
 * Button handlers that each open a fixed share URL through Application.OpenURL, so the browser or
 * site does the actual posting. The query text is already percent-encoded, with %20 for spaces, so
 * any edit must keep that encoding.
 */
using UnityEngine;

public class Share : MonoBehaviour {
	public void OnFacebook()
	{
		Application.OpenURL("https://www.facebook.com/dialog/feed?" + 
		                   				"app_id=YOUR_FACEBOOK_APP_ID" + 
		                   				"&display=popup&caption=The%20Blocking%20Dead" +
										"&link=https://itunes.apple.com/us/app/blocking-dead/idYOUR_APP_STORE_ID?ls=1&mt=8" +
										"&redirect_uri=https://www.facebook.com/" +
										"&description=Survive%20the%20zombie%20horde!");
	}
	
	public void OnTwitter()
	{
		Application.OpenURL("http://twitter.com/share?" +
		                    "text=I'm%20playing%20The%20Blocking%20Dead%20and%20so%20should%20you!%20https://itunes.apple.com/us/app/blocking-dead/idYOUR_APP_STORE_ID?ls=1&mt=8");
	}
}
