/*
 * At Start, adjusts the RoadObjectScript on the same object: it hides the renderers of its
 * MarkerScript children, hides side objects named as invisible walls, and stops the named left and
 * right walls from casting shadows. It also sets the road edit material's shader to
 * roadShaderNormal when one is assigned.
 */
using UnityEngine;

public class RoadObjectFix : MonoBehaviour {
	private RoadObjectScript roadObject;

	
	public Shader roadShaderNormal;
	public Shader roadShaderMobile;
	
	// Use this for initialization
	void Start () {
		this.roadObject = this.gameObject.GetComponent<RoadObjectScript>();
		
		HideMarkers();
		UpdateSideObjects();
		
		UpdateShader();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	private void HideMarkers() {
		MarkerScript[] markers = roadObject.GetComponentsInChildren<MarkerScript> ();
		
		foreach (MarkerScript marker in markers) {
			marker.gameObject.GetComponent<Renderer> ().enabled = false;
		}
	}
	
	private void UpdateSideObjects() {
		sideObjectScript[] sideObjects = roadObject.GetComponentsInChildren<sideObjectScript> ();
		
		foreach (sideObjectScript sideObject in sideObjects) {
			
			// Side objects are matched by exact GameObject name, so a renamed object is left as it
			// is.
			if (sideObject.gameObject.name == "Invisible_Wall_Left" ||
			    sideObject.gameObject.name == "Invisible_Wall_Right") {
				sideObject.gameObject.GetComponent<Renderer>().enabled = false;
			}
			else if (sideObject.gameObject.name == "Left wall" || sideObject.gameObject.name == "Right wall") {
				sideObject.gameObject.GetComponent<Renderer>().castShadows = false;
			}
			else if (sideObject.gameObject.name == "Fence_Left") {
				
			}
		}
	}

	private void UpdateShader() {
		//desktop
		if (roadShaderNormal != null) {
			roadObject.roadMaterialEdit.shader = roadShaderNormal;
		}
	}
}
