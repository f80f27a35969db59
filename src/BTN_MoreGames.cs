using UnityEngine;

public class BTN_MoreGames : MonoBehaviour 
{


	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Requests the "main_menu" placement from the shared content manager.
	/// </summary>
	void OnClick()
	{
		// Display PlayHaven main menu view
		PlayhavenContentManager.Instance.RequestContent("main_menu"); 
	}

}
