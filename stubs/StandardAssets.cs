// Stand-in for Unity's standard assets the game uses: Water and CameraMotionBlur (plain values)
// and MeshCombineUtility, which really merges the meshes' vertices and triangles under their
// matrices.
using System.Collections.Generic;
using UnityEngine;

public class Water : MonoBehaviour
{
	public int m_TextureSize = 256;
}

public class CameraMotionBlur : MonoBehaviour
{
	public float velocityScale = 0.375f;
}

public class MeshCombineUtility
{
	public struct MeshInstance
	{
		public Mesh mesh;
		public int subMeshIndex;
		public Matrix4x4 transform;
	}

	public static Mesh Combine(MeshInstance[] combines, bool generateStrips)
	{
		List<Vector3> vertices = new List<Vector3>();
		List<int> triangles = new List<int>();
		foreach (MeshInstance combine in combines)
		{
			int offset = vertices.Count;
			foreach (Vector3 v in combine.mesh.vertices) vertices.Add(combine.transform.MultiplyPoint3x4(v));
			foreach (int t in combine.mesh.triangles) triangles.Add(t + offset);
		}
		return new Mesh { name = "Combined Mesh", vertices = vertices.ToArray(), triangles = triangles.ToArray() };
	}
}
