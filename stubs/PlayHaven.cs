// Stand-in for the PlayHaven ad plug-in (an ad service, plain): a content requester prints the
// placement it was asked to show.
using UnityEngine;

namespace PlayHaven
{
	public class PlayHavenContentRequester : MonoBehaviour
	{
		public string placement = "";

		public void RequestPlayHavenContent()
		{
			Debug.Log("PlayHaven: content requested for placement " + placement);
		}
	}
}
