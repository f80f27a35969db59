/*
 * Picks the car model's main texture at start: the player's chosen texture, a different one for
 * each AI car, or myTexture as a fallback.
 */
using UnityEngine;

public class SetTexture : MonoBehaviour {

	public Texture2D myTexture;
	public GameObject model;
	public Texture2D[] carTextures = new Texture2D[4];
	public int AINumber;
	
	// Use this for initialization
	void Start () {
		if (GlobalSettings.Instance && AINumber==0) model.renderer.material.mainTexture = carTextures[GlobalSettings.Instance.playerSettings.carTextureID];	
		else if (GlobalSettings.Instance && AINumber!=0) 
		{
			int index = AINumber;
			// AI cars skip the player's texture. With player ID 2, AI cars 1, 2 and 3 get indices
			// 0, 1 and 3.
			if (index<=GlobalSettings.Instance.playerSettings.carTextureID) index--;			
			model.renderer.material.mainTexture = carTextures[index];	
		}		
		else if (myTexture) model.renderer.material.mainTexture = myTexture;
	}	
	
	// Update is called once per frame
	void Update () {}
}
