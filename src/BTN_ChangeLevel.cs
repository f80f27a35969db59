/*
 * On click, steps the level select forward or back according to buttonNext.
 */
using UnityEngine;

public class BTN_ChangeLevel : MonoBehaviour 
{
	public bool buttonNext = true;

	void OnClick()
	{
		MenuManager.Instance.levelSelectManager.ChangeLevel(buttonNext);
	}
}
