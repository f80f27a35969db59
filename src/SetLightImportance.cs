using UnityEngine;

public class SetLightImportance : MonoBehaviour {

	// specify the options for certain platform
	public LightRenderMode modeStandalone = LightRenderMode.Auto;
	public LightRenderMode modeWeb = LightRenderMode.Auto;
	public LightRenderMode modeIphone = LightRenderMode.Auto;
	public LightRenderMode modeAndroid= LightRenderMode.Auto;
	public LightRenderMode modeBlackberry = LightRenderMode.Auto;
	public LightRenderMode modeWindowsPhone = LightRenderMode.Auto;

	// Use this for initialization
	void Awake () {
		Light myLight = this.gameObject.GetComponent<Light>();
		if (myLight == null) {
			return;
		}

		LightRenderMode renderMode = LightRenderMode.Auto;

		#if UNITY_STANDALONE
			renderMode = modeStandalone;
		#endif
		
		#if UNITY_ANDROID
			renderMode = modeAndroid;
		#endif
		
		#if UNITY_IPHONE
			renderMode = modeIphone;
		#endif
		
		#if UNITY_BLACKBERRY
			renderMode = modeBlackberry;
		#endif

		#if UNITY_WEBPLAYER
		renderMode = modeWeb;
		#endif

		myLight.renderMode = renderMode;


	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
