/*
 * Cycles the menu car's texture through four slots, saving the chosen index in the player settings
 * and showing the matching texture from the player car's list on the menu model. The index is
 * static, so all instances of this button share it.
 */
using UnityEngine;

public class BTN_ChangeTexture : MonoBehaviour 
{
	public	CarMenuManager	carMenuManager;
	private	static int		currentTexture = 0;

	public bool		buttonNext = true;
	
	void Start () 
	{
		currentTexture = GlobalSettings.Instance.playerSettings.carTextureID;
		ChangeTexture(currentTexture);
	}
	
	void OnEnable()
	{
		Gesture.onSwipeE += OnSwipe;
	}
	
	void OnDisable()
	{
		Gesture.onSwipeE -= OnSwipe;
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	void OnClick()
	{
		ChangeTexture(buttonNext);
	}
	
	// Activates next texture
	private void ChangeTexture(bool next)
	{
		if (next) currentTexture++;
		else		currentTexture--;
		
		// Wraps the index into 0..3: from 3, next gives 4 and becomes 0; from 0, previous gives -1
		// and becomes 3.
		if (currentTexture >= 4) currentTexture = 0;
		if (currentTexture < 0 )				currentTexture = 3;
		
		ChangeTexture(currentTexture);
	}
	
	
	private void ChangeTexture(int textureNumber)
	{
		GlobalSettings.Instance.playerSettings.carTextureID = textureNumber;
		
		SetTexture setTextureCar  = GlobalSettings.Instance.playerSettings.carsPackage.playerCar.GetComponent<SetTexture>();
		SetTexture setTextureMenu = carMenuManager.carMenu.GetComponent<SetTexture>();
		
		setTextureMenu.model.renderer.material.mainTexture = setTextureCar.carTextures[textureNumber];
	}
	

	private void OnSwipe(SwipeInfo info)
	{
	}
}
