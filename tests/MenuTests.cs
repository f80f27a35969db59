/*
 * Drives the main menu scene through clicks, back-button presses and key presses, and checks the
 * panel state machine, level select, loading screen, options, saving, popups, localisation and a
 * few global helpers. Each test starts from the empty scene and own PlayerPrefs file that
 * SceneTest prepares, loads MainMenu, then reads results through MenuManager's state, which
 * objects can be found and label texts. Click already runs a frame, so its effect is asserted at
 * once, while a back or key press needs an explicit Engine.Frame first. NewRun keeps only the
 * PlayerPrefs file, which is how tests check what Save wrote.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;
using Difficulty = PlayerSettingsMy.Difficulty;
using MenuState = MenuManager.MenuState;

public class MenuTests : SceneTest
{
	/// <summary>
	/// Counts an object as active when GameObject.Find returns it; Unity's Find skips inactive
	/// objects, so hidden panels and buttons read as false.
	/// </summary>
	static bool Active(string name) { return Find(name) != null; }

	[Fact]
	public void PanelsChangeByClickAndBackKeyAndCarSelectMovesTheCamera()
	{
		Load("MainMenu");
		Click("Garage");
		Assert.Equal(MenuState.CAR_SELECT, State);
		// Exactly one game panel, the one named CAR_SELECT, may be active in the garage.
		Assert.Equal(new[] { "CAR_SELECT" }, MenuManager.Instance.gamePanels.Where(p => p.gameObject.activeSelf).Select(p => p.name));
		Assert.False(MenuManager.Instance.backgroundPanel.gameObject.activeSelf);
		Assert.Equal(MenuManager.Instance.carCameraPos, Camera.main.transform.localPosition);
		Assert.Equal("PaintPrev", UICamera.selectedObject.name);

		// The back press is handled in a frame, so the state is read only after Engine.Frame;
		// leaving the garage also puts the camera back to a local position of zero.
		Engine.PressButton("Back");
		Engine.Frame();
		Assert.Equal(MenuState.MAIN_MENU, State);
		Assert.Equal(Vector3.zero, Camera.main.transform.localPosition);

		// Each Back* button returns to the main menu, so the chain ends with Options then
		// Controls, leaving the controller screen with the background panel shown.
		foreach (string button in new[] { "Credits", "BackCredits", "Difficulty", "BackDifficulty", "Welcome", "BackWelcome", "Options", "Controls" })
			Click(button);
		Assert.Equal(MenuState.CONTROLLER, State);
		Assert.True(MenuManager.Instance.backgroundPanel.gameObject.activeSelf);

		// Back climbs one level at a time: controller screen to OPTIONS, then OPTIONS to
		// MAIN_MENU.
		foreach (MenuState back in new[] { MenuState.OPTIONS, MenuState.MAIN_MENU })
		{
			Engine.PressButton("Back");
			Engine.Frame();
			Assert.Equal(back, State);
		}
	}

	[Fact]
	public void SelectionResetWaitsWhileAPopupIsVisible()
	{
		Load("MainMenu");
		// Selection is cleared first, so a null after the Options click shows that nothing was
		// selected while the popup stayed up.
		UICamera.selectedObject = null;
		PopupManager.Instance.ShowPopup(PopupManager.PopupType.RATE_MY_APP, true);
		Click("Options");
		Assert.Null(UICamera.selectedObject);
		// Once the popup is dismissed, opening Controls selects its first button again.
		Click("NoThanks");
		Click("Controls");
		Assert.Equal("ControllerTouch", UICamera.selectedObject.name);
	}

	[Fact]
	public void LevelSelectArrowsStepAndClampAndShowTheLevel()
	{
		// With isFinal set the menu opens on the preloader, so Continue leads to the main menu
		// before Play.
		Scenes.isFinal = true;
		Load("MainMenu");
		Click("Continue");
		Click("Play");
		Assert.Equal("Green Valley", Text("LevelName"));
		Assert.False(Active("Prev"));
		Assert.True(Active("Start") && !Active("Lock"));
		Assert.Equal("Standard Race", Text("RaceType"));

		// In a final build level 1 starts locked: the lock and its info show, and Start and Race
		// are hidden; the race type label keeps the spelling "Time Challange".
		Click("Next");
		Assert.Equal("Night Hills", Text("LevelName"));
		Assert.Equal("night_hills_night", Find("LevelIcon").GetComponent<UISprite>().spriteName);
		Assert.True(Active("Lock") && Active("LockedInfo") && !Active("Start") && !Active("Race"));
		Assert.Equal("Time Challange", Text("RaceType"));
		Assert.Equal(new Color(45f / 255f, 230f / 255f, 1f), Find("RaceType").GetComponent<UILabel>().color);
		Assert.True(Active("Prev") && Active("Next"));

		// Two more steps reach the last of the four levels, index 3, where Next is hidden; calling
		// ChangeLevel(true) there leaves the index at 3 rather than wrapping to 0.
		Click("Next");
		Click("Next");
		Assert.Equal("City Parking", Text("LevelName"));
		Assert.False(Active("Next"));
		MenuManager.Instance.levelSelectManager.ChangeLevel(true);
		Assert.Equal(3, Settings.levelsManager.currentLevel);
		Click("Prev");
		Assert.Equal(2, Settings.levelsManager.currentLevel);
	}

	[Fact]
	public void LevelSelectShowsMedalAndRecordOfTheCheckedDifficulty()
	{
		Load("MainMenu");
		// Level 2 gets a medal, a record and a lock on HARD only, so switching difficulty must
		// change all three on screen.
		LevelDescription trap = Settings.levelsManager.GetLevelDescription(2);
		trap.medal[(int)Difficulty.HARD] = 2;
		trap.bestTime[(int)Difficulty.HARD] = 187.9f;
		trap.isUnlocked[(int)Difficulty.HARD] = false;
		// 65.37 seconds reads as 01:05:37: 1 minute, 5 seconds and 37 hundredths.
		Settings.levelsManager.GetLevelDescription(0).bestTime[(int)Difficulty.EASY] = 65.37f;
		Click("Play");
		Assert.Equal("Best Time: 01:05:37", Text("BestTime"));
		// The static index is set directly; clicking Hard refreshes the panel for level 2.
		LevelSelectManager.currentLevel = 2;
		Click("Hard");
		Assert.Equal(Difficulty.HARD, Settings.playerSettings.currentDifficulty);
		Assert.False(Find("Easy").GetComponent<UICheckbox>().isChecked);
		// Level 2 shows its record as a speed, and 187.9 prints as 187, cut rather than rounded.
		Assert.Equal("Highest Speed: 187 kmh", Text("BestTime"));
		Assert.Equal("p2_fin", Find("Medal").GetComponent<UISprite>().spriteName);
		Assert.True(Active("Lock") && !Active("Start"));
		// On MEDIUM level 2 has no medal and is not locked in a non-final build, so the medal
		// hides and Start returns.
		Click("Medium");
		Assert.False(Active("Medal"));
		Assert.True(Active("Start") && !Active("Lock"));
	}

	[Fact]
	public void ArrowsComeBackWithTwoLevels()
	{
		Load("MainMenu");
		// Removing the entries at indexes 2 and 3 leaves two levels, so one Next reaches the end
		// and the arrows swap.
		Settings.levelsManager.currentLevelDescriptions.RemoveRange(2, 2);
		Click("Play");
		Click("Next");
		Assert.True(Active("Prev") && !Active("Next"));
		Click("Prev");
		Assert.True(Active("Next") && !Active("Prev"));
	}

	[Fact]
	public void StartButtonLoadsTheLevelAfterAKeyOnTheLoadingScreen()
	{
		Load("MainMenu");
		// The touch controller picks the touch help picture on the loading screen.
		Settings.playerSettings.currentController = PlayerSettingsMy.ControllerType.TOUCH;
		Click("Play");
		Click("Next");
		Click("Start");
		Assert.Equal(MenuState.LOADING, State);
		Assert.True(Active("HelpTouch") && !Active("HelpKeyboard") && !Active("HelpGamepad"));
		Engine.Frame();
		Assert.Equal("Press any key to continue", Text("Percent"));
		UILabel percent = Find("Percent").GetComponent<UILabel>();
		// A further frame with no key still leaves scene 0 loaded: the track waits for a key.
		Engine.Frame();
		Assert.Equal(0, Application.loadedLevel);

		// Return starts loading scene 1 for level 1 and marks that the player has been on a track.
		Engine.PressKey(KeyCode.Return);
		Engine.Frame();
		Assert.Equal("Initializing...", percent.text);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1, Settings.levelsManager.currentLevel);
		Assert.True(Settings.playerSettings.wasInTrackScene);
	}

	[Fact]
	public void PaintButtonsWrapOverFourPaintsOnTheMenuCar()
	{
		Load("MainMenu");
		Click("Garage");
		// From paint 0, PaintPrev wraps to 3 and PaintNext then wraps back to 0, so four paints, 0
		// to 3, cycle; the menu car's texture is named paint plus that number.
		Click("PaintPrev");
		Assert.Equal(3, Settings.playerSettings.carTextureID);
		Assert.Equal("paint3", Find("MenuCarBody").GetComponent<Renderer>().material.mainTexture.name);
		Click("PaintNext");
		Assert.Equal(0, Settings.playerSettings.carTextureID);
		Assert.Equal("paint0", Find("MenuCarBody").GetComponent<Renderer>().material.mainTexture.name);
	}

	[Fact]
	public void SoundOptionsReachTheListenerAndMasterAudioAndAreSaved()
	{
		Load("MainMenu");
		Click("Options");
		Assert.Equal("ON", Text("Sounds"));
		// The Sounds button cycles ON, NO MUSIC (playlist volume 0), OFF (listener volume 0), then
		// ON again (listener volume 1).
		Click("Sounds");
		Assert.Equal("NO MUSIC", Text("Sounds"));
		Assert.Equal(0f, MasterAudio.PlaylistMasterVolume);
		Click("Sounds");
		Assert.Equal("OFF", Text("Sounds"));
		Assert.Equal(0f, AudioListener.volume);
		Click("Sounds");
		Assert.Equal("ON", Text("Sounds"));
		Assert.Equal(1f, AudioListener.volume);

		Click("MuteAll");
		Assert.Equal(0f, AudioListener.volume);
		// The sliders are set directly: effects go to the master volume level and music to the
		// sound settings' music volume.
		Find("EffectsSlider").GetComponent<UISlider>().sliderValue = 0.25f;
		Assert.Equal(0.25f, MasterAudio.MasterVolumeLevel);
		Find("MusicSlider").GetComponent<UISlider>().sliderValue = 0f;
		Assert.Equal(0f, Settings.soundSettings.musicVolume);
		Click("Save");

		// After a new run, the effects slider, the mute checkbox, the OFF label and the silent
		// playlist come back from PlayerPrefs.
		NewRun();
		Click("Options");
		Assert.Equal(0.25f, Find("EffectsSlider").GetComponent<UISlider>().sliderValue);
		Assert.True(Find("MuteAll").GetComponent<UICheckbox>().isChecked);
		Assert.Equal("OFF", Text("Sounds"));
		Assert.Equal(0f, MasterAudio.PlaylistMasterVolume);
	}

	[Fact]
	public void MusicAndEffectToggleStartFromTheSavedVolume()
	{
		// A saved music volume of 0 is written before loading so the toggles start from it.
		PlayerPrefs.SetFloat("musicVolume", 0f);
		Load("MainMenu");
		Click("Options");
		foreach (bool music in new[] { true, false })
		{
			// The toggles are built after the scene loads; the next frame lets them read the saved
			// volumes, so the music toggle starts checked and the effects toggle unchecked.
			GameObject go = new GameObject(music ? "MuteMusic" : "MuteEffects");
			go.AddComponent<BTN_ToggleSounds>().toggleMusic = music;
			go.AddComponent<UICheckbox>();
		}
		Engine.Frame();
		Assert.True(Find("MuteMusic").GetComponent<UICheckbox>().isChecked);
		Assert.False(Find("MuteEffects").GetComponent<UICheckbox>().isChecked);
		Click("MuteEffects");
		Assert.Equal(0f, Settings.soundSettings.soundVolume);
		// Clicking the music toggle while muted brings the playlist volume back to 1.
		Click("MuteMusic");
		Assert.Equal(1f, MasterAudio.PlaylistMasterVolume);
	}

	[Fact]
	public void QualityStepsWithItsLabelAndControllerIsSet()
	{
		Load("MainMenu");
		Click("Options");
		Assert.Equal("High", Text("Quality"));
		// Quality starts at High and wraps through Low, Medium and High, each step applied as the
		// matching QualitySettings level.
		foreach (string label in new[] { "Low", "Medium", "High" })
		{
			Click("Quality");
			Assert.Equal(label, Text("Quality"));
			Assert.Equal((int)Settings.renderSettings.currentQuality, QualitySettings.GetQualityLevel());
		}
		Click("Controls");
		Click("ControllerTouch");
		Assert.Equal(PlayerSettingsMy.ControllerType.TOUCH, Settings.playerSettings.currentController);
	}

	[Fact]
	public void SaveKeepsEveryGroupForTheNextRun()
	{
		Load("MainMenu");
		// One value in each settings group is changed before Save; a single ToggleQuality from
		// High gives LOW, and SetVolume(0) is read back through the listener volume.
		Settings.levelsManager.GetLevelDescription(1).medal[0] = 3;
		Settings.playerSettings.carTextureID = 2;
		Settings.playerSettings.currentDifficulty = Difficulty.MEDIUM;
		Settings.renderSettings.ToggleQuality();
		Settings.soundSettings.SetVolume(0f);
		Click("Options");
		Click("Save");

		NewRun();
		Assert.Equal(3, Settings.levelsManager.GetLevelDescription(1).medal[0]);
		Assert.Equal(2, Settings.playerSettings.carTextureID);
		Assert.Equal(Difficulty.MEDIUM, Settings.playerSettings.currentDifficulty);
		Assert.Equal(RenderSettingsMy.RenderQuality.LOW, Settings.renderSettings.currentQuality);
		Assert.Equal(0f, AudioListener.volume);
	}

	[Fact]
	public void ResetProgressAsksThenResetsOrCancels()
	{
		Scenes.isFinal = true;
		Load("MainMenu");
		// Everything is unlocked and level 0 given a medal, so the reset has something to clear.
		Settings.levelsManager.UnlockAll();
		Settings.levelsManager.GetLevelDescription(0).medal[0] = 1;
		Click("Continue");
		Click("Options");
		Click("ResetProgress");
		Assert.Equal(MenuState.RUS_RESET, State);
		// ResetNo returns to OPTIONS and keeps the medal.
		Click("ResetNo");
		Assert.Equal(MenuState.OPTIONS, State);
		Assert.Equal(1, Settings.levelsManager.GetLevelDescription(0).medal[0]);

		Click("ResetProgress");
		Click("ResetYes");
		Assert.Equal(MenuState.OPTIONS, State);
		Assert.Equal(0, Settings.levelsManager.GetLevelDescription(0).medal[0]);
		// After the reset level 0 stays unlocked on difficulty index 2 while level 1 relocks;
		// reading the pref with a default of 1 shows the 0 was written.
		Assert.True(Settings.levelsManager.GetLevelDescription(0).isUnlocked[2]);
		Assert.False(Settings.levelsManager.GetLevelDescription(1).isUnlocked[0]);
		Assert.Equal(0, PlayerPrefs.GetInt("level_1_isUnlockedEasy", 1));
	}

	[Fact]
	public void RateMyAppShowsEveryFourthReturnUntilAnswered()
	{
		Load("MainMenu");
		Click("Options");
		Click("RateUs");
		Assert.True(PopupManager.Instance.IsAnyVisible());
		// AskLater only hides the popup.
		Click("AskLater");
		Assert.False(PopupManager.Instance.IsAnyVisible());

		// Returning from a track counts towards the popup: loads one to three show nothing and the
		// fourth shows it.
		Settings.playerSettings.wasInTrackScene = true;
		for (int i = 1; i <= 4; i++)
		{
			Load("MainMenu");
			Assert.Equal(i == 4, PopupManager.Instance.IsAnyVisible());
		}
		Click("NoThanks");
		// NoThanks stores -1 in the counter, after which four more returns show no popup.
		Assert.Equal(-1, PlayerPrefs.GetInt("rateMyAppCounter"));
		for (int i = 1; i <= 4; i++)
			Load("MainMenu");
		Assert.False(PopupManager.Instance.IsAnyVisible());
	}

	[Fact]
	public void LinksOpenTheirAddressAndMoreGamesAsksPlayHaven()
	{
		Load("MainMenu");
		Click("FullGame");
		Click("MoreGames");
		// A request for an unknown placement is added to show that it prints no line of its own.
		PlayhavenContentManager.Instance.RequestContent("no_such_placement");
		Click("Options");
		Click("Website");
		string printed = output.ToString();
		Assert.Contains("OpenURL: https://example.com/full-game", printed);
		// Carriage returns are dropped so the check works with either line ending, and the newline
		// after the shorter address proves that line is the bare website link, not the start of
		// the longer one.
		Assert.Contains("OpenURL: https://example.com\n", printed.Replace("\r", ""));
		Assert.Single(printed.Split('\n'), l => l.StartsWith("PlayHaven:"));
		Assert.Contains("placement main_menu", printed);
	}

	[Fact]
	public void LanguageFollowsTheSystemOrFallsBackToTheDefault()
	{
		// A German system culture selects German texts and reports the code "de".
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		Load("MainMenu");
		Assert.Equal("Hauptmenü", Text("Title"));
		Assert.Equal("de", Text("Language"));
		Assert.Equal("Fahr vorsichtig", Find("LoadingTip").GetComponent<GUIText>().text);

		// Changing the language updates texts already shown, such as the loading tip and the logo
		// texture.
		LanguageManager.Instance.ChangeLanguage("en");
		Assert.Equal("Drive carefully", Find("LoadingTip").GetComponent<GUIText>().text);
		Assert.Equal("logo_en", Find("Logo").GetComponent<GUITexture>().texture.name);

		// French has no texts here, so the strings fall back to English while the reported code
		// still follows the system.
		CultureInfo.CurrentCulture = new CultureInfo("fr-FR");
		NewRun();
		Assert.Equal("Main Menu", Text("Title"));
		Assert.Equal("fr", Text("Language"));
		Assert.Equal("Car Select", Text("Garage"));
	}

	[Fact]
	public void UnknownKeyShowsTheKey()
	{
		Load("MainMenu");
		GameObject label = new GameObject("Label");
		label.AddComponent<UILabel>();
		// A key without a translation is shown as the key itself once the label's first frame has
		// run.
		label.AddComponent<LABEL_SetLocalizedText>().textKey = "NO_SUCH_KEY";
		Engine.Frame();
		Assert.Equal("NO_SUCH_KEY", label.GetComponent<UILabel>().text);
	}

	[Fact]
	public void F7TogglesTheGlobalPauseAndHelpersKeepOneListener()
	{
		Load("MainMenu");
		// F7 stops time and pauses audio; a second press restores both.
		Engine.PressKey(KeyCode.F7);
		Engine.Frame();
		Assert.Equal(0f, Time.timeScale);
		Assert.True(AudioListener.pause);
		Engine.PressKey(KeyCode.F7);
		Engine.Frame();
		Assert.Equal(1f, Time.timeScale);
		Assert.False(AudioListener.pause);

		Load("MainMenu");
		// After a second load exactly one object carries the analytics listener, so it is not
		// duplicated per scene load.
		Assert.Single(Engine.Objects, o => o.GetComponent<FlurryAnalyticsListener>());
		Assert.NotNull(ParticleManager.Instance.GetParticle("dust"));
		// An unknown particle name returns null and logs a message.
		Assert.Null(ParticleManager.Instance.GetParticle("smoke"));
		Assert.Contains("Particle not found smoke", output.ToString());
	}
}
