/*
 * Drives the Track scene, mostly entered through the menu by StartLevel, and checks how race
 * setup, HUD, results, pause, controllers and scene helpers follow the chosen level and
 * difficulty. Race and UI look up the race manager and HUD on every use, since a restart or exit
 * replaces them. Time is driven explicitly: Countdown runs 40 frames of 0.125 s, and
 * Engine.Frame(seconds) then moves the race clock by that amount in one frame. Finish sets the
 * human racer's standing and calls RaceFinished directly, so results are checked without driving a
 * lap.
 */
using System.Linq;
using RacingGameKit;
using RacingGameKit.Interfaces;
using RacingGameKit.RGKCar.CarControllers;
using UnityEngine;
using Xunit;
using Difficulty = PlayerSettingsMy.Difficulty;

public class TrackTests : SceneTest
{
	static Race_Manager Race { get { return Find<Race_Manager>(); } }
	static MyUI UI { get { return Find<MyUI>(); } }
	static WayPointItem Waypoint(string name) { return Find(name).GetComponent<WayPointItem>(); }
	/// <summary>
	/// Only the waypoint set chosen for the level remains in the scene, so its name is the only
	/// entry expected.
	/// </summary>
	static string[] ActiveSets() { return Engine.Objects.Where(o => o.name.StartsWith("Waypoints")).Select(o => o.name).ToArray(); }
	static LevelDescription Level(int i) { return Settings.levelsManager.GetLevelDescription(i); }

	static void Finish(int standing = 1)
	{
		// The human racer is the first registered racer.
		Race.RegisteredRacers[0].RacerStanding = standing;
		UI.RaceFinished(Race.RaceType.ToString());
		Engine.Frame();
	}

	/// <summary>The kit's countdown of 5 seconds, in frames of an eighth of a second.</summary>
	static void Countdown()
	{
		Engine.Frames(40, 0.125f);
	}

	/// <summary>The countdown, then the race clock runs for the given time.</summary>
	static void RaceFor(float seconds)
	{
		Countdown();
		Engine.Frame(seconds);
	}

	static void ExitTrack()
	{
		// Pausing through the touch button and exiting, then two frames to reach the menu, lets
		// the next StartLevel begin from level select.
		Click("TouchPause");
		Click("Exit");
		Engine.Frames(2);
	}

	[Fact]
	public void TrackTakesTheLevelsSettings()
	{
		StartLevel(0);
		Assert.Equal(1, Application.loadedLevel);
		// Level 0 sets two laps, four racers, a circuit, the easy set and day lighting.
		Assert.Equal(2, Race.RaceLaps);
		Assert.Equal(4, Race.RacePlayers);
		Assert.Equal(4, Race.RegisteredRacers.Count);
		Assert.Equal(RaceTypeEnum.Circuit, Race.RaceType);
		Assert.Same(Settings.playerSettings.carsPackage.playerCar, Race.HumanRacerPrefab);
		Assert.Equal(new[] { "WaypointsEasy" }, ActiveSets());
		Assert.Equal("WaypointsEasy", Race.Waypoints.transform.parent.name);
		Assert.Same(Race.StartPoint, Race.FinishPoint);
		Assert.Equal("SkyDay", Camera.main.GetComponent<Skybox>().material.name);
		Assert.Equal(new Color(75f / 255f, 75f / 255f, 75f / 255f), RenderSettings.ambientLight);
		Assert.True(Find("LightsDay") && !Find("LightsNight"));
		Assert.Equal("WaterDay", Find("WaterSurface").GetComponent<Renderer>().material.name);
		Assert.Equal(512, Find<Water>().m_TextureSize);
		// The easy set's soft and hard brake speeds for both waypoints are checked.
		Assert.Equal(new[] { 85f, 115f, 50f, 70f }, new[] { Waypoint("Waypoint1").SoftBrakeSpeed, Waypoint("Waypoint1").HardBrakeSpeed, Waypoint("Waypoint2").SoftBrakeSpeed, Waypoint("Waypoint2").HardBrakeSpeed });
		Assert.Equal(5f, Camera.main.GetComponent<Race_Camera>().GameCameraSettings.Distance);
	}

