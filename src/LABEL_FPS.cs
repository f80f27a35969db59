/*
 * Shows a smoothed frame rate on the attached label: red below 15, yellow below 28, green
 * otherwise.
 */
using UnityEngine;

public class LABEL_FPS : MonoBehaviour 
{
	private UILabel lblFPS;
	private float fps = 0f;

	private void Start () 
	{
		lblFPS = gameObject.GetComponent <UILabel> ();
	}
	
	private void Update () 
	{
		// Skipped while paused, so the last value stays shown.
		if (Time.timeScale == 0f)
		{
			return;
		}

		float dt = Time.smoothDeltaTime;

		// A zero smoothed delta keeps the previous reading, which avoids dividing by zero.
		if (dt != 0f)
			fps = 1.0f / dt;
		
		lblFPS.text = string.Empty + (int) fps + " FPS";

		if (fps < 15.0f)
		{
			lblFPS.color = Color.red;
		}else
		if (fps < 28.0f)
		{
			lblFPS.color = Color.yellow;
		}else
		{
			lblFPS.color = Color.green;
		}
	}
}
