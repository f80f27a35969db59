/*
 * Picks the active language in Awake. It uses the system language if allowed and supported,
 * otherwise defaultLanguage, and writes the detected name to an optional label.
 */
using UnityEngine;

public class LangManager : MonoBehaviour {
	public UILabel languageLabel;
	public bool defaultSystemLanguage = true;
	public string defaultLanguage = "en";

	// Use this for initialization
	void Awake () {
		string systemLanguage = LanguageManager.Instance.GetSystemLanguage();
		if(defaultSystemLanguage && LanguageManager.Instance.IsLanguageSupported(systemLanguage))
			LanguageManager.Instance.ChangeLanguage(systemLanguage);
		else
			LanguageManager.Instance.ChangeLanguage(defaultLanguage);

		// The label shows the detected system language even when defaultLanguage was applied
		// instead.
		if(languageLabel)
			languageLabel.text = systemLanguage;
	}

	void Start () {

	}
	
	void Update () {
	
	}
	
	public void Save()
	{ 
		
	}
	
	public void Load ()
	{		
		
	}
	
	public void Reset ()
	{
		
	}
}
