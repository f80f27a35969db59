/*
 * Keeps one persistent settings object alive across scene loads and gives static access to its
 * sibling sound, render, player, level and save components. Awake claims the instance, sets the
 * game name and level description from gameId, then loads saved data. Start resets levels once
 * when crossing version 130, and F7 toggles a global pause.
 */
using UnityEngine;

public class GlobalSettings : MonoBehaviour
{
	public enum GameID
	{
		COUNTRY_RIDE,
		COUNTRY_RIDE_2
	};

	[HideInInspector]
	public SoundSettings soundSettings;

	[HideInInspector]
	public RenderSettingsMy renderSettings;

	[HideInInspector]
	public PlayerSettingsMy playerSettings;

	[HideInInspector]
	public LevelsManager levelsManager;

	[HideInInspector]
	public SaveManager saveManager;

	[HideInInspector]
	public string gameName = "";
	public GameID gameId = GameID.COUNTRY_RIDE;
	public int versionNumber = 110;
	public bool isDemo = false;
	public bool isFinal = false;

	private GlobalSettings()
	{

	}

	static GlobalSettings instance = null;

	public static GlobalSettings Instance
	{
		get{
			return instance;
		}
	}

	void Awake()
	{
		// The first copy wins and later copies are destroyed, so Instance keeps pointing at one
		// object.
		if(instance == null)
		{
			instance = this;
			DontDestroyOnLoad(this.gameObject);

            soundSettings = GetComponent<SoundSettings>();
            renderSettings = GetComponent<RenderSettingsMy>();
            playerSettings = GetComponent<PlayerSettingsMy>();
            levelsManager = GetComponent<LevelsManager>();
            saveManager = GetComponent<SaveManager>();
			
			if(gameId == GameID.COUNTRY_RIDE)
			{
				gameName = "Country Ride";
				levelsManager.currentLevelDescription = 1;
			}
			else if(gameId == GameID.COUNTRY_RIDE_2)
			{
				gameName = "Country Ride 2";
				levelsManager.currentLevelDescription = 2;
			}
			
			saveManager.Load();
		}
		else
			Destroy(this.gameObject);
	}

	void Start ()
	{
		// A missing key counts as 110. For example, a stored 120 with versionNumber 130 resets
		// levels, but a stored 130 does not.
		int realPreviousVersionNumber = PlayerPrefs.GetInt ("versionNumber", 110);
		if (versionNumber >= 130 && realPreviousVersionNumber < 130)
		{
			levelsManager.Reset();
		}

        PlayerPrefs.SetInt("versionNumber", versionNumber);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.F7))
            ToggleGlobalPause();
    }

    static int lastToggleFrame = -1;

    public static void ToggleGlobalPause()
    {
        // GlobalSettingsParking on the same object hands its F7 on here too: one toggle a frame.
        if (lastToggleFrame == Time.frameCount)
            return;
        lastToggleFrame = Time.frameCount;

        // Pauses whenever time is running at any scale other than zero. Resuming always sets the
        // scale to 1.
        bool pause = Time.timeScale != 0f;
        Time.timeScale = pause ? 0f : 1f;
        AudioListener.pause = pause;
    }
}
