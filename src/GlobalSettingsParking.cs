using UnityEngine;

public class GlobalSettingsParking : MonoBehaviour
{
	
	//----------------------------
	// Singleton implementation
	//----------------------------
	private GlobalSettingsParking() {}
	
	private static GlobalSettingsParking instance = null;
	public static GlobalSettingsParking Instance {
		get { return instance; }
	}
	
	
	//----------------------------
	// GlobalSettings functions
	//----------------------------
	void Awake()
	{
		// The first instance survives scene loads. Any later copy destroys its own GameObject and
		// sets nothing.
		if(instance == null)
		{
			// Set Instance
			instance = this;
			
			// Persist in all levels
			DontDestroyOnLoad(gameObject);
			
			// Add common system components
			soundSettings = GetComponent<SoundSettings>();
			// All five components must sit on this same GameObject, or these fields end up null.
			renderSettings = GetComponent<RenderSettingsMy>();
			playerSettings = GetComponent<PlayerSettingsMy>();
			levelsManager = GetComponent<LevelsManagerParking>();
			saveManager = GetComponent<SaveManager>();
			
			// List 1 is chosen before levelsManager.Load so that InitLevels uses it.
			if(gameId == GameID.PARKING_GAME){ gameName = "Parking Game"; levelsManager.currentLevelDescription = 1; }
			levelsManager.Load();
			
			// Call Load() here or you miss the Resolution change
			saveManager.Load();
		}
		else
		{
			// If there is already an instance then autodestroy this script
			Destroy(gameObject);
		}
	}
	
	//-----------------
	// REQUIRED CONFIG
	//-----------------
	public enum GameID{ PARKING_GAME };
	public GameID gameId = GameID.PARKING_GAME;
	
	public bool isDemo = false;
	public bool isFinal = false;
	
	// Components that are initialized on awake
	[HideInInspector] public SoundSettings soundSettings;
	[HideInInspector] public RenderSettingsMy renderSettings;
	[HideInInspector] public PlayerSettingsMy playerSettings;
	[HideInInspector] public LevelsManagerParking levelsManager;
	[HideInInspector] public SaveManager saveManager;
	
	public string gameName = string.Empty;
	public int versionNumber = 110;

	// Use this for initialization
	void Start ()
	{
		// If it's a new version, reset levels
		int savedVersionNumber = PlayerPrefs.GetInt("versionNumber", 110);
		// One-time progress reset for saves older than 130. A missing key reads as 110, so a fresh
		// install also resets when this build is 130 or later.
		if(versionNumber >= 130 && savedVersionNumber < 130)
		{
			levelsManager.Reset();
		}

		// The version is stored after the check so the reset does not repeat.
		PlayerPrefs.SetInt("versionNumber", versionNumber);

	}
	void Update ()
	{
		if(Input.GetKeyDown(KeyCode.F7))
		{
			GlobalSettingsParking.ToggleGlobalPause();
		}
		
	}
	
	
	public static void ToggleGlobalPause()
	{ 
		GlobalSettings.ToggleGlobalPause();
	}
}