	[Fact]
	public void NightTimeAttackAndReversedSpeedTrapPickTheirSetsAndCheckpoints()
	{
		StartLevel(1, Difficulty.MEDIUM);
		Assert.Equal(new[] { "WaypointsMedium" }, ActiveSets());
		Assert.Equal(RaceTypeEnum.TimeAttack, Race.RaceType);
		Assert.Equal("SkyNight", Camera.main.GetComponent<Skybox>().material.name);
		Assert.Equal(255, Find<Terrain>().lightmapIndex);
		Assert.True(Find("LightsNight") && !Find("LightsDay"));
		Assert.All(Race.CheckPoints.GetComponentsInChildren<CheckPointItem>(), c => Assert.Equal(90f, c.CheckpointTime));
		// MEDIUM scales the easy brake speeds by 1.5: 85 becomes 127.5 and 70 becomes 105.
		Assert.Equal(127.5f, Waypoint("Waypoint1").SoftBrakeSpeed);
		Assert.Equal(105f, Waypoint("Waypoint2").HardBrakeSpeed);

		ExitTrack();
		StartLevel(2, Difficulty.HARD);
		// Level 2 on HARD uses the reversed hard set, a highest-speed trap and speed-trap
		// checkpoints.
		Assert.Equal(new[] { "WaypointsReversedHard" }, ActiveSets());
		Assert.Equal(eSpeedTrapMode.HighestSpeed, Race.SpeedTrapMode);
		Assert.All(Race.CheckPoints.GetComponentsInChildren<CheckPointItem>(), c => Assert.Equal(eCheckpointItemType.SpeedTrap, c.ItemType));
		Assert.Equal(0f, Waypoint("Waypoint1").SoftBrakeSpeed);
		Assert.Equal(140f, Waypoint("Waypoint2").HardBrakeSpeed);
	}

	[Fact]
	public void TrackOnItsOwnUsesTheScenesValues()
	{
		Load("Track");
		// Without the menu the scene's own settings stand: one lap, two players and its own car
		// prefab.
		Assert.Equal(1, Race.RaceLaps);
		Assert.Equal(2, Race.RacePlayers);
		Assert.Equal("PlayerCarPrefab", Race.HumanRacerPrefab.name);
		Assert.Equal(new[] { "WaypointsEasy" }, ActiveSets());
		Assert.True(Find("PlayerCar").GetComponent<RGKCar_C2_Human>().enabled);

		Engine.Load("Track");
		RaceController controller = Find<RaceController>();
		// With the easy set removed before the controller's first frame, the hard set is chosen.
		Object.Destroy(controller.waypointsEasy);
		controller.waypointsEasy = null;
		Engine.Frames(2);
		Assert.Equal(new[] { "WaypointsHard" }, ActiveSets());
	}

	[Fact]
	public void HudShowsLapPositionSpeedBlurAndWrongWay()
	{
		StartLevel(0);
		IRGKUI ui = UI;
		UI.PlayerSpeed = 250;
		ui.ShowWrongWayWindow = true;
		RaceFor(65.37f);
		// Lap 1 of 2 and position 1 of 4 are written with "#", and 65.37 s reads as 01:05:37.
		Assert.Equal("Lap: 1#2", Text("Lap"));
		Assert.Equal("01:05:37", Text("LapTime"));
		Assert.Equal("Pos: 1#4", Text("Position"));
		Assert.Equal("250 kmh", Text("Speed"));
		// Motion blur follows speed: 250 gives 0.15, 120 about 0.06 (hence five decimal places)
		// and 50 none.
		Assert.Equal(0.15f, Camera.main.GetComponent<CameraMotionBlur>().velocityScale);
		Assert.True(Find("WrongWay"));
		UI.PlayerSpeed = 120;
		Engine.Frame();
		Assert.Equal(0.06f, Camera.main.GetComponent<CameraMotionBlur>().velocityScale, 5);
		UI.PlayerSpeed = 50;
		Engine.Frame();
		Assert.Equal(0f, Camera.main.GetComponent<CameraMotionBlur>().velocityScale);
	}

