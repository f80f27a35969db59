using UnityEngine;

/// <summary>
/// Sits on a menu panel and makes its default object NGUI's selected object.
/// </summary>
public class UICameraMyInput : MonoBehaviour 
{
	public GameObject defaultObject;

	public void ResetSelectedObject(bool keepSelection)
	{
		if (keepSelection && UICamera.selectedObject)
			return;

		UICamera.selectedObject = defaultObject;
	}
}
