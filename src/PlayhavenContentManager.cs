/*
 * Keeps a statically reachable list of PlayHaven content requesters that survives scene loads. A
 * request triggers the first requester whose placement matches the given name. Awake stores the
 * latest instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayhavenContentManager : MonoBehaviour 
{
	private static PlayhavenContentManager instance = null;

	public List <PlayHaven.PlayHavenContentRequester> contentRequesters = new List <PlayHaven.PlayHavenContentRequester> ();

	private PlayhavenContentManager ()
	{
	}

	public static PlayhavenContentManager Instance 
	{
		get 
		{			
			return instance;
		}
	}

	private void Awake()
	{
		instance = this;
		DontDestroyOnLoad (gameObject);
	}

	private void Start () 
	{

	}
	
	private void Update () 
	{
	
	}

	public void RequestContent (string placement)
	{
		foreach (PlayHaven.PlayHavenContentRequester contRequester in contentRequesters)
		{
			if (contRequester.placement == placement)
			{
				// Calls RequestPlayHavenContent by message name on the requester's object; break
				// skips later matches, and an unmatched placement does nothing.
				contRequester.SendMessage("RequestPlayHavenContent");
				break;
			}
		}
	}
}
