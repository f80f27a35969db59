// Stand-in for the localization plug-in: reads the game's language files (Languages/<code>.txt
// beside the program, one "KEY=Text" a line), switches between them and tells its listeners.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

public class LanguageManager
{
	public delegate void ChangeLanguageEventHandler(LanguageManager thisLanguage);
	public event ChangeLanguageEventHandler OnChangeLanguage;

	static LanguageManager instance;
	Dictionary<string, string> texts = new Dictionary<string, string>();

	public static LanguageManager Instance { get { return instance ?? (instance = new LanguageManager()); } }

	static string FileOf(string language)
	{
		return Path.Combine(AppContext.BaseDirectory, "Languages", language + ".txt");
	}

	public string GetSystemLanguage() { return CultureInfo.CurrentCulture.TwoLetterISOLanguageName; }

	public bool IsLanguageSupported(string language) { return File.Exists(FileOf(language)); }

	public void ChangeLanguage(string language)
	{
		texts.Clear();
		foreach (string line in File.ReadAllLines(FileOf(language)))
		{
			int eq = line.IndexOf('=');
			if (eq > 0) texts[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
		}
		if (OnChangeLanguage != null) OnChangeLanguage(this);
	}

	public string GetTextValue(string key)
	{
		string text;
		return texts.TryGetValue(key, out text) ? text : null;
	}

	/// <summary>The key's text names the image; no art ships, so it is a blank texture.</summary>
	public Texture2D GetTexture(string key)
	{
		string text = GetTextValue(key);
		return text == null ? null : new Texture2D(1, 1) { name = text };
	}
}
