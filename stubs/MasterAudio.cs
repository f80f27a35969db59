// Stand-in for the MasterAudio sound plug-in: it keeps the music (playlist) and sound-effect
// volumes and "plays" a named sound by printing it with the volume it would play at.
using UnityEngine;

public class MasterAudio : MonoBehaviour
{
	public static float PlaylistMasterVolume = 1f;
	public static float MasterVolumeLevel = 1f;

	public static void PlaySound3DAtTransform(string sType, Transform sourceTrans)
	{
		Debug.Log("MasterAudio: " + sType + " at " + sourceTrans.name + " volume " + MasterVolumeLevel * AudioListener.volume);
	}
}
