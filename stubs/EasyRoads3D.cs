// Stand-in for the EasyRoads3D road plug-in: the road object with its material, its markers and
// side objects, as the game's RoadObjectFix reads them. Plain data holders.
using UnityEngine;

public class RoadObjectScript : MonoBehaviour
{
	public Material roadMaterialEdit;
}

public class MarkerScript : MonoBehaviour { }

public class sideObjectScript : MonoBehaviour { }
