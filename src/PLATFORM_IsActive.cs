using UnityEngine;

/// <summary>
/// Use this script to make sure certain objects are active/inactive in each platform
/// </summary>
public class PLATFORM_IsActive : MonoBehaviour {
	
	public bool activeFull = true;
	public bool activeDemo = true;

	public bool activeStandalone = true;
	public bool activeWeb = true;

	public bool activeIphone = true;
	public bool activeAndroid = true;

	public bool activeBlackberry = true;
	public bool activeWindowsPhone = true;

	// Use this for initialization
	void Awake ()
	{
		//------------------------------
		// Handle Full/Demo Difference
		if(GlobalSettings.Instance && GlobalSettings.Instance.isDemo == true && activeDemo == false)
		{
			gameObject.SetActive(false);
			return;
		}
		
		if(GlobalSettings.Instance && GlobalSettings.Instance.isDemo == false && activeFull == false)
		{
			gameObject.SetActive(false);
			return;
		}

		//------------------------------
		// Handle Platform Specific
#if UNITY_STANDALONE
		gameObject.SetActive(activeStandalone);
#elif UNITY_WEBPLAYER
		gameObject.SetActive(activeWeb);

#elif UNITY_IPHONE
		gameObject.SetActive(activeIphone);
#elif UNITY_ANDROID
		gameObject.SetActive(activeAndroid);

#elif UNITY_BLACKBERRY
		gameObject.SetActive(activeBlackberry);
#elif UNITY_WP8
		gameObject.SetActive(activeWindowsPhone);

#else
		gameObject.SetActive(activeStandalone);
#endif
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
