/*
 * Configures the scene's Race_Manager from the current level once, at Start. With GlobalSettings
 * it takes the level, difficulty, car prefabs and race type from there; without it, it builds a
 * level from its own inspector fields. It then enables a single waypoint set chosen by direction
 * and difficulty, applies day or night skybox, lighting, terrain and water, wires the race
 * manager's waypoint, spawn, checkpoint and start objects from that set, and retags checkpoints
 * for speed trap and time attack. Finally it scales the AI brake speeds for easy and medium and
 * sets up the race camera.
 */
using UnityEngine;

using RacingGameKit;

using RacingGameKit.AI;
using RacingGameKit.Interfaces;

/**
 * Sets up the track based on player settings
 */
public class RaceController : MonoBehaviour
{
	private Race_Manager _RaceManager;
	
	public PlayerSettingsMy.Difficulty difficulty;

	public GameObject waypointsHard;
	public GameObject waypointsMedium;
	public GameObject waypointsEasy;
	public GameObject waypointsReversedHard;
	public GameObject waypointsReversedMedium;
	public GameObject waypointsReversedEasy;

	public Material skyboxDay;
	public Material skyboxNight;

	public GameObject lightsDay;
	public GameObject lightsNight;
	
	public Material waterMaterialDay;
	public Material waterMaterialNight;

	public bool isReversed = false;
	public bool isNightLevel = false;

	public float easyFactor = 0.5f;
	public float mediumFactor = 0.75f;

	public CarsPackage carsPackage;

	public float cameraDistancePhone = 5.0f;
	public float cameraDistanceTablet = 6.0f;

