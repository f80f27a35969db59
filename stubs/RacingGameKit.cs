// Stand-in for the Racing Game Kit plug-in (race manager, racers, cameras, waypoints and car
// controllers). Plain: it holds the values the game's scripts set and read, registers the racers
// on Start, runs the race clock (the countdown on the race UI, the race time, a time attack's
// time left, ending it at 0) and steps the camera view; it drives no cars, and laps, standings
// and speeds stay as set. Written from the game's calls.
using System.Collections.Generic;
using RacingGameKit.Interfaces;
using UnityEngine;

namespace RacingGameKit
{
	public enum RaceTypeEnum { Circuit, Sprint, TimeAttack, LapKnockout, Speedtrap }
	public enum eSpeedTrapMode { HighestSpeed, AverageSpeed }
	public enum eCheckpointItemType { Checkpoint, SpeedTrap }

	public class Racer_Detail
	{
		public bool IsPlayer;
		public int RacerStanding;
	}

	public class Race_Manager : MonoBehaviour
	{
		public int RaceLaps = 1;
		public int RacePlayers = 1;
		public int RaceActiveLap = 1;
		public int CurrentCount;
		public bool AiContinuesAfterFinish = true;
		public RaceTypeEnum RaceType;
		public eSpeedTrapMode SpeedTrapMode;
		public float TimeTotal;
		public float TimeNextCheckPoint;
		public GameObject HumanRacerPrefab;
		public GameObject[] AIRacerPrefab;
		public GameObject Waypoints, SpawnPoints, CheckPoints, StartPoint, FinishPoint;
		public List<Racer_Detail> RegisteredRacers = new List<Racer_Detail>();

		IRGKUI raceUI;
		float second;
		bool running;

		/// <summary>Registers RacePlayers racers, the human first, in starting order, and shows the
		/// countdown on the race UI.</summary>
		void Start()
		{
			for (int i = 0; i < RacePlayers; i++)
				RegisteredRacers.Add(new Racer_Detail { IsPlayer = i == 0, RacerStanding = i + 1 });
			raceUI = GetComponent(typeof(IRGKUI)) as IRGKUI;
			if (raceUI != null)
			{
				raceUI.CurrentCount = CurrentCount;
				raceUI.ShowCountdownWindow = true;
			}
		}

		/// <summary>The countdown, one less each second of game time; then the race time grows and a
		/// time attack's time left, from the first checkpoint's time, falls until the race ends at 0.</summary>
		void Update()
		{
			if (CurrentCount > 0)
			{
				second += Time.deltaTime;
				if (second >= 1f)
				{
					second -= 1f;
					CurrentCount--;
					if (raceUI != null) raceUI.CurrentCount = CurrentCount;
				}
				return;
			}
			if (!running)
			{
				running = true;
				if (RaceType == RaceTypeEnum.TimeAttack)
					TimeNextCheckPoint = CheckPoints.GetComponentInChildren<CheckPointItem>().CheckpointTime;
			}
			TimeTotal += Time.deltaTime;
			if (RaceType == RaceTypeEnum.TimeAttack && TimeNextCheckPoint > 0f)
			{
				TimeNextCheckPoint -= Time.deltaTime;
				if (TimeNextCheckPoint <= 0f)
				{
					TimeNextCheckPoint = 0f;
					if (raceUI != null) raceUI.RaceFinished(RaceType.ToString());
				}
			}
		}
	}

	public class Race_Progress : MonoBehaviour { }

	public class CameraSettings
	{
		public float Distance = 5f;
	}

	public class Race_Camera : MonoBehaviour
	{
		public bool DisableTargetChange;
		public CameraSettings GameCameraSettings = new CameraSettings();
		public int CurrentCameraView;
		public int CameraViewCount = 3;

		public void ChangeCamera()
		{
			CurrentCameraView = (CurrentCameraView + 1) % CameraViewCount;
		}
	}

	public class WayPointManager : MonoBehaviour { }
	public class SpawnPointManager : MonoBehaviour { }
	public class CheckPointManager : MonoBehaviour { }
	public class StartPointItem : MonoBehaviour { }

	public class WayPointItem : MonoBehaviour
	{
		public float SoftBrakeSpeed, HardBrakeSpeed, LeftWide, RightWide;
		public bool SeperatedWiders;
	}

	public class CheckPointItem : MonoBehaviour
	{
		public eCheckpointItemType ItemType;
		public float CheckpointTime;
	}
}

namespace RacingGameKit.Interfaces
{
	/// <summary>What the race manager tells the race UI.</summary>
	public interface IRGKUI
	{
		float CurrentCount { get; set; }
		bool ShowCountdownWindow { get; set; }
		bool ShowWrongWayWindow { get; set; }
		void RaceFinished(string RaceType);
	}
}

namespace RacingGameKit.AI
{
	/// <summary>The kit's AI driver; an opponent car carries it.</summary>
	public class Racer_AI : MonoBehaviour { }
}

namespace RacingGameKit.RGKCar.CarControllers
{
	public class RGKCar_C2_Human : MonoBehaviour
	{
		public bool isHeadlightsOn;
	}

	public class RGKCar_C2_AI : MonoBehaviour
	{
		public bool isHeadlightsOn;
	}

	public class RGKCar_C2_MobileRace : MonoBehaviour
	{
		public bool isHeadlightsOn;
		public bool forceBrake;

		/// <summary>Puts the car back on its wheels, a little above where it lies.</summary>
		public void RecoverCar()
		{
			transform.position = transform.position + Vector3.up;
			transform.rotation = Quaternion.identity;
		}
	}
}
