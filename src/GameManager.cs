/*
 * Keeps one GameManager reachable through a lazy static accessor and, on Start, loads saved
 * progress and counts game launches in PlayerPrefs. The accessor first looks for an existing
 * component in the scene and only then creates a persistent "_gamemanager" object. Level, vehicle
 * and currency values are held in memory through plain properties.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
		
	
	private static GameManager _instance;
	
	public static GameManager instance
	{
		get
		{
			// The lookup runs only while _instance is unset; isActive turns true only after this
			// getter has assigned it.
			if(_instance == null)
			{
				_instance = GameObject.FindObjectOfType(typeof(GameManager)) as GameManager;
				
				if(_instance == null)
				{
					GameObject go = new GameObject( "_gamemanager" );
					DontDestroyOnLoad( go );
					_instance = go.AddComponent<GameManager>( );
				}
			}		
			
			return _instance;
		}
	}
	
	
	private int _currency = 0;

	int _levelNumber = 1;
	int _vehicleNumber = 1;
	int _unlockedvehicleNumber = 1;

	int _unlockedLevels = 1;

	#region set_get_properties
	public static bool isActive
	{ 
		get {	return (_instance != null);
				}}
		
	public int LevelNumber
	{
		get{
			return _levelNumber;
		}
		set{
			
			_levelNumber = value;
		}
	}

	public int VeichleNumber
	{
		get{
			return _vehicleNumber;
		}
		set{
			
			_vehicleNumber = value;
		}
	}

	public int Currency
	{
		get{
			return _currency;
		}
		set{
			
			_currency = value;
		}
	}
	
	public int GameCounter
	{
		get{
			return _GameCounter;
		}
	}
	
	
	bool _rated = false;
	int _GameCounter = 0;
	bool _testMode= false;
	
	public bool TestMode{
		get{
			return _testMode;
		}
		set{
			_testMode = value;
		}
	}
	#endregion

	#region MissionStatus

	GameOverState _gameOverState = GameOverState.None;
	public GameOverState gameOverState
	{
		get{
			return _gameOverState;
		}
		set{
			_gameOverState = value;
		}
	}

	#endregion
	// Use this for initialization
	public void Start () {
		
		Debug.Log("GameManager StartCalled From Scene: "+Application.loadedLevelName);	
		
		Debug.Log("Initilizing GameManager");
		LoadPersistantProperites();
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	

	void LoadPersistantProperites( )
	{
		Debug.Log("Loading Persistant Properites of GameManger");
	
		_unlockedLevels = PlayerPrefs.GetInt("unlockedLevelsKey", GameConfigurations.UnlockedLevelsAtStart);
		
		if(  PlayerPrefs.GetString("Rateuskey") == "true" )
		{
			_rated =  true; 
		}
		
		// Each Start adds one to the saved counter, so a stored 4 becomes 5 and is saved right
		// away.
		_GameCounter =  PlayerPrefs.GetInt("gamecountkey", 0);
		_GameCounter = _GameCounter + 1;
		PlayerPrefs.SetInt("gamecountkey", _GameCounter);
		
		PlayerPrefs.Save();
	}
	
	
	public void Rateus()
	{
		_rated  = true;
		PlayerPrefs.SetString("Rateuskey", "true");
		
		PlayerPrefs.Save();		
	}
	
	
	
	/// <summary>
	/// Advances the in-memory level number only; nothing is written to PlayerPrefs.
	/// </summary>
	public void LevelCompleted(){
		
		
		_levelNumber ++;
		
		
		
		
	}
}