	[Fact]
	public void CountdownColoursThenHides()
	{
		StartLevel(1);
		IRGKUI ui = UI;
		UILabel countdown = Find("Countdown").GetComponent<UILabel>();
		Color[] colours = { Color.red, new Color(244f / 255f, 235f / 255f, 0f), new Color(60f / 255f, 200f / 255f, 60f / 255f) };
		// The countdown starts at 5; after two one-second frames it shows 3 in red, then 2 in
		// yellow and 1 in green.
		Assert.Equal("5", countdown.text);
		Engine.Frames(2, 1f);
		for (int count = 3; count >= 1; count--)
		{
			Assert.Equal(colours[3 - count], countdown.color);
			Assert.Equal(count.ToString(), countdown.text);
			// During the countdown the time-attack clock holds its 90 seconds.
			Assert.Equal("Time left:\n01:30:00", Text("LapTime"));
			Engine.Frame(1f);
		}
		Assert.False(countdown.enabled);
		Assert.False(ui.ShowCountdownWindow);
		Engine.Frame(48f);
		// 48 seconds after the countdown 42 are left, and the lone racer is 1 of 1.
		Assert.Equal("Time left:\n00:42:00", Text("LapTime"));
		Assert.Equal("Pos: 1#1", Text("Position"));
	}

	[Fact]
	public void SpeedTrapAveragesOneSampleASecondAfterTheCountdown()
	{
		StartLevel(2);
		// The countdown runs at speed 0, which must not be sampled.
		Countdown(); // standing still
		foreach (float speed in new[] { 100f, 120f, 140f })
		{
			UI.PlayerSpeed = speed;
			Engine.Frame(0.5f);
			Engine.Frame(0.5f);
		}
		// One sample per second gives 100, 120 and 140, an average of 120 against the goal of 80.
		Assert.Equal("Goal: 80 kmh\nAvg: 120 kmh", Text("LapTime"));
	}

	[Fact]
	public void CircuitResultGivesMedalRecordAndUnlocksTheNextLevel()
	{
		Scenes.isFinal = true;
		StartLevel(0);
		RaceFor(70f);
		// Second place in 70 s gives medal 2, a record, hides the HUD, unlocks level 1 on every
		// difficulty and saves the medal.
		Finish(2);
		Assert.Equal("2nd Place", Text("EndPlace"));
		Assert.Equal("Race Time: 01:10:00", Text("EndTime"));
		Assert.True(Find("EndRecord").GetComponent<UILabel>().enabled);
		Assert.False(Find("HUD"));
		Assert.Equal(2, Level(0).medal[0]);
		Assert.All(Level(1).isUnlocked, Assert.True);
		Assert.Equal(2, PlayerPrefs.GetInt("level_0_medalEasy"));
		Finish(1);
		// While the result panel shows, a second finish changes nothing, so first place does not
		// raise the medal.
		Assert.Equal(2, Level(0).medal[0]);

		// Finish returns to level select, where the new medal sprite and best time show.
		Click("Finish");
		Engine.Frames(2);
		Assert.Equal(MenuManager.MenuState.LEVEL_SELECT, State);
		Assert.Equal("p2_fin", Find("Medal").GetComponent<UISprite>().spriteName);
		Assert.Equal("Best Time: 01:10:00", Text("BestTime"));
	}

	[Fact]
	public void CircuitKeepsTheBetterMedalAndTimeAndFourthUnlocksNothing()
	{
		Scenes.isFinal = true;
		StartLevel(0);
		Level(0).medal[0] = 2;
		Level(0).bestTime[0] = 60f;
		RaceFor(80f);
		// Third place in 80 s keeps the better medal 2 and time 60, so no record is shown.
		Finish(3);
		Assert.Equal(2, Level(0).medal[0]);
		Assert.Equal(60f, Level(0).bestTime[0]);
		Assert.False(Find("EndRecord").GetComponent<UILabel>().enabled);

		// Hiding the result panel lets another finish count; fourth place gives no medal and
		// leaves level 1 locked.
		UI.panelRaceEnd.gameObject.SetActive(false);
		Level(1).isUnlocked[0] = false;
		Finish(4);
		Assert.Equal("4th Place", Text("EndPlace"));
		Assert.Equal(2, Level(0).medal[0]);
		Assert.False(Level(1).isUnlocked[0]);
	}

