/*
 * Keeps a single persistent analytics object that starts a tracking session and logs screen views
 * and game events. The first instance to wake keeps itself across scene loads, creates the
 * GAv3_Prefab object and starts its session; any later copy destroys its own GameObject. Each
 * loaded scene is logged by looking up its build index in Scene_Views, and SendEvent turns an
 * event enum value into a fixed log call.
 */
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour {

	private static GoogleAnalytics _instance;
	
	public GameAnalytics_Views[] Scene_Views;

	public static GoogleAnalytics instance
	{
		get
		{
			
			// Prefers an existing component in the scene; a new "_googleAnalytics" object is
			// created only if none exists.
			if(_instance == null)
			{
				//Find It
				_instance = GameObject.FindObjectOfType(typeof(GoogleAnalytics)) as GoogleAnalytics;
				
				if(_instance == null)
				{
					
					//Make New One
					GameObject go = new GameObject( "_googleAnalytics" );
					DontDestroyOnLoad( go );
					_instance = go.AddComponent<GoogleAnalytics>( );
					
				}
			}		
			return _instance;
		}
	}

	public Object GAv3_Prefab;
	private GoogleAnalyticsV4 m_googleAnalytics;

	



	void Awake()
	{
		Debug.Log ("Awake Called");
		if(_instance == null) 
		{
			_instance = this;
			_instance.Instantiate();
			DontDestroyOnLoad( gameObject );
			
			Debug.Log("New Instance Created in Awake");
		}
		else
		{
			if(_instance != this)
			{
				Debug.Log("Another Instance Exists So Destroying Current");
				Destroy( gameObject );
			}
		}		
	}
	
	void OnEnable()
	{
	}

    
    /// <summary>
    /// Must run before any logging, because until m_googleAnalytics is set, SendEvent and
    /// SendlogForView return without doing anything.
    /// </summary>
    private void Instantiate()
    {
		//Create Google Analytics Object
		GameObject go = GameObject.Instantiate(GAv3_Prefab) as GameObject;
		
		//Cache Reference
		m_googleAnalytics = go.GetComponent<GoogleAnalyticsV4> ();
		
		//Start Session
		m_googleAnalytics.StartSession ();

		Debug.Log ("Views Count:" + Scene_Views.Length);
    }
    
	// Use this for initialization
	void Start () {
		

	}

	/// <summary>
	/// Scene_Views needs an entry for every build index that gets loaded; loading scene 2 logs
	/// Scene_Views[2].
	/// </summary>
	void OnLevelWasLoaded(int level)
	{

		SendlogForView (Scene_Views[level]);
	}

	public void SendEvent(GameAnalytics_Events events)
	{

		 // Unity's object check treats a missing or destroyed component as false, so events are
		 // dropped silently before setup.
		 if (!m_googleAnalytics)
			return;
		
		switch (events) 
		{
			
		case GameAnalytics_Events.InAppPurchased:
			// Every event uses the same category and action strings, with the event name as the
			// label and a value of 1.
			m_googleAnalytics.LogEvent (
				"Event_TEST_CAT",
				"Event_TEST_ACTION",
				"InAppPurchased",
				1);
			Debug.Log("Logging Event: InAppPurchased");
			break;

		case GameAnalytics_Events.LevelEnded:
			m_googleAnalytics.LogEvent (
				"Event_TEST_CAT",
				"Event_TEST_ACTION",
				"LevelEnded",
				1);
			Debug.Log("Logging Event: LevelEnded");
			break;

		case GameAnalytics_Events.LevelStarted:
			m_googleAnalytics.LogEvent (
				"Event_TEST_CAT",
				"Event_TEST_ACTION",
				"LevelStarted",
				1);
			Debug.Log("Logging Event: LevelStarted");

			break;

		case GameAnalytics_Events.VehicleSelected:
			m_googleAnalytics.LogEvent (
				"Event_TEST_CAT",
				"Event_TEST_ACTION",
				"VehicleSelected",
				1);
			Debug.Log("Logging Event: VehicleSelected");
			break;
			
			
		default:
			
			break;
		}
		
		
	}

	public void SendlogForView(GameAnalytics_Views views)
	{

		if (!m_googleAnalytics)
			return;
		switch (views) {
			
	
		case GameAnalytics_Views.Main_Menu:
			m_googleAnalytics.LogScreen("Main_Menu");
			Debug.Log("Logging Screen: Main_Menu");
			break;

		case GameAnalytics_Views.Level_Selection:
			m_googleAnalytics.LogScreen("Level_Selection");
			Debug.Log("Logging Screen: Level_Selection");
			break;

		case GameAnalytics_Views.Mode_Selection:
			m_googleAnalytics.LogScreen("Mode_Selection");
			Debug.Log("Logging Screen: Mode_Selection");
			break;

		case GameAnalytics_Views.Vehicle_Selection:
			m_googleAnalytics.LogScreen("Vehicle_Selection");
			Debug.Log("Logging Screen: Vehicle_Selection");
			break;

		case GameAnalytics_Views.Game_Play:
			m_googleAnalytics.LogScreen("Game_Play");
			Debug.Log("Logging Screen: Game_Play");
			break;

		case GameAnalytics_Views.Game_Over:
			m_googleAnalytics.LogScreen("Game_Over");
			Debug.Log("Logging Screen: Game_Over");
			break;

			
			
			
		default:
			
			break;
		}
	}
	
}
