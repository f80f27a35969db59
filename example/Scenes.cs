/*
 * Builds the game's three levels in code: Register hands Engine the level names beside their
 * builder methods, and Program then loads MainMenu by name. Small helpers create named game
 * objects, labels and buttons, add components and fill their public fields, so each level is a
 * tree of objects wired as a menu, a race track or a parking lot. MainMenu creates the settings
 * object with its managers, one UIPanel per MenuState and each panel's buttons, then gives every
 * panel's input a default object taken from its first child. Several lookups go through
 * GameObject.Find and one goes by child order, so the names and the order in which objects are
 * created matter.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using RacingGameKit;
using RacingGameKit.AI;
using RacingGameKit.RGKCar.CarControllers;

/// <summary>
/// The game's scenes, built in code from its own classes and wired as the scene files would wire
/// them. Unity would load these from its scene files; there are none here.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The position in this array is the level index: Program prints
	/// Names[Application.loadedLevel], and Register passes this array beside the builders in the
	/// same order, so MainMenu is 0, Track 1 and Parking 2. The sceneName values in MainMenu's
	/// level descriptions use these same strings.
	/// </summary>
	public static readonly string[] Names = { "MainMenu", "Track", "Parking" };

	/// <summary>Builds the settings object as a final build (locks kept, preloader first).</summary>
	public static bool isFinal = false;

	public static void Register()
	{
		Engine.SetLevels(Names, new Action[] { MainMenu, Track, Parking });
	}

	/// <summary>
	/// Parents the object only when a parent is given, so with none it is a scene root, and sets
	/// its active state after parenting. An object created inactive keeps itself and everything
	/// later parented under it out of the active hierarchy, and so out of reach of GameObject.Find.
	/// </summary>
	static GameObject New(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Always creates an active object, since it passes no active flag, and returns the new
	/// component rather than the object.
	/// </summary>
	static T New<T>(string name, GameObject parent = null) where T : Component
	{
		return New(name, parent).AddComponent<T>();
	}

	static UILabel Label(string name, GameObject parent, string text)
	{
		UILabel label = New<UILabel>(name, parent);
		label.text = text;
		return label;
	}

	/// <summary>
	/// Puts component T and a UILabel on the same object, so the button's behaviour and text share
	/// one name. With T = UICheckbox, Print shows the box and its label together, as "[ ] Easy" or
	/// "[x] Easy".
	/// </summary>
	static T Button<T>(string name, GameObject parent, string text) where T : Component
	{
		T button = New<T>(name, parent);
		button.gameObject.AddComponent<UILabel>().text = text;
		return button;
	}

	/// <summary>
	/// Its only setting here is the MenuState it names; the Back buttons and menu-to-menu buttons
	/// below are all built this way.
	/// </summary>
	static BTN_GUIBack GoTo(string name, GameObject parent, string text, MenuManager.MenuState state)
	{
		BTN_GUIBack button = Button<BTN_GUIBack>(name, parent, text);
		button.menuState = state;
		return button;
	}

	/// <summary>
	/// Only sets the text key on the label's object; callers pass empty text for these labels, so
	/// any words they show come from the key.
	/// </summary>
	static void Localize(Component label, string key)
	{
		label.gameObject.AddComponent<LABEL_SetLocalizedText>().textKey = key;
	}

	/// <summary>
	/// An object with only a MeshRenderer and no mesh; it serves as a car's paintable body and as
	/// plain scenery.
	/// </summary>
	static GameObject Model(string name, GameObject parent)
	{
		GameObject go = New(name, parent);
		go.AddComponent<MeshRenderer>();
		return go;
	}

	/// <summary>
	/// Puts SetTexture on the car root, not on the body, and points it at model. Every slot of
	/// carTextures, whose length SetTexture fixes, gets a 1×1 texture named after its index, so
	/// slot 2 is "paint2". Program reads the car-select paint through
	/// carMenu.GetComponent&lt;SetTexture&gt;(), which is why the component must sit on the root.
	/// </summary>
	static SetTexture Paints(GameObject car, GameObject model, int aiNumber)
	{
		SetTexture paints = car.AddComponent<SetTexture>();
		paints.model = model;
		paints.AINumber = aiNumber;
		for (int i = 0; i < paints.carTextures.Length; i++)
			paints.carTextures[i] = new Texture2D(1, 1) { name = "paint" + i };
		return paints;
	}

	/// <summary>
	/// Both icon names come from the display name: "Green Valley" becomes "green_valley" and, for
	/// night, "green_valley_night". Only spaces are replaced, so other characters pass through
	/// unchanged.
	/// </summary>
	static LevelDescription Level(int id, string name, string scene, LevelDescription.RaceType type, bool night, bool reversed)
	{
		return new LevelDescription { id = id, name = name, sceneName = scene, raceType = type, isNightLevel = night, isReversed = reversed,
			iconName = name.ToLower().Replace(' ', '_'), iconNameNight = name.ToLower().Replace(' ', '_') + "_night" };
	}

	/// <summary>
	/// The holder is created inactive, so the player and AI prefabs parented under it are inactive
	/// in the hierarchy too. Only the player prefab gets a body and paints. Each AI slot, as many
	/// as CarsPackage.aiCars holds, is an empty object numbered from 1, such as AICarPrefab1.
	/// </summary>
	static CarsPackage Cars(GameObject parent)
	{
		GameObject holder = New("CarsPackage", parent, false);
		CarsPackage cars = holder.AddComponent<CarsPackage>();
		cars.playerCar = New("PlayerCarPrefab", holder);
		Paints(cars.playerCar, Model("Body", cars.playerCar), 0);
		for (int i = 0; i < cars.aiCars.Length; i++)
			cars.aiCars[i] = New("AICarPrefab" + (i + 1), holder);
		return cars;
	}

	public static void MainMenu()
	{
		// The persistent settings object: GlobalSettings, its five components and the parking pair.
		GameObject settings = New("GlobalSettings");
		GlobalSettings globalSettings = settings.AddComponent<GlobalSettings>();
		// Read when the menu is built, so Program sets Scenes.isFinal before loading MainMenu; a
		// later change reaches only menus built after it.
		globalSettings.isFinal = isFinal;
		globalSettings.versionNumber = 130;
		settings.AddComponent<SoundSettings>();
		settings.AddComponent<RenderSettingsMy>();
		PlayerSettingsMy player = settings.AddComponent<PlayerSettingsMy>();
		// The cars package is parented under the settings object, so it goes wherever that object
		// goes.
		player.carsPackage = Cars(settings);
		LevelsManager levels = settings.AddComponent<LevelsManager>();
		// Three of the levels share the Track scene and differ only in race type and in the night
		// and reversed flags; ids run from 1 to 4.
		levels.levelDescriptions.Add(Level(1, "Green Valley", "Track", LevelDescription.RaceType.CIRCUIT, false, false));
		levels.levelDescriptions.Add(Level(2, "Night Hills", "Track", LevelDescription.RaceType.TIME_ATTACK, true, false));
		levels.levelDescriptions.Add(Level(3, "Lake Road", "Track", LevelDescription.RaceType.SPEED_TRAP, false, true));
		levels.levelDescriptions.Add(Level(4, "City Parking", "Parking", LevelDescription.RaceType.SPRINT, false, false));
		settings.AddComponent<SaveManager>();
		// Both version numbers are 130.
		settings.AddComponent<GlobalSettingsParking>().versionNumber = 130;
		// The parking list is separate and numbers its single level from 1 again.
		settings.AddComponent<LevelsManagerParking>().levelDescriptions.Add(Level(1, "City Parking", "Parking", LevelDescription.RaceType.SPRINT, false, false));

		ParticleManager particles = New<ParticleManager>("ParticleManager");
		particles.particleDefinitions.Add(new ParticleManager.ParticleDefinition { name = "dust", particleSystem = New<ParticleSystem>("Dust", particles.gameObject) });
		PlayhavenContentManager playHaven = New<PlayhavenContentManager>("PlayHaven");
		// Makes one requester per placement, each a child of the manager and also listed in
		// contentRequesters.
		foreach (string placement in new[] { "game_over", "main_menu" })
		{
			PlayHaven.PlayHavenContentRequester requester = New<PlayHaven.PlayHavenContentRequester>("Requester_" + placement, playHaven.gameObject);
			requester.placement = placement;
			playHaven.contentRequesters.Add(requester);
		}
		New<FlurryAnalyticsListener>("FlurryListener");

		GameObject camera = New("Main Camera");
		camera.AddComponent<Camera>();
		// The menu camera carries UICamera, whose static selectedObject is what UICameraMyInput
		// sets.
		camera.AddComponent<UICamera>();

		MenuManager menu = New<MenuManager>("MenuManager");
		menu.carCameraPos = new Vector3(2, 1, -4);
		menu.carCameraRot = new Vector3(10, -30, 0);
		menu.sponsorPanel = New<UIPanel>("SponsorPanel", menu.gameObject);
		Label("Sponsor", menu.sponsorPanel.gameObject, "Presented by our sponsors");
		menu.backgroundPanel = New<UIPanel>("BackgroundPanel", menu.gameObject);
		// Makes one panel for each MenuState value below UNKNOWN. Each panel is indexed by the
		// state's number and named by its ToString, so the panel at (int)MAIN_MENU is named
		// MAIN_MENU. menu.gamePanels must hold at least that many slots.
		GameObject[] panels = new GameObject[(int)MenuManager.MenuState.UNKNOWN];
		for (int i = 0; i < panels.Length; i++)
		{
			panels[i] = New(((MenuManager.MenuState)i).ToString(), menu.gameObject);
			menu.gamePanels[i] = panels[i].AddComponent<UIPanel>();
		}
		// Maps a state to its panel object through the same index.
		Func<MenuManager.MenuState, GameObject> panel = state => panels[(int)state];

		GameObject main = panel(MenuManager.MenuState.MAIN_MENU);
		// Title is the first child of the main-menu panel, so the loop near the end makes it that
		// panel's default object.
		Localize(Label("Title", main, ""), "MENU_TITLE");
		Localize(GoTo("Play", main, "", MenuManager.MenuState.LEVEL_SELECT), "MENU_PLAY");
		Localize(GoTo("Options", main, "", MenuManager.MenuState.OPTIONS), "MENU_OPTIONS");
		Localize(GoTo("Credits", main, "", MenuManager.MenuState.CREDITS), "MENU_CREDITS");
		GoTo("Garage", main, "Car Select", MenuManager.MenuState.CAR_SELECT);
		GoTo("Difficulty", main, "Difficulty", MenuManager.MenuState.DIFFICULTY);
		GoTo("Welcome", main, "Welcome", MenuManager.MenuState.WELCOME);
		Button<BTN_MoreGames>("MoreGames", main, "More Games");
		Button<BTN_FullGame>("FullGame", main, "Full Game").url = "https://example.com/full-game";
		New("LoadingTip", main).AddComponent<GUIText>().gameObject.AddComponent<LocalizedGUIText>().localizedKey = "LOADING_TIP";
		New("Logo", main).AddComponent<GUITexture>().gameObject.AddComponent<LocalizedGUITexture>().localizedKey = "LOGO";
		// LangManager is a scene root, while its language label lives on the main-menu panel.
		New<LangManager>("LangManager").languageLabel = Label("Language", main, "");

		GoTo("BackCredits", panel(MenuManager.MenuState.CREDITS), "Back", MenuManager.MenuState.MAIN_MENU);
		Label("CreditsText", panel(MenuManager.MenuState.CREDITS), "Made by the game's team");
		GoTo("BackDifficulty", panel(MenuManager.MenuState.DIFFICULTY), "Back", MenuManager.MenuState.MAIN_MENU);
		Label("DifficultyText", panel(MenuManager.MenuState.DIFFICULTY), "Pick a difficulty in level select");
		GoTo("BackWelcome", panel(MenuManager.MenuState.WELCOME), "Back", MenuManager.MenuState.MAIN_MENU);
		Label("WelcomeText", panel(MenuManager.MenuState.WELCOME), "Welcome!");
		// The preloader panel's only child is this Continue button, which leads to the main menu.
		GoTo("Continue", panel(MenuManager.MenuState.PRELOADER), "Continue", MenuManager.MenuState.MAIN_MENU);

		GameObject options = panel(MenuManager.MenuState.OPTIONS);
		BTN_ToggleSounds mute = Button<BTN_ToggleSounds>("MuteAll", options, "Mute");
		// MuteAll toggles the global sound and carries a check box on its own object, which Print
		// shows as [x] or [ ].
		mute.toggleGlobal = true;
		mute.gameObject.AddComponent<UICheckbox>();
		Button<BTN_ToggleGlobalSounds>("Sounds", options, "");
		New<SLIDER_Sound>("MusicSlider", options).gameObject.AddComponent<UISlider>();
		// There are two sound sliders: the music slider keeps the default of musicSlider and the
		// effects slider clears it. Each has a UISlider on its own object, which the slide command
		// moves.
		SLIDER_Sound effects = New<SLIDER_Sound>("EffectsSlider", options);
		effects.musicSlider = false;
		effects.gameObject.AddComponent<UISlider>();
		Button<BTN_Quality>("Quality", options, "");
		// The Back key reaches every active back button and the first one wins: this panel's own
		// comes before its way forward.
		GoTo("BackOptions", options, "Back", MenuManager.MenuState.MAIN_MENU);
		GoTo("Controls", options, "Controls", MenuManager.MenuState.CONTROLLER);
		Button<BTN_Reset_Progress>("ResetProgress", options, "Reset progress");
		BTN_Save save = Button<BTN_Save>("Save", options, "Save");
		// The chained assignment sets all four save flags to true.
		save.saveLevels = save.saveSound = save.savePlayerSettings = save.saveRenderSettings = true;
		Button<BTN_ShowPopup>("RateUs", options, "Rate us").popupType = PopupManager.PopupType.RATE_MY_APP;
		Button<BTN_OpenURL>("Website", options, "Website").url = "https://example.com";

		GameObject controller = panel(MenuManager.MenuState.CONTROLLER);
		Button<BTN_SetController>("ControllerTouch", controller, "Touch").controller = PlayerSettingsMy.ControllerType.TOUCH;
		Button<BTN_SetController>("ControllerKeyboard", controller, "Keyboard").controller = PlayerSettingsMy.ControllerType.KEYBOARD;
		Button<BTN_SetController>("ControllerKeyboardMouse", controller, "Keyboard and mouse").controller = PlayerSettingsMy.ControllerType.KEYBOARD_MOUSE;
		GoTo("BackController", controller, "Back", MenuManager.MenuState.OPTIONS);

		GameObject reset = panel(MenuManager.MenuState.RUS_RESET);
		Label("ResetQuestion", reset, "Reset all progress?");
		// Both answer buttons set showButton false; only ResetYes also sets makeReset.
		BTN_Reset_Progress yes = Button<BTN_Reset_Progress>("ResetYes", reset, "Yes");
		yes.showButton = false;
		yes.makeReset = true;
		Button<BTN_Reset_Progress>("ResetNo", reset, "No").showButton = false;

		GameObject levelSelect = panel(MenuManager.MenuState.LEVEL_SELECT);
		// The chained assignment stores the same manager in menu.levelSelectManager, which
		// BTN_ChangeLevel reaches through MenuManager.Instance.
		LevelSelectManager select = menu.levelSelectManager = New<LevelSelectManager>("LevelSelect", levelSelect);
		select.lblName = Label("LevelName", levelSelect, "");
		select.spriteIcon = New<UISprite>("LevelIcon", levelSelect);
		select.spriteLock = New<UISprite>("Lock", levelSelect).gameObject;
		select.lblLockedInfo = Label("LockedInfo", levelSelect, "");
		select.spriteMedal = New<UISprite>("Medal", levelSelect);
		select.lblBestTime = Label("BestTime", levelSelect, "");
		select.lblRaceType = Label("RaceType", levelSelect, "");
		GameObject difficulties = New("Difficulties", levelSelect);
		UICheckbox[] boxes = new UICheckbox[3];
		string[] difficultyNames = { "Easy", "Medium", "Hard" };
		// A shared radioButtonRoot groups the three boxes as one radio set. Each box reports to
		// the level-select object under a function name built from its label, so i = 1 gives
		// Medium and OnActivateMedium.
		for (int i = 0; i < boxes.Length; i++)
		{
			boxes[i] = Button<UICheckbox>(difficultyNames[i], difficulties, difficultyNames[i]);
			boxes[i].radioButtonRoot = difficulties.transform;
			boxes[i].eventReceiver = select.gameObject;
			boxes[i].functionName = "OnActivate" + difficultyNames[i];
		}
		select.boxEasy = boxes[0];
		select.boxMedium = boxes[1];
		select.boxHard = boxes[2];
		select.btnStart = Button<BTN_Start_Level>("Start", levelSelect, "Start").gameObject;
		select.btnStart_2 = Button<BTN_Start_Level>("Race", levelSelect, "Race").gameObject;
		select.buttonPrev = Button<BTN_ChangeLevel>("Prev", levelSelect, "<");
		// Prev clears buttonNext, while Next keeps BTN_ChangeLevel's default of true.
		select.buttonPrev.buttonNext = false;
		select.buttonNext = Button<BTN_ChangeLevel>("Next", levelSelect, ">");
		GoTo("BackLevels", levelSelect, "Back", MenuManager.MenuState.MAIN_MENU);

		GameObject loadingPanel = panel(MenuManager.MenuState.LOADING);
		LoadingManager loading = New<LoadingManager>("LoadingManager");
		loading.percentLabel = Label("Percent", loadingPanel, "");
		// Each help label gets ActiveOnController and clears the flags of the two other controller
		// kinds, keeping only its own.
		loading.panelTouch = Label("HelpTouch", loadingPanel, "Tilt to steer, tap to brake").gameObject.AddComponent<ActiveOnController>();
		loading.panelTouch.controllerGamepad = loading.panelTouch.controllerKeyboard = false;
		loading.panelGamepad = Label("HelpGamepad", loadingPanel, "Left stick steers").gameObject.AddComponent<ActiveOnController>();
		loading.panelGamepad.controllerTouch = loading.panelGamepad.controllerKeyboard = false;
		loading.panelKeyboard = Label("HelpKeyboard", loadingPanel, "Arrow keys drive").gameObject.AddComponent<ActiveOnController>();
		loading.panelKeyboard.controllerTouch = loading.panelKeyboard.controllerGamepad = false;

		GameObject carSelect = panel(MenuManager.MenuState.CAR_SELECT);
		CarMenuManager carMenu = New<CarMenuManager>("CarMenuManager");
		// The menu car is a scene root, not a child of the car-select panel; Program prints its
		// paint while the menu is in CAR_SELECT.
		carMenu.carMenu = New("MenuCar");
		Paints(carMenu.carMenu, Model("MenuCarBody", carMenu.carMenu), 0);
		// Builds PaintPrev first and then PaintNext, and both point at the same CarMenuManager.
		foreach (bool next in new[] { false, true })
		{
			BTN_ChangeTexture paint = Button<BTN_ChangeTexture>(next ? "PaintNext" : "PaintPrev", carSelect, next ? "Next paint" : "Previous paint");
			paint.buttonNext = next;
			paint.carMenuManager = carMenu;
		}
		GoTo("BackCars", carSelect, "Back", MenuManager.MenuState.MAIN_MENU);

		// GetComponentsInChildren returns the panel's own Transform first, so index 1 is the first
		// child created under it, such as Title on the main menu or MuteAll on options. A panel
		// with no active child would throw here. The loop comes last so that every child already
		// exists.
		foreach (GameObject p in panels)
			p.AddComponent<UICameraMyInput>().defaultObject = p.GetComponentsInChildren<Transform>()[1].gameObject;

		PopupManager popups = New<PopupManager>("PopupManager");
		// Created inactive, so the popup stays hidden until ShowPopup turns it on. It fills slot
		// 0, the value of RATE_MY_APP, in a one-slot array.
		GameObject rate = New("RateMyAppPopup", null, false);
		popups.popups[(int)PopupManager.PopupType.RATE_MY_APP] = rate.AddComponent<UIPanel>();
		Label("RateText", rate, "Enjoying the game? Rate it!");
		Button<BTN_RateMyApp>("RateNow", rate, "Rate now").buttonType = PlayerSettingsMy.RateMyAppAnswer.RATE_NOW;
		Button<BTN_RateMyApp>("AskLater", rate, "Later").buttonType = PlayerSettingsMy.RateMyAppAnswer.ASK_LATER;
		Button<BTN_RateMyApp>("NoThanks", rate, "No thanks").buttonType = PlayerSettingsMy.RateMyAppAnswer.NO_THANKS;
	}

	/// <summary>
	/// Builds one route under a new object named name: a waypoint manager with two waypoints, spawn
	/// points, checkpoints with race goals and a start point. Track calls it six times, once for
	/// each difficulty in each direction.
	/// </summary>
	static GameObject Waypoints(string name, GameObject parent)
	{
		GameObject set = New(name, parent);
		GameObject waypoints = New<WayPointManager>("WayPointManager", set).gameObject;
		New<WayPointItem>("Waypoint1", waypoints);
		// Only the second waypoint carries brake speeds, 100 for soft braking and 140 for hard.
		WaypointSettings preset = New<WayPointItem>("Waypoint2", waypoints).gameObject.AddComponent<WaypointSettings>();
		preset.softBrakeSpeed = 100;
		preset.hardBrakeSpeed = 140;
		New<SpawnPointManager>("SpawnPoints", set);
		GameObject checkpoints = New<CheckPointManager>("CheckPoints", set).gameObject;
		SpeedTrapSettings goals = checkpoints.AddComponent<SpeedTrapSettings>();
		goals.timeChallangeGoal = 90;
		goals.speedTrapGoalAvarageSpeed = 80;
		New<CheckPointItem>("CheckPoint1", checkpoints);
		New<CheckPointItem>("CheckPoint2", checkpoints);
		New<StartPointItem>("StartPoint", set);
		return set;
	}

	/// <summary>
	/// Adds a collider of the given size: solid for cars, a trigger for the tunnel and the parking
	/// places.
	/// </summary>
	static Collider Box(GameObject go, Vector3 size, bool trigger)
	{
		Collider box = go.AddComponent<Collider>();
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}

	/// <summary>
	/// Gives the object a one-triangle mesh, with vertices at the origin, one unit up and one unit
	/// forward, indexed 0, 1, 2, and a renderer with the given material.
	/// </summary>
	static GameObject Mesh(string name, GameObject parent, Vector3 position, Material material)
	{
		GameObject go = New(name, parent);
		go.transform.localPosition = position;
		go.AddComponent<MeshFilter>().sharedMesh = new Mesh { vertices = new[] { Vector3.zero, Vector3.up, Vector3.forward }, triangles = new[] { 0, 1, 2 } };
		go.AddComponent<MeshRenderer>().material = material;
		return go;
	}

	/// <summary>
	/// Builds the race level: a camera, the race controller with its waypoint sets and day and
	/// night assets, the HUD and the pause and end panels, the player car and one AI car, and
	/// scenery that is switched by time of day, direction, difficulty, race type and platform.
	/// </summary>
	public static void Track()
	{
		GameObject camera = New("Main Camera");
		camera.AddComponent<Camera>();
		camera.AddComponent<Skybox>();
		camera.AddComponent<Race_Camera>();
		camera.AddComponent<CameraMotionBlur>();

		RaceController race = New<RaceController>("RaceController");
		// Six waypoint sets, all parented under the race controller.
		race.waypointsEasy = Waypoints("WaypointsEasy", race.gameObject);
		race.waypointsMedium = Waypoints("WaypointsMedium", race.gameObject);
		race.waypointsHard = Waypoints("WaypointsHard", race.gameObject);
		race.waypointsReversedEasy = Waypoints("WaypointsReversedEasy", race.gameObject);
		race.waypointsReversedMedium = Waypoints("WaypointsReversedMedium", race.gameObject);
		race.waypointsReversedHard = Waypoints("WaypointsReversedHard", race.gameObject);
		race.skyboxDay = new Material { name = "SkyDay" };
		race.skyboxNight = new Material { name = "SkyNight" };
		race.lightsDay = New<Light>("LightsDay").gameObject;
		race.lightsDay.AddComponent<SetLightImportance>();
		race.lightsNight = New<Light>("LightsNight").gameObject;
		race.waterMaterialDay = new Material { name = "WaterDay" };
		race.waterMaterialNight = new Material { name = "WaterNight" };
		race.carsPackage = Cars(race.gameObject);
		New<Terrain>("Terrain");
		New("Water");
		// Find gets the Water object made on the line before, because it is active and is the only
		// object with that name at this point.
		New<Water>("WaterSurface", GameObject.Find("Water")).gameObject.AddComponent<MeshRenderer>();

		GameObject manager = New("RaceManager");
		Race_Manager raceManager = manager.AddComponent<Race_Manager>();
		// Two racers: PlayerCar and AICar1 below.
		raceManager.RacePlayers = 2;
		manager.AddComponent<Race_Progress>();
		MyUI ui = manager.AddComponent<MyUI>();
		MyPauseMenu pause = manager.AddComponent<MyPauseMenu>();
		GameObject hud = New("HUD");
		ui.panelHUD = hud.AddComponent<UIPanel>();
		ui.lblLap = Label("Lap", hud, "");
		ui.lblLapTime = Label("LapTime", hud, "");
		ui.lblPosition = Label("Position", hud, "");
		ui.lblSpeed = Label("Speed", hud, "");
		ui.lblCountdown = Label("Countdown", hud, "");
		ui.wrongWay = Label("WrongWay", hud, "Wrong way!").gameObject;
		New<LABEL_FPS>("FPS", hud).gameObject.AddComponent<UILabel>();
		Button<BTN_Touch_Pause>("TouchPause", hud, "II");
		Button<BTN_Touch_Brake>("TouchBrake", hud, "Brake");
		Button<BTN_Touch_Reset>("TouchReset", hud, "Reset");
		Button<BTN_Touch_Camera>("TouchCamera", hud, "Camera");
		GameObject end = New("RaceEnd");
		ui.panelRaceEnd = end.AddComponent<UIPanel>();
		ui.lblEndPlace = Label("EndPlace", end, "");
		ui.lblEndTime = Label("EndTime", end, "");
		ui.lblEndRecord = Label("EndRecord", end, "New record!");
		Button<BTN_PauseMenu>("Finish", end, "Continue").buttonType = MyPauseMenu.PauseMenuButton.Exit;
		// The end panel's Continue button is of type Exit and becomes the panel's default object,
		// found by the name Finish given just above.
		end.AddComponent<UICameraMyInput>().defaultObject = GameObject.Find("Finish");
		GameObject pausePanel = New("PausePanel");
		pause.panel = pausePanel.AddComponent<UIPanel>();
		Label("Paused", pausePanel, "Paused");
		// Makes one pause button per PauseMenuButton value, each named and labelled by its
		// ToString. The Find below depends on one of them being named Resume.
		foreach (MyPauseMenu.PauseMenuButton type in Enum.GetValues(typeof(MyPauseMenu.PauseMenuButton)))
			Button<BTN_PauseMenu>(type.ToString(), pausePanel, type.ToString()).buttonType = type;
		pausePanel.AddComponent<UICameraMyInput>().defaultObject = GameObject.Find("Resume");

		GameObject car = New("PlayerCar");
		car.AddComponent<Rigidbody>();
		// A solid box of 2 by 1 by 4 units.
		Box(car, new Vector3(2, 1, 4), false);
		car.AddComponent<RGKCar_C2_Human>();
		car.AddComponent<RGKCar_C2_MobileRace>();
		car.AddComponent<UpdateInputController>();
		car.AddComponent<TurnOnCarLights>();
		Paints(car, Model("PlayerBody", car), 0);
		car.AddComponent<CarSounds>().collisionSound = "crash";
		car.AddComponent<BlockY>();
		// Its testObject is the car itself.
		car.AddComponent<ResetLayersFix>().testObject = car;
		New<BlobShadowController>("BlobShadow", car);
		GameObject ai = New("AICar1");
		// The AI car starts 4 units to the side of the player car, which stays at the origin.
		ai.transform.position = new Vector3(4, 0, 0);
		ai.AddComponent<RGKCar_C2_AI>();
		ai.AddComponent<Racer_AI>();
		ai.AddComponent<TurnOnCarLights>();
		// AINumber is 1 here and 0 for the player's car.
		Paints(ai, Model("AIBody", ai), 1);
		PlatformStuff platform = New<PlatformStuff>("Platform");
		platform.touchManager = Label("TouchControls", null, "Touch steering").gameObject;
		platform.car = car;

		TurnOffInNight lamps = Label("NightLamps", null, "Street lamps").gameObject.AddComponent<TurnOffInNight>();
		// NightLamps sets turnOffInDay and clears turnOffInNight, while DaySign below keeps the
		// defaults of TurnOffInNight.
		lamps.turnOffInDay = true;
		lamps.turnOffInNight = false;
		Label("DaySign", null, "Picnic area").gameObject.AddComponent<TurnOffInNight>();
		Label("ReverseSign", null, "Detour").gameObject.AddComponent<TurnOffInReverse>();
		SetActiveDifficulty cones = Label("EasyCones", null, "Guide cones").gameObject.AddComponent<SetActiveDifficulty>();
		// Clearing the medium and hard flags leaves the cones only for easy.
		cones.activeMedium = cones.activeHard = false;
		SetActiveRaceType trap = Label("SpeedTrapSigns", null, "Speed trap ahead").gameObject.AddComponent<SetActiveRaceType>();
		// Four race-type flags are cleared, which leaves the signs only for speed-trap races.
		trap.activeCircuit = trap.activeLapKnockout = trap.activeSprint = trap.activeTimeAttack = false;
		Label("DemoBanner", null, "Get the full game").gameObject.AddComponent<PLATFORM_IsActive>().activeFull = false;

		GameObject windmill = New("Windmill");
		windmill.transform.position = new Vector3(50, 0, 50);
		GameObject blade = New("Blade", windmill);
		// The blade at local (3, 5, 0) under a windmill at (50, 0, 50) lands at (53, 5, 50) as
		// long as the windmill is unrotated.
		blade.transform.localPosition = new Vector3(3, 5, 0);
		blade.AddComponent<RotateScript>().speed = 90;
		GameObject tunnel = New("Tunnel");
		tunnel.transform.position = new Vector3(0, 0, 200);
		// A trigger of 10 by 10 by 40 units whose DisableObjects target is Scenery, created
		// inline; the Find on the next line gets that object so the mountain goes under it.
		Box(tunnel, new Vector3(10, 10, 40), true);
		tunnel.AddComponent<DisableObjects>().theObject = New("Scenery");
		Model("Mountain", GameObject.Find("Scenery"));
		New<ActivateInFirstUpdate>("Spark");
		Material leaves = new Material { name = "Leaves" };
		GameObject trees = New("Trees");
		trees.transform.position = new Vector3(0, 0, 100);
		trees.AddComponent<CombineChildren>();
		// The two trees sit at x = 5 and x = -5 under one parent that carries CombineChildren, and
		// they share the one leaves material.
		Mesh("Tree1", trees, new Vector3(5, 0, 0), leaves);
		Mesh("Tree2", trees, new Vector3(-5, 0, 0), leaves);
		GameObject road = New("Road");
		road.AddComponent<RoadObjectScript>().roadMaterialEdit = new Material { name = "RoadMaterial" };
		road.AddComponent<RoadObjectFix>().roadShaderNormal = new Shader { name = "RoadShader" };
		Model("Marker1", road).AddComponent<MarkerScript>();
		// Three side objects, each a body with sideObjectScript, under the road.
		foreach (string side in new[] { "Invisible_Wall_Left", "Left wall", "Fence_Left" })
			Model(side, road).AddComponent<sideObjectScript>();
	}

	public static void Parking()
	{
		New("Main Camera").AddComponent<Camera>();
		ParkingManager parking = New<ParkingManager>("ParkingManager");
		// Builds two parking levels, each with a parking place and a start point; the places sit
		// at z = 10 for i = 1 and z = 20 for i = 2.
		for (int i = 1; i <= 2; i++)
		{
			GameObject level = New("ParkingLevel" + i);
			parking.levels.Add(level.AddComponent<ParkingLevel>());
			GameObject place = Model("ParkingPlace" + i, level);
			place.transform.position = new Vector3(0, 0, 10 * i);
			place.AddComponent<ParkingPlace>();
			// A 3 by 2 by 5 trigger marks each place.
			Box(place, new Vector3(3, 2, 5), true);
			New<ParkingStartPoint>("StartPoint" + i, level);
		}
		GameObject car = New("ParkingCar");
		// The car starts at z = 10, on the first parking place.
		car.transform.position = new Vector3(0, 0, 10);
		car.AddComponent<Rigidbody>();
		Box(car, new Vector3(2, 1, 4), false);
	}
}