	[Fact]
	public void TimeAttackCompletesWithTimeLeftOrTimesOut()
	{
		StartLevel(1);
		RaceFor(77.5f);
		Finish();
		Assert.Equal("Congratulations!", Text("EndPlace"));
		// Finishing at 77.5 s of 90 leaves 12.5 s, shown as 00:12:50 and stored as the best time.
		Assert.Equal("Time Left: 00:12:50", Text("EndTime"));
		Assert.Equal(1, Level(1).medal[0]);
		Assert.Equal(12.5f, Level(1).bestTime[0]);

		UI.panelRaceEnd.gameObject.SetActive(false);
		// 20 more seconds pass the limit, which shows the time-out result and keeps the best time.
		Engine.Frame(20f);
		Assert.Equal("Time is up!", Text("EndPlace"));
		Assert.Equal("", Text("EndTime"));
		Assert.Equal(12.5f, Level(1).bestTime[0]);
	}

	[Fact]
	public void SpeedTrapPassesOnTheGoalAverageAndKeepsTheBest()
	{
		StartLevel(2);
		Countdown();
		UI.PlayerSpeed = 50f;
		Engine.Frame(1f);
		Finish();
		// A single sample of 50 is below the goal of 80: no medal, though 50 is still stored as
		// best.
		Assert.Equal("You were not\nfast enough", Text("EndPlace"));
		Assert.Equal(0, Level(2).medal[0]);
		Assert.Equal(50f, Level(2).bestTime[0]);

		UI.panelRaceEnd.gameObject.SetActive(false);
		UI.PlayerSpeed = 190f;
		Engine.Frame(1f);
		// A second sample of 190 raises the average to (50 + 190) / 2 = 120, which passes and
		// replaces the best.
		Finish();
		Assert.Equal("Congratulations!", Text("EndPlace"));
		Assert.Equal("Goal: 80 kmh Avg: 120 kmh", Text("EndTime"));
		Assert.Equal(1, Level(2).medal[0]);
		Assert.Equal(120f, Level(2).bestTime[0]);
	}

