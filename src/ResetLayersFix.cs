/*
 * Watches testObject. Once it is on layer 12, waits resetTime seconds, then moves this object and
 * all its descendants, inactive ones included, to layer 10. The cycle repeats while testObject
 * stays on layer 12.
 */
using UnityEngine;

public class ResetLayersFix : MonoBehaviour {
	
	float timer = 0;
	
	public float resetTime = 3f;
	
	public GameObject testObject;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (testObject.layer == 12 && timer == 0) {
			timer = resetTime;
		}
		
		if (timer > 0) {
			timer -= Time.deltaTime;
			if (timer <= 0) {
				timer = 0;
				SetLayerRecursively(gameObject, 10);
			}
		}
	}
	
	public static void SetLayerRecursively( GameObject go, int layerNumber)
	{
		foreach(Transform trans in go.GetComponentsInChildren<Transform>(true))
		{
			trans.gameObject.layer = layerNumber;
		}
	}
}
