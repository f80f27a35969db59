/*
 * Each frame places this object a fixed height above its parent, facing down and turned with the
 * parent's heading.
 */
using UnityEngine;

public class BlobShadowController : MonoBehaviour {
	private const float offsetConstant = 8.246965f;
	
	
	void Update () {
		this.transform.position = this.transform.parent.position + Vector3.up * offsetConstant;		
		this.transform.rotation = Quaternion.LookRotation(-Vector3.up, this.transform.parent.forward);		
	}
}
