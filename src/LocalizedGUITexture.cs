/*
 * Sets the attached GUITexture to the localized texture for localizedKey and updates it on each
 * language change.
 */
using UnityEngine;

public class LocalizedGUITexture : MonoBehaviour {

	public string localizedKey="INSERT_KEY_HERE";
	void Start()
	{
		LanguageManager localizationManager = LanguageManager.Instance;
		localizationManager.OnChangeLanguage+= OnChangeLanguage;
		// The first call sets the texture before any change event fires.
		OnChangeLanguage(localizationManager);
	}
	
	private void OnChangeLanguage(LanguageManager thisLanguageManager)
	{
		guiTexture.texture = LanguageManager.Instance.GetTexture(localizedKey);
	}
}
