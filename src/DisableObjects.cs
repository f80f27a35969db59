/*
 * Hides every Renderer under theObject while a trigger is entered and shows them again on exit.
 */
using UnityEngine;

public class DisableObjects : MonoBehaviour {
	public GameObject theObject;	
	private Renderer[] renders;

	void Start () {	
		// Collected once in Start from active objects; renderers added later are never toggled.
		Component[] comps = theObject.transform.GetComponentsInChildren(typeof (Renderer));		
		renders = new Renderer[comps.Length];		
		for (int i=0; i<comps.Length; i++) {
			renders[i] = comps[i] as Renderer;
		}	
		if (renders == null) { 
			renders = new Renderer[0];
		}
	}
	
	void OnTriggerEnter(){		
		foreach (Renderer r in renders) {			
			r.enabled = false;			
		}			
	}
	
	void OnTriggerExit(){		
		foreach (Renderer r in renders) {					
			r.enabled = true;						
		}			
	}	
}
