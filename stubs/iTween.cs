// Stand-in for the iTween animation plug-in: MoveTo and RotateTo put the object at the hash's
// position or rotation (local with "isLocal") at once instead of over "time".
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	static bool IsLocal(Hashtable args) { return args.ContainsKey("isLocal") && (bool)args["isLocal"]; }

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Vector3 position = (Vector3)args["position"];
		if (IsLocal(args)) target.transform.localPosition = position;
		else target.transform.position = position;
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		Quaternion rotation = Quaternion.Euler((Vector3)args["rotation"]);
		if (IsLocal(args)) target.transform.localRotation = rotation;
		else target.transform.rotation = rotation;
	}
}
