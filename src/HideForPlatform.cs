/*
 * Deactivates its GameObject at Start when a set flag matches the platform: mobile, any non-mobile
 * platform, or Android. Each flag is checked on its own.
 */
using UnityEngine;

public class HideForPlatform : MonoBehaviour 
{
	
    public bool HideForMobile;
    public bool HideForDesktop;
    public bool HideForAndroid;

	// Use this for initialization
	void Start () 
	{
	    
        if(HideForMobile && Application.isMobilePlatform)
        {
            gameObject.SetActive(false);
        }

        if (HideForDesktop && !Application.isMobilePlatform)
        {
            gameObject.SetActive(false);
        }
	    if (HideForAndroid && Application.platform == RuntimePlatform.Android)
	    {
	        gameObject.SetActive(false);
	    }
    }
}
