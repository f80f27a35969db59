// Combine meshes at runtime. Attach this script as a parent to some game objects
// and it will combine all the child meshes into one.
//
// Only meshes with the same materials are combined, and only those who are enabled.

using UnityEngine;
using System.Collections;

[AddComponentMenu("Mesh/Combine Children")]
public class CombineChildren : MonoBehaviour {
	public bool generateTriangleStrips = true;
	
	void  Start (){
		

		// Includes this object's own MeshFilter, if it has one.
		Component[] filters = GetComponentsInChildren(typeof(MeshFilter));
		Matrix4x4 myTransform = transform.worldToLocalMatrix;
		Hashtable materialToMesh = new Hashtable();
		
		for (int i=0;i<filters.Length;i++)
		{
			MeshFilter filter = (MeshFilter)filters[i];
			Renderer curRenderer = filters[i].renderer;
			MeshCombineUtility.MeshInstance instance = new MeshCombineUtility.MeshInstance ();
			instance.mesh = filter.sharedMesh;
			if (curRenderer != null && curRenderer.enabled && instance.mesh != null) {
				// Moves child vertices into this object's local space, so the combined mesh
				// renders correctly under this transform.
				instance.transform = myTransform * filter.transform.localToWorldMatrix;

				Material[] materials  = curRenderer.sharedMaterials;
				for (int m=0;m<materials.Length;m++) {
				// When there are more materials than submeshes, the extras reuse the last one. For
				// example, 3 materials with 2 submeshes give 0, 1, 1.
				instance.subMeshIndex = System.Math.Min(m, instance.mesh.subMeshCount - 1);

				// Grouped by material, so children that share a material end up in one mesh.
				ArrayList objects = (ArrayList)materialToMesh[materials[m]];
				if (objects != null) {
					objects.Add(instance);
				}
				else {
					objects = new ArrayList ();
					objects.Add(instance);
					materialToMesh.Add (materials[m], objects);
				}
			}

			// Only merged renderers are hidden. Skipped ones, with a disabled renderer or no mesh,
			// stay as they are.
			curRenderer.enabled = false;			
			}
		}
		
		foreach (DictionaryEntry de in materialToMesh) {
			ArrayList elements = (ArrayList)de.Value;
			MeshCombineUtility.MeshInstance[] instances = (MeshCombineUtility.MeshInstance[])elements.ToArray(typeof(MeshCombineUtility.MeshInstance));
			
			// We have a maximum of one material, so just attach the mesh to our own game object
			if (materialToMesh.Count == 1) {
				// Make sure we have a mesh filter & renderer
				if (GetComponent(typeof(MeshFilter)) == null)
					gameObject.AddComponent(typeof(MeshFilter));
				if (!GetComponent("MeshRenderer"))
					gameObject.AddComponent<MeshRenderer>();
					
				// With one material, the combined mesh replaces any mesh already on this object.
				MeshFilter filter = (MeshFilter)GetComponent(typeof(MeshFilter));
				filter.mesh = MeshCombineUtility.Combine(instances, generateTriangleStrips );	
				renderer.material = (Material)de.Key;
				renderer.enabled = true;
			}
			// We have multiple materials to take care of, build one mesh / gameobject for each material
			// and parent it to this object
			else {
				GameObject go = new GameObject ("Combined mesh");
				go.transform.parent = transform;
				// Identity local transform, because the vertices are already in this object's
				// space.
				go.transform.localScale = Vector3.one;		
				go.transform.localRotation = Quaternion.identity;		
				go.transform.localPosition = Vector3.zero;			
				go.AddComponent(typeof(MeshFilter));
				go.AddComponent<MeshRenderer>();
				go.renderer.material = (Material)de.Key;
				MeshFilter filter = (MeshFilter)go.GetComponent(typeof(MeshFilter));				
				filter.mesh = MeshCombineUtility.Combine(instances, generateTriangleStrips);
			}


		}
	}
}
