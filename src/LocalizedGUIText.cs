/*
 * Shows the localized string for localizedKey on the attached GUIText and updates it on each
 * language change.
 */
using UnityEngine;

public class LocalizedGUIText : MonoBehaviour {

	public string localizedKey="INSERT_KEY_HERE";
	void Start()
	{
		LanguageManager localizationManager = LanguageManager.Instance;
		localizationManager.OnChangeLanguage+= OnChangeLanguage;
		// Applies the current language right away, not only after the first change.
		OnChangeLanguage(localizationManager);
	}
	
	private void OnChangeLanguage(LanguageManager thisLanguageManager)
	{
		guiText.text = LanguageManager.Instance.GetTextValue(localizedKey);
	}
}
