using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: does Unity's part for the game's scenes. Registers them, loads MainMenu, then reads
/// one command a line from standard input and prints what the screen shows after each:
///   click NAME          NGUI's click on the active object NAME, then one frame
///   press KEY|BUTTON    a key (F7, Escape...) or an input button (Back, Pause) for one frame
///   send NAME MESSAGE [ARG]   a message (OnPress true...) to the active object NAME, then one frame
///   slide NAME VALUE    moves the slider NAME to VALUE (0 to 1), then one frame
///   frames N            runs N frames of 1/30 s
/// "final" as the first argument builds the menu as a final build.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.isFinal = args.Contains("final");
		Scenes.Register();
		Engine.Load("MainMenu");
		Engine.Frames(2);
		Print();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			Console.WriteLine("> " + line.Trim());
			int level = Application.loadedLevel;
			Run(words);
			if (Application.loadedLevel != level)
				Engine.Frame();
			Print();
		}
	}

	static void Run(string[] words)
	{
		string arg = words.Length > 1 ? words[1] : "";
		GameObject target = GameObject.Find(arg);
		KeyCode key;
		float value;
		switch (words[0])
		{
			case "click":
			case "send":
			case "slide":
				if (!target)
				{
					Console.WriteLine("No active object " + arg);
					return;
				}
				if (words[0] == "click")
					Engine.Deliver(() => target.SendMessage("OnClick"));
				else if (words[0] == "slide" && words.Length > 2 && float.TryParse(words[2], out value))
					Engine.Deliver(() => target.GetComponent<UISlider>().sliderValue = value);
				else if (words[0] == "send" && words.Length > 2)
					Engine.Deliver(() => target.SendMessage(words[2], words.Length > 3 ? Argument(words[3]) : null));
				Engine.Frame();
				break;
			case "press":
				if (Enum.TryParse(arg, out key))
					Engine.PressKey(key);
				else
					Engine.PressButton(arg);
				Engine.Frame();
				break;
			case "frames":
				Engine.Frames(int.TryParse(arg, out int count) ? count : 1);
				break;
			default:
				Console.WriteLine("Commands: click NAME, press KEY, send NAME MESSAGE [ARG], slide NAME VALUE, frames N");
				break;
		}
	}

	static object Argument(string word)
	{
		bool b;
		int i;
		float f;
		if (bool.TryParse(word, out b)) return b;
		if (int.TryParse(word, out i)) return i;
		if (float.TryParse(word, out f)) return f;
		return word;
	}

	/// <summary>The loaded level, the menu state and every visible label, check box, slider and
	/// sprite.</summary>
	public static void Print()
	{
		Console.WriteLine("Level: " + Scenes.Names[Application.loadedLevel]
			+ (MenuManager.Instance ? "   Menu: " + MenuManager.Instance.currentState : "")
			+ (Time.timeScale == 0f ? "   (paused)" : ""));
		foreach (GameObject go in Engine.Objects.ToList())
		{
			UILabel label = go.GetComponent<UILabel>();
			UICheckbox box = go.GetComponent<UICheckbox>();
			UISlider slider = go.GetComponent<UISlider>();
			GUIText text = go.GetComponent<GUIText>();
			UISprite sprite = go.GetComponent<UISprite>();
			string shown = (box ? (box.isChecked ? "[x] " : "[ ] ") : "")
				+ (label && label.enabled ? label.text.Replace("\n", " ") : "")
				+ (slider ? slider.sliderValue.ToString("0.00") : "")
				+ (text ? text.text : "")
				+ (sprite && sprite.enabled ? ("sprite " + sprite.spriteName).Trim() : "");
			if (shown != "")
				Console.WriteLine("  " + go.name + ": " + shown);
		}
		CarMenuManager carMenu = UnityEngine.Object.FindObjectOfType<CarMenuManager>();
		if (carMenu && MenuManager.Instance.currentState == MenuManager.MenuState.CAR_SELECT)
			Console.WriteLine("  Menu car paint: " + carMenu.carMenu.GetComponent<SetTexture>().model.renderer.material.mainTexture.name);
	}
}
