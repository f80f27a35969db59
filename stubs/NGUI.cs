// Stand-in for NGUI, the menu and HUD widget plug-in: widgets hold their colour, text and sprite
// and draw nothing; checkboxes and sliders send their change messages. Written from the game's
// calls, not NGUI's code.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public UIAtlas atlas;
	public string spriteName = "";
}

public class UIAtlas : MonoBehaviour { }

public class UIPanel : MonoBehaviour { }

public class UICamera : MonoBehaviour
{
	public static GameObject selectedObject;
}

/// <summary>A click toggles it (a radio button only checks); a change sends functionName with the
/// new state to eventReceiver, or to its own object.</summary>
public class UICheckbox : MonoBehaviour
{
	public bool startsChecked;
	public Transform radioButtonRoot;
	public GameObject eventReceiver;
	public string functionName = "OnActivate";
	bool isCheckedNow;
	bool hasStarted;

	public bool isChecked
	{
		get { return hasStarted ? isCheckedNow : startsChecked; }
		set
		{
			if (!hasStarted) { startsChecked = value; return; }
			if (isCheckedNow == value) return;
			isCheckedNow = value;
			if (value && radioButtonRoot != null)
				foreach (UICheckbox other in radioButtonRoot.GetComponentsInChildren<UICheckbox>(true))
					if (other != this) other.isChecked = false;
			(eventReceiver ? eventReceiver : gameObject).SendMessage(functionName, value);
		}
	}

	void Start()
	{
		hasStarted = true;
		isCheckedNow = startsChecked;
	}

	void OnClick()
	{
		if (radioButtonRoot == null || !isChecked) isChecked = !isChecked;
	}
}

/// <summary>Setting sliderValue sends OnSliderChange with it to eventReceiver, or its own object.</summary>
public class UISlider : MonoBehaviour
{
	public GameObject eventReceiver;
	float value = 1f;

	public float sliderValue
	{
		get { return value; }
		set
		{
			this.value = value < 0f ? 0f : value > 1f ? 1f : value;
			(eventReceiver ? eventReceiver : gameObject).SendMessage("OnSliderChange", this.value);
		}
	}
}
