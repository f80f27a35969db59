using UnityEngine;

public class LABEL_SetLocalizedText : MonoBehaviour {
	private UILabel myLabel;

	public string textKey = "";

	// Use this for initialization
	void Start ()
	{
		myLabel = gameObject.GetComponent<UILabel>();
		if(myLabel)
		{
			// An unknown key shows the key itself, so the label is never blank.
			if(LanguageManager.Instance.GetTextValue(this.textKey) != null)
				myLabel.text =  LanguageManager.Instance.GetTextValue(this.textKey);
			else
				myLabel.text = this.textKey;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
