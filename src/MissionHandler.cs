/*
 * Sets up and watches the current mission, chosen by the "LevelNo" preference. Start enables that
 * level's objective, level object and cowboy spawn point; on levels 2, 3, 4, 6, 8 and 10 it also
 * moves the horse to its spawn point. Update polls GameVariables.objectives for the same level
 * every frame. At a count of zero it shows the friend button on levels 2, 3, 5, 7 and 9, shows a
 * destination spot on 4, 6 and 8, and ends levels 1 and 10. Level 10 at count 7 reveals its extra
 * object and animation.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MissionHandler : MonoBehaviour {
	
	/// <summary>
	/// objectives, points and Levels are indexed by level number minus one, while Horsepoints
	/// counts only the levels that use the horse, in level order.
	/// </summary>
	public GameObject[] objectives;
	public GameObject Level10;
	public GameObject level10Animation;

	public GameObject[] DestinationSpots;
	public GameObject cowboy;
	public GameObject Horse;
	public GameObject friendButton;
	public GameObject[] points;
	public GameObject[] Horsepoints;
	public GameObject[] Levels;

	// Use this for initialization
	void Start ()
	{
		
		// For example, level 6 reads objectives[5], points[5] and Levels[5], but as the fourth
		// horse level it reads Horsepoints[3].
		switch (PlayerPrefs.GetInt ("LevelNo"))
		{
			case 1:
				objectives [0].SetActive (true);
				cowboy.transform.position = points [0].transform.position;
				cowboy.transform.rotation = points [0].transform.rotation;
				Levels [0].SetActive (true);
				break;
			case 2:
				objectives [1].SetActive (true);
				Horse.transform.position = Horsepoints [0].transform.position;
				Horse.transform.rotation = Horsepoints [0].transform.rotation;
				cowboy.transform.position = points [1].transform.position;
				cowboy.transform.rotation = points [1].transform.rotation;
				Levels [1].SetActive (true);
				break;
			case 3:
				objectives [2].SetActive (true);
				Horse.transform.position = Horsepoints [1].transform.position;
				Horse.transform.rotation = Horsepoints [1].transform.rotation;
				cowboy.transform.position = points [2].transform.position;
				cowboy.transform.rotation = points [2].transform.rotation;
				Levels [2].SetActive (true);
				break;
			case 4:
				objectives [3].SetActive (true);
				Horse.transform.position = Horsepoints [2].transform.position;
				Horse.transform.rotation = Horsepoints [2].transform.rotation;
				cowboy.transform.position = points [3].transform.position;
				cowboy.transform.rotation = points [3].transform.rotation;
				Levels [3].SetActive (true);
				break;
			case 5:
				objectives [4].SetActive (true);
				cowboy.transform.position = points [4].transform.position;
				cowboy.transform.rotation = points [4].transform.rotation;
				Levels [4].SetActive (true);
				break;
			case 6:
				objectives [5].SetActive (true);
				Horse.transform.position = Horsepoints [3].transform.position;
				Horse.transform.rotation = Horsepoints [3].transform.rotation;
				cowboy.transform.position = points [5].transform.position;
				cowboy.transform.rotation = points [5].transform.rotation;
				Levels [5].SetActive (true);
				break;
			case 7:
				objectives [6].SetActive (true);
				cowboy.transform.position = points [6].transform.position;
				cowboy.transform.rotation = points [6].transform.rotation;
				Levels [6].SetActive (true);
				break;
			case 8:
				objectives [7].SetActive (true);
				Horse.transform.position = Horsepoints [4].transform.position;
				Horse.transform.rotation = Horsepoints [4].transform.rotation;
				cowboy.transform.position = points [7].transform.position;
				cowboy.transform.rotation = points [7].transform.rotation;
				Levels [7].SetActive(true);
				break;
			case 9:
				objectives [8].SetActive (true);
				cowboy.transform.position = points [8].transform.position;
				cowboy.transform.rotation = points [8].transform.rotation;
				Levels [8].SetActive (true);
				break;
			case 10:
				objectives [9].SetActive (true);
				Horse.transform.position = Horsepoints [5].transform.position;
				Horse.transform.rotation = Horsepoints [5].transform.rotation;
				cowboy.transform.position = points [9].transform.position;
				cowboy.transform.rotation = points [9].transform.rotation;
				Levels [9].SetActive (true);
				break;
			// Any value outside 1 to 10, including the 0 that GetInt returns for an unset key,
			// gets level 1's layout.
			default:
				objectives [0].SetActive (true);
				cowboy.transform.position = points [0].transform.position;
				cowboy.transform.rotation = points [0].transform.rotation;
				Levels [0].SetActive (true);
				break;
			}
	}

	// Update is called once per frame
	void Update ()
	{
		 
		if (PlayerPrefs.GetInt ("LevelNo") == 2 || PlayerPrefs.GetInt ("LevelNo") == 3 || PlayerPrefs.GetInt ("LevelNo") == 5 || PlayerPrefs.GetInt ("LevelNo") == 7 || PlayerPrefs.GetInt ("LevelNo") == 9)
		{
			// Unlike the arrays in Start, GameVariables.objectives is indexed by the level number
			// itself, not minus one.
			if (GameVariables.objectives[PlayerPrefs.GetInt ("LevelNo")] == 0)
			{
				friendButton.SetActive (true);

			}
		
		
		}
		// This runs on every frame while the count stays at 7, so both objects are re-enabled each
		// frame rather than once.
		if (PlayerPrefs.GetInt ("LevelNo") == 10&& GameVariables.objectives[PlayerPrefs.GetInt ("LevelNo")]==7)
		{
			Level10.SetActive (true);
			level10Animation.SetActive (true);
		}




		// Zero means the level's objective count has run out; UIManager.Start loads the starting
		// count from objective_ref.
		if (GameVariables.objectives[PlayerPrefs.GetInt ("LevelNo")] == 0)
		{
			if(PlayerPrefs.GetInt ("LevelNo")==4)
				{
					DestinationSpots[0].SetActive(true);
				}
			if(PlayerPrefs.GetInt ("LevelNo")==6)
			{
				DestinationSpots[1].SetActive(true);
			}
			if(PlayerPrefs.GetInt ("LevelNo")==8)
			{
				DestinationSpots[2].SetActive(true);
			}
			
			if (PlayerPrefs.GetInt ("LevelNo") == 4 || PlayerPrefs.GetInt ("LevelNo") == 6 || PlayerPrefs.GetInt ("LevelNo") == 8)
			{
				// Levels 4, 6 and 8 end only once GameVariables.isDestinationSpot is true, a flag
				// UIManager.Start resets to false.
				if (GameVariables.isDestinationSpot)
				{
					GameVariables.status = GameVariables.gamestatus.levelcomplete;
					Application.LoadLevel ("gameend");
				}
			}
			else if (PlayerPrefs.GetInt ("LevelNo") == 1 || PlayerPrefs.GetInt ("LevelNo") == 10)
			{
				// Levels 1 and 10 end as soon as the count reaches zero, passing status
				// levelcomplete to the gameend scene.
				GameVariables.status = GameVariables.gamestatus.levelcomplete;
				Application.LoadLevel ("gameend");
			}
		} 
	}



}
