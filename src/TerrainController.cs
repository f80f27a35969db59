using UnityEngine;

public class TerrainController : MonoBehaviour {

	/// <summary>
	/// Inspector list with two slots by default; this component only stores it.
	/// </summary>
	public GameObject[] treePrototypes = new GameObject[2];
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
