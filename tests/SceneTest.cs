using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The engine stand-in's state is static: each test starts from an empty scene, a PlayerPrefs
/// file of its own and the example's scenes, and reads what the game printed.
/// </summary>
public abstract class SceneTest : IDisposable
{
	readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");
	readonly TextWriter console = Console.Out;
	protected readonly StringWriter output = new StringWriter();

	protected SceneTest()
	{
		Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", prefs);
		CultureInfo.CurrentCulture = new CultureInfo("en-US");
		Console.SetOut(output);
		Scenes.isFinal = false;
		Scenes.Register();
		Engine.Reset();
		LevelSelectManager.currentLevel = 0;
	}

	public void Dispose()
	{
		Console.SetOut(console);
		File.Delete(prefs);
	}

	/// <summary>A new run of the program: nothing kept but the PlayerPrefs file.</summary>
	protected static void NewRun(string scene = "MainMenu")
	{
		Engine.Reset();
		Load(scene);
	}

	protected static void Load(string scene)
	{
		Engine.Load(scene);
		Engine.Frames(2);
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }

	protected static T Find<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }

	/// <summary>NGUI's click: in the next frame, after its pending Starts.</summary>
	protected static void Click(string name)
	{
		GameObject target = Find(name);
		Engine.Deliver(() => target.SendMessage("OnClick"));
		Engine.Frame();
	}

	protected static string Text(string name) { return Find(name).GetComponent<UILabel>().text; }

	protected static GlobalSettings Settings { get { return GlobalSettings.Instance; } }

	protected static MenuManager.MenuState State { get { return MenuManager.Instance.currentState; } }

	/// <summary>Main menu, Play, the level's start button, then a key on the loading screen.</summary>
	protected static void StartLevel(int level, PlayerSettingsMy.Difficulty difficulty = PlayerSettingsMy.Difficulty.EASY)
	{
		if (!MenuManager.Instance)
			Load("MainMenu");
		Settings.playerSettings.currentDifficulty = difficulty;
		LevelSelectManager.currentLevel = level;
		MenuManager.Instance.ChangeState(MenuManager.MenuState.MAIN_MENU);
		Click("Play");
		Click("Start");
		Engine.Frame();
		Engine.PressKey(KeyCode.Return);
		Engine.Frames(3);
	}
}
