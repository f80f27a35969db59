using UnityEngine;

/// <summary>
/// Steps the render quality LOW, MEDIUM, HIGH and applies it to the engine's quality level.
/// </summary>
public class RenderSettingsMy : MonoBehaviour
{
	public enum RenderQuality { LOW, MEDIUM, HIGH }

	public RenderQuality currentQuality = RenderQuality.HIGH;

	public void ToggleQuality()
	{
		currentQuality = currentQuality == RenderQuality.HIGH ? RenderQuality.LOW : currentQuality + 1;
		QualitySettings.SetQualityLevel((int)currentQuality);
	}

	public void Save()
	{
		PlayerPrefs.SetInt("renderQuality", (int)currentQuality);
	}

	public void Load()
	{
		currentQuality = (RenderQuality)PlayerPrefs.GetInt("renderQuality", (int)RenderQuality.HIGH);
		QualitySettings.SetQualityLevel((int)currentQuality);
	}
}