	[Fact]
	public void PauseStopsTheRaceAndItsButtonsResumeRestartAndExit()
	{
		StartLevel(0);
		// A time scale of 0.5 before pausing checks that Resume restores the earlier value, not 1.
		Time.timeScale = 0.5f;
		Engine.PressButton("Pause");
		Engine.Frames(2);
		Assert.True(Find("PausePanel"));
		Assert.Equal(0f, Time.timeScale);
		Assert.False(Find<Race_Progress>().enabled);
		Assert.Equal("Resume", UICamera.selectedObject.name);
		Click("Resume");
		Assert.Equal(0.5f, Time.timeScale);
		Assert.True(Find<Race_Progress>().enabled);

		Click("TouchPause");
		Assert.Equal(0f, Time.timeScale);
		Click("Resume");
		// The application losing focus during the race stops time and audio.
		Engine.Broadcast("OnApplicationPause", true);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(AudioListener.pause);

		MyUI before = UI;
		// Restart reloads scene 1 with a new HUD, normal time and audio running again.
		Click("Restart");
		Engine.Frame();
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotSame(before, UI);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(AudioListener.pause);

		Finish();
		// After the race ends the pause key opens nothing, while focus changes still pause and
		// resume audio.
		Engine.PressButton("Pause");
		Engine.Frame();
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Find("PausePanel"));
		Engine.Broadcast("OnApplicationPause", true);
		Assert.True(AudioListener.pause);
		Engine.Broadcast("OnApplicationPause", false);
		Assert.False(AudioListener.pause);
	}

	[Fact]
	public void ExitClickedRightAfterThePauseKeyGoesBackToLevelSelect()
	{
		StartLevel(0);
		Engine.PressButton("Pause");
		Engine.Frame();
		// Exit clicked in the frame after the pause key still returns to level select at normal
		// time.
		Click("Exit");
		Engine.Frames(2);
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(MenuManager.MenuState.LEVEL_SELECT, State);
	}

	[Fact]
	public void TouchButtonsBrakeRecoverAndChangeCamera()
	{
		StartLevel(0);
		GameObject car = Find("PlayerCar");
		// Holding the brake button forces the brake and releasing it clears it.
		Find("TouchBrake").SendMessage("OnPress", true);
		Assert.True(car.GetComponent<RGKCar_C2_MobileRace>().forceBrake);
		Find("TouchBrake").SendMessage("OnPress", false);
		Assert.False(car.GetComponent<RGKCar_C2_MobileRace>().forceBrake);
		Click("TouchReset");
		// Recover puts the car at Vector3.up, and the camera button moves to view 1.
		Assert.Equal(Vector3.up, car.transform.position);
		Click("TouchCamera");
		Assert.Equal(1, Camera.main.GetComponent<Race_Camera>().CurrentCameraView);

		Object.Destroy(car);
		// A car made after the first one is gone still receives the brake, so the button finds the
		// car on each press.
		RGKCar_C2_MobileRace late = new GameObject("LateCar").AddComponent<RGKCar_C2_MobileRace>();
		Find("TouchBrake").SendMessage("OnPress", true);
		Assert.True(late.forceBrake);
	}

	[Fact]
	public void ControllersFollowTheSettingAndPlatform()
	{
		Load("MainMenu");
		Settings.playerSettings.currentController = PlayerSettingsMy.ControllerType.TOUCH;
		// In the demo the keyboard controller is used despite the touch setting, the touch
		// controls are absent and the banner shows.
		Settings.isDemo = true;
		StartLevel(0);
		GameObject car = Find("PlayerCar");
		Assert.True(car.GetComponent<RGKCar_C2_Human>().enabled);
		Assert.False(car.GetComponent<RGKCar_C2_MobileRace>().enabled);
		Assert.False(Find("TouchControls"));
		Assert.True(Find("DemoBanner"));
		Assert.Equal(LightRenderMode.Auto, Find<Light>().renderMode);

		GameObject other = new GameObject("TouchCar");
		other.AddComponent<RGKCar_C2_Human>();
		other.AddComponent<RGKCar_C2_MobileRace>();
		// A car built later with UpdateInputController switches to the touch controller after one
		// frame.
		other.AddComponent<UpdateInputController>();
		Engine.Frame();
		Assert.False(other.GetComponent<RGKCar_C2_Human>().enabled);
		Assert.True(other.GetComponent<RGKCar_C2_MobileRace>().enabled);
	}

	[Fact]
	public void PerLevelObjectsFollowNightReverseDifficultyAndRaceType()
	{
		StartLevel(0);
		// Level 0 on EASY: day objects, reverse sign and easy cones, no night lamps or speed-trap
		// signs, headlights off.
		Assert.True(!Find("NightLamps") && Find("DaySign") && Find("ReverseSign") && Find("EasyCones") && !Find("SpeedTrapSigns") && !Find("DemoBanner"));
		Assert.False(Find("PlayerCar").GetComponent<RGKCar_C2_Human>().isHeadlightsOn);
		Assert.Equal(5f, Waypoint("Waypoint2").LeftWide);

		ExitTrack();
		Settings.playerSettings.carTextureID = 1;
		StartLevel(1, Difficulty.MEDIUM);
		Assert.True(Find("NightLamps") && !Find("DaySign") && !Find("EasyCones"));
		Assert.True(Find("PlayerCar").GetComponent<RGKCar_C2_MobileRace>().isHeadlightsOn);
		Assert.True(Find("AICar1").GetComponent<RGKCar_C2_AI>().isHeadlightsOn);
		// The player's body takes paint 1 from the setting, while the AI body keeps paint 0.
		Assert.Equal("paint1", Find("PlayerBody").GetComponent<Renderer>().material.mainTexture.name);
		Assert.Equal("paint0", Find("AIBody").GetComponent<Renderer>().material.mainTexture.name);

		ExitTrack();
		StartLevel(2);
		// Level 2 drops the reverse sign and shows the speed-trap signs.
		Assert.True(!Find("ReverseSign") && Find("SpeedTrapSigns"));
	}

	[Fact]
	public void CarHelpersSoundBlockShadowAndLayers()
	{
		StartLevel(0);
		GameObject car = Find("PlayerCar");
		Collider rock = new GameObject("Rock").AddComponent<Collider>();
		Collider road = new GameObject("road").AddComponent<Collider>();
		// A hit on an object named road, or a slow hit, plays nothing; only a 20 m/s hit on the
		// rock plays the crash sound.
		car.SendMessage("OnCollisionEnter", new Collision { collider = road, relativeVelocity = new Vector3(0, 0, 20) });
		car.SendMessage("OnCollisionEnter", new Collision { collider = rock, relativeVelocity = new Vector3(0, 0, 5) });
		Assert.DoesNotContain("MasterAudio", output.ToString());
		car.SendMessage("OnCollisionEnter", new Collision { collider = rock, relativeVelocity = new Vector3(0, 0, 20) });
		Assert.Contains("MasterAudio: crash", output.ToString());

		car.layer = 12;
		// On layer 12, after 95 frames, the car is held in Y and the shadow is put on layer 10;
		// lifting the car to y 1 frees it.
		Engine.Frames(95);
		Assert.Equal(RigidbodyConstraints.FreezePositionY, car.GetComponent<Rigidbody>().constraints);
		Assert.Equal(10, Find("BlobShadow").layer);
		car.transform.position = new Vector3(0, 1, 0);
		Engine.Frame();
		Assert.Equal(RigidbodyConstraints.None, car.GetComponent<Rigidbody>().constraints);

		Transform shadow = Find("BlobShadow").transform;
		// The shadow sits this height above the car, facing straight down.
		Assert.Equal(new Vector3(0, 1 + 8.246965f, 0), shadow.position);
		Assert.Equal(-Vector3.up, shadow.rotation * Vector3.forward);
	}

	[Fact]
	public void SceneHelpersRotateHideCombineAndFixTheRoad()
	{
		StartLevel(0);
		Transform blade = Find("Blade").transform;
		Vector3 before = blade.position - blade.parent.position;
		Engine.Frames(30);
		// After 30 frames the blade's offset (x, y, z) becomes (-z, 5, x), a quarter turn about Y
		// at height 5.
		Assert.Equal(new Vector3(-before.z, 5, before.x), blade.position - blade.parent.position);

		Find("PlayerCar").transform.position = new Vector3(0, 0, 200);
		Engine.Frame();
		// The mountain hides while the car is at z 200 and shows again at the origin.
		Assert.False(Find("Mountain").GetComponent<Renderer>().enabled);
		Find("PlayerCar").transform.position = Vector3.zero;
		Engine.Frame();
		Assert.True(Find("Mountain").GetComponent<Renderer>().enabled);

		Mesh trees = Find("Trees").GetComponent<MeshFilter>().mesh;
		// The trees are combined into one mesh of two triangles, and the single tree's renderer is
		// off.
		Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, trees.triangles);
		Assert.Equal(new Vector3(-5, 1, 0), trees.vertices[4]);
		Assert.False(Find("Tree1").GetComponent<Renderer>().enabled);
		Assert.Equal("Leaves", Find("Trees").GetComponent<Renderer>().material.name);

		// Markers and invisible walls are hidden, walls cast no shadows and fences stay visible.
		Assert.False(Find("Marker1").GetComponent<Renderer>().enabled);
		Assert.False(Find("Invisible_Wall_Left").GetComponent<Renderer>().enabled);
		Assert.False(Find("Left wall").GetComponent<Renderer>().castShadows);
		Assert.True(Find("Fence_Left").GetComponent<Renderer>().enabled);
		Assert.Equal("RoadShader", Find<RoadObjectScript>().roadMaterialEdit.shader.name);
		Assert.True(Find("Spark"));
	}

	[Fact]
	public void FpsLabelColoursItsReadingAndKeepsItWhilePaused()
	{
		StartLevel(0);
		UILabel fps = Find("FPS").GetComponent<UILabel>();
		Engine.Frame(1f / 40f);
		// A frame of 1/40 s reads 40 FPS in green, 1/20 s gives yellow and 0.1 s gives 10 FPS in
		// red.
		Assert.Equal("40 FPS", fps.text);
		Assert.Equal(Color.green, fps.color);
		Engine.Frame(1f / 20f);
		Assert.Equal(Color.yellow, fps.color);
		Engine.Frame(0.1f);
		Assert.Equal("10 FPS", fps.text);
		Assert.Equal(Color.red, fps.color);
		// With time stopped the label keeps its last reading.
		Time.timeScale = 0f;
		Engine.Frame(1f / 40f);
		Assert.Equal("10 FPS", fps.text);
	}
}
