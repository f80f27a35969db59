// Stand-in for the Flurry analytics plug-in (an analytics service, plain): keeps one listener
// object alive across level loads and counts nothing.
using UnityEngine;

public static class FlurryAnalyticsAgent
{
	static GameObject retained;

	/// <summary>The first listener is kept across loads; a later one destroys itself.</summary>
	public static void RetainGameObject(ref bool instanceFound, GameObject go)
	{
		if (instanceFound && retained && retained != go)
		{
			Object.Destroy(go);
			return;
		}
		instanceFound = true;
		retained = go;
		Object.DontDestroyOnLoad(go);
	}
}

public class FlurryAnalytics
{
	static FlurryAnalytics instance;

	public static FlurryAnalytics Instance()
	{
		return instance ?? (instance = new FlurryAnalytics());
	}
}