	/// <summary>
	/// Without GlobalSettings, a LevelDescription is filled from the inspector fields, so the rest
	/// of Start runs the same way on both paths.
	/// </summary>
	private void Start() {
		_RaceManager = FindObjectOfType(typeof(Race_Manager)) as Race_Manager;
		
		LevelDescription currentLevel = null;
		
		if (GlobalSettings.Instance) {
			currentLevel = GlobalSettings.Instance.levelsManager.GetCurrentLevel();
			difficulty = GlobalSettings.Instance.playerSettings.currentDifficulty;
		}
		else {
			currentLevel = new LevelDescription();
			currentLevel.nrOfLaps = _RaceManager.RaceLaps;
			// Opponents exclude the human, so one is subtracted here and added back below.
			// Example: 6 players gives 5 opponents, which returns to 6.
			currentLevel.nrOfOpponents = _RaceManager.RacePlayers - 1;
			currentLevel.isReversed = isReversed;
			currentLevel.isNightLevel = isNightLevel;
		}
		
		_RaceManager.RaceLaps = currentLevel.nrOfLaps;
		_RaceManager.RacePlayers = currentLevel.nrOfOpponents + 1;
		
		if (GlobalSettings.Instance) {
			//human player: set level settings from the car selected
			_RaceManager.HumanRacerPrefab = GlobalSettings.Instance.playerSettings.carsPackage.playerCar;
			_RaceManager.AIRacerPrefab = GlobalSettings.Instance.playerSettings.carsPackage.aiCars;

			// Starts the countdown at 5, the highest count MyUI writes into its countdown label.
			_RaceManager.CurrentCount = 5;	
			_RaceManager.AiContinuesAfterFinish = false;
			
			// This switch runs only with GlobalSettings; otherwise Race_Manager keeps the race
			// type it already has.
			switch (currentLevel.raceType)
			{
				case LevelDescription.RaceType.CIRCUIT:
					_RaceManager.RaceType = RaceTypeEnum.Circuit;
					break;
				case LevelDescription.RaceType.LAP_KNOCKOUT:
					_RaceManager.RaceType = RaceTypeEnum.LapKnockout;
					break;
				case LevelDescription.RaceType.SPEED_TRAP:
					_RaceManager.RaceType = RaceTypeEnum.Speedtrap;
					_RaceManager.SpeedTrapMode = eSpeedTrapMode.HighestSpeed;
					break;
				case LevelDescription.RaceType.SPRINT:
					_RaceManager.RaceType = RaceTypeEnum.Sprint;
					break;
				case LevelDescription.RaceType.TIME_ATTACK:
					_RaceManager.RaceType = RaceTypeEnum.TimeAttack;
					break;
			}
		} else {
			//level editor:
			_RaceManager.HumanRacerPrefab = carsPackage.playerCar;
			_RaceManager.AIRacerPrefab = carsPackage.aiCars;
		}
	
		//disable waypoints&check points
		if (waypointsEasy) waypointsEasy.SetActive(false);
		if (waypointsMedium) waypointsMedium.SetActive(false);
		if (waypointsHard) waypointsHard.SetActive(false);
		if (waypointsReversedEasy) waypointsReversedEasy.SetActive(false);
		if (waypointsReversedMedium) waypointsReversedMedium.SetActive(false);
		if (waypointsReversedHard) waypointsReversedHard.SetActive(false);
		
		GameObject waypoints = null;  
		
		//setting timeofday skybox
		Skybox sb = UnityEngine.Camera.main.GetComponent<Skybox>();
		// All six sets were switched off above, so only the one chosen here ends up active. Any
		// difficulty other than EASY or MEDIUM uses the hard set. Example: reversed MEDIUM with no
		// medium set assigned falls back to waypointsReversedHard.
		if (currentLevel.isReversed) {
			if (difficulty == PlayerSettingsMy.Difficulty.EASY) {
				waypoints = waypointsReversedEasy;
			} else if (difficulty == PlayerSettingsMy.Difficulty.MEDIUM) {
				waypoints = waypointsReversedMedium;
			} else {
				waypoints = waypointsReversedHard;
			}

			// Fall back to default
			if (waypoints == null) {
				waypoints = waypointsReversedHard;
			}
		} else {
			if (difficulty == PlayerSettingsMy.Difficulty.EASY) {
				waypoints = waypointsEasy;
			} else if (difficulty == PlayerSettingsMy.Difficulty.MEDIUM) {
				waypoints = waypointsMedium;
			} else {
				waypoints = waypointsHard;
			}
			
			// Fall back to default
			if (waypoints == null) {
				waypoints = waypointsHard;
			}
		}

		if (currentLevel.isNightLevel) {
			sb.material  = skyboxNight;
			
			RenderSettings.ambientLight = new Color(51.0f/255.0f, 51.0f/255.0f, 51.0f/255.0f);
			
			// Night levels look up the terrain by the object name Terrain.
			GameObject terrain = GameObject.Find ("Terrain");

			Terrain nightTerrain = terrain.GetComponent<Terrain>();
			nightTerrain.lightmapIndex = 255;
		} else {
			sb.material  = skyboxDay;
			RenderSettings.ambientLight = new Color(75.0f/255.0f, 75.0f/255.0f, 75.0f/255.0f);
		}
		
		GameObject water = GameObject.Find ("Water");
		if (water) {

			Water[] components = water.GetComponentsInChildren<Water> ();

			foreach (Water nightWater in components) {

				if (currentLevel.isNightLevel) {
					nightWater.gameObject.renderer.material = waterMaterialNight;
				} else {
					nightWater.gameObject.renderer.material = waterMaterialDay;
				}

				// Every Water component under the object named Water gets the day or night
				// material and a texture size of 512.
				nightWater.m_TextureSize = 512;
			}
		}
		
		// The set is activated before its children are searched, because GetComponentInChildren
		// skips inactive objects by default.
		waypoints.SetActive(true);
		
		_RaceManager.Waypoints = waypoints.GetComponentInChildren<WayPointManager>().gameObject;
		_RaceManager.SpawnPoints = waypoints.GetComponentInChildren<SpawnPointManager>().gameObject;
		_RaceManager.CheckPoints = waypoints.GetComponentInChildren<CheckPointManager>().gameObject;
		_RaceManager.StartPoint = waypoints.GetComponentInChildren<StartPointItem>().gameObject;
		// The finish uses the same object as the start.
		_RaceManager.FinishPoint = _RaceManager.StartPoint;
			
		// Only speed trap and time attack retag checkpoints. Time attack also gives every
		// checkpoint the goal time from the SpeedTrapSettings on the checkpoint manager.
		if (_RaceManager.RaceType == RaceTypeEnum.Speedtrap ||
			_RaceManager.RaceType == RaceTypeEnum.TimeAttack) {
			
			CheckPointManager cpm = waypoints.GetComponentInChildren<CheckPointManager>();
			CheckPointItem[] checkpoints = _RaceManager.CheckPoints.GetComponentsInChildren<CheckPointItem>();
			
			foreach (CheckPointItem item in checkpoints) {
				if (_RaceManager.RaceType == RaceTypeEnum.Speedtrap) {
					item.ItemType = eCheckpointItemType.SpeedTrap;
				}
				else if (_RaceManager.RaceType == RaceTypeEnum.TimeAttack) {
					item.ItemType = eCheckpointItemType.Checkpoint;
					 item.CheckpointTime = cpm.GetComponent<SpeedTrapSettings>().timeChallangeGoal;
				}
			}
		}
		
		//setting proper light 
		lightsDay.SetActive(!currentLevel.isNightLevel);
		lightsNight.SetActive(currentLevel.isNightLevel);
		
		//now lets modify easy, medium & hard settings :-)
		WayPointManager wm = waypoints.GetComponentInChildren<WayPointManager>();
		WayPointItem[] wpitms = wm.GetComponentsInChildren<WayPointItem>();
		
		foreach(WayPointItem wpi in wpitms) {
			// Waypoints with a positive SoftBrakeSpeed are scaled, and those without one get
			// values derived from 170. Example with easyFactor 0.5: soft 120 and hard 150 become
			// 60 and 75, and an unset waypoint gets soft 85 and hard 115. HARD leaves every
			// waypoint unchanged.
			float AVERAGEspeed = 170.0f;

			if (wpi.SoftBrakeSpeed > 0.0f) {
				if (difficulty == PlayerSettingsMy.Difficulty.EASY) {
					wpi.SoftBrakeSpeed *= easyFactor;
					wpi.HardBrakeSpeed *= easyFactor;
				}
				else if (difficulty == PlayerSettingsMy.Difficulty.MEDIUM) {
					wpi.SoftBrakeSpeed *= mediumFactor;
					wpi.HardBrakeSpeed *= mediumFactor;
				}
			} else {
				if (difficulty == PlayerSettingsMy.Difficulty.EASY) {
					wpi.SoftBrakeSpeed = AVERAGEspeed * easyFactor;
					wpi.HardBrakeSpeed = wpi.SoftBrakeSpeed + 30;
				}
				else if (difficulty == PlayerSettingsMy.Difficulty.MEDIUM) {
					wpi.SoftBrakeSpeed = AVERAGEspeed * mediumFactor;
					wpi.HardBrakeSpeed = wpi.SoftBrakeSpeed + 30;
				}
			}
		}

		Race_Camera rc = UnityEngine.Camera.main.gameObject.GetComponent<Race_Camera>();

		if (GlobalSettings.Instance) {
			// Target switching is locked when GlobalSettings.isFinal is set; the level editor path
			// always allows it.
			rc.DisableTargetChange = GlobalSettings.Instance.isFinal;
		} else {
			//we use level editor
			rc.DisableTargetChange = false;
		}

		rc.GameCameraSettings.Distance = cameraDistancePhone;
	}

	private void Update() {

	}
}
