/*
 * Keeps an endless road and, in one game mode, a checkpoint timer. The fourteen road patches form
 * a ring: touching the trigger tagged trackN moves patch N+1 to z_factor ahead of patch N, and
 * track14 moves patch 01 ahead of patch 14. When Game_mode is 2 two checkpoints leapfrog each
 * other; each hit adds CheckPointTime to the bike's TotalPlayTime and widens the next gap by 100.
 * Start must run first, since it looks up the bike that the trigger handler reads.
 */
using UnityEngine;

[System.Serializable]
public class environment_spawn : MonoBehaviour
{

	public GameObject RoadPatch01;
	public GameObject RoadPatch02;
	public GameObject RoadPatch03;
	public GameObject RoadPatch04;
	public GameObject RoadPatch05;
	public GameObject RoadPatch06;
	public GameObject RoadPatch07;
	public GameObject RoadPatch08;
	public GameObject RoadPatch09;
	public GameObject RoadPatch10;
	public GameObject RoadPatch11;
	public GameObject RoadPatch12;
	public GameObject RoadPatch13;
	public GameObject RoadPatch14;

	/// <summary>
	/// Two checkpoints that take turns being moved ahead of each other.
	/// </summary>
	public GameObject CheckPoint_1;
	public GameObject CheckPoint_2;

	/// <summary>
	/// Distance the other checkpoint is moved on the next hit; it starts at 630 in Start and grows
	/// by 100 each hit.
	/// </summary>
	public int checkpointdistance;

	public GameObject CheckPoint_Audio;

	public void Start ()
	{
		checkpointdistance = 630;
		if (GameObject.FindWithTag ("Bike_Container") != null) {
			Player_car = GameObject.FindWithTag ("Bike_Container").GetComponent (typeof(Transform)) as Transform;
										   
		}

		Player_bike_Script = GameObject.FindWithTag ("Bike_Container").GetComponent (typeof(bike_Control)) as bike_Control;


		// Checkpoints exist only in Game_mode 2 and are switched off in every other mode.
		if(PlayerPrefs.GetInt("Game_mode") == 2)
		{
			CheckPoint_1.SetActive(true);
			CheckPoint_2.SetActive(true);
		}

		else
		{
		
			CheckPoint_1.SetActive(false);
			CheckPoint_2.SetActive(false);

		}


	}

	public Transform Player_car;
	/// <summary>
	/// Spacing between consecutive patches; with patch01 at z 0, touching track01 puts patch02 at z
	/// 4070.
	/// </summary>
	public float z_factor = 4070;
	public bike_Control Player_bike_Script;
	/// <summary>
	/// Seconds added to TotalPlayTime on each checkpoint hit.
	/// </summary>
	public float CheckPointTime;

	
	public void OnTriggerEnter (Collider col)
	{

				// col is the other collider, so the tag names the patch just reached. The moved
				// patch is reset to x 0 and y 0.
				if (col.gameObject.tag == "track01")
				RoadPatch02.transform.position = new Vector3 (0, 0, RoadPatch01.transform.position.z + z_factor);
				else if (col.gameObject.tag == "track02")
				RoadPatch03.transform.position = new Vector3 (0, 0, RoadPatch02.transform.position.z + z_factor);						
				else if (col.gameObject.tag == "track03")
				RoadPatch04.transform.position = new Vector3 (0, 0, RoadPatch03.transform.position.z + z_factor);
				else if (col.gameObject.tag == "track04")
				RoadPatch05.transform.position = new Vector3 (0, 0, RoadPatch04.transform.position.z + z_factor);			
				else if (col.gameObject.tag == "track05")
				RoadPatch06.transform.position = new Vector3 (0, 0, RoadPatch05.transform.position.z + z_factor);
				else if (col.gameObject.tag == "track06")
				RoadPatch07.transform.position = new Vector3 (0, 0, RoadPatch06.transform.position.z + z_factor);
				else if (col.gameObject.tag == "track07")
				RoadPatch08.transform.position = new Vector3 (0, 0, RoadPatch07.transform.position.z + z_factor);
				else if (col.gameObject.tag == "track08")
				RoadPatch09.transform.position = new Vector3 (0, 0, RoadPatch08.transform.position.z + z_factor);
				else if (col.gameObject.tag == "track09")
				RoadPatch10.transform.position = new Vector3 (0, 0, RoadPatch09.transform.position.z + z_factor);
				else if (col.gameObject.tag == "track10")
				RoadPatch11.transform.position = new Vector3 (0, 0, RoadPatch10.transform.position.z + z_factor);
				else if (col.gameObject.tag == "track11")
				RoadPatch12.transform.position = new Vector3 (0, 0, RoadPatch11.transform.position.z + z_factor);
				else if (col.gameObject.tag == "track12")
				RoadPatch13.transform.position = new Vector3 (0, 0, RoadPatch12.transform.position.z + z_factor);
				else if (col.gameObject.tag == "track13")
				RoadPatch14.transform.position = new Vector3 (0, 0, RoadPatch13.transform.position.z + z_factor);
				else if (col.gameObject.tag == "track14")
				RoadPatch01.transform.position = new Vector3 (0, 0, RoadPatch14.transform.position.z + z_factor);
				else 
				print ("");


		// Checkpoints are ignored while the bike is in neutral.
		if(PlayerPrefs.GetInt("Game_mode") == 2 && Player_bike_Script.isNeutral == false)
		{

			if (col.gameObject.tag == "checkpoint_1")
			{
				print ("checkpoint_1");
				Player_bike_Script.isCheckPoint = true;
				// Records TotalPlayTime times ten, truncated, before the bonus is added; 12.34
				// seconds gives 123.
				Player_bike_Script.Time_Incentive = (int)(Player_bike_Script.TotalPlayTime*10);
                // Moves the other checkpoint forward by the current gap, so the two leapfrog:
                // first by 630, then 730, then 830.
                CheckPoint_2.transform.position = new Vector3(CheckPoint_2.transform.position.x,CheckPoint_2.transform.position.y, CheckPoint_2.transform.position.z + checkpointdistance);
				Player_bike_Script.TotalPlayTime = Player_bike_Script.TotalPlayTime + CheckPointTime;

				if(PlayerPrefs.GetInt("Sound_state") == 0)
				CheckPoint_Audio.audio.Play();

				// Widened only after the move, so each hit uses the gap set by the previous one.
				checkpointdistance = checkpointdistance + 100;

			}

			else if (col.gameObject.tag == "checkpoint_2")
			{

				print ("checkpoint_2");
				Player_bike_Script.isCheckPoint = true;
				Player_bike_Script.Time_Incentive = (int)(Player_bike_Script.TotalPlayTime*10);
                CheckPoint_1.transform.position = new Vector3(CheckPoint_1.transform.position.x,CheckPoint_1.transform.position.y, CheckPoint_1.transform.position.z + checkpointdistance);
				Player_bike_Script.TotalPlayTime = Player_bike_Script.TotalPlayTime + CheckPointTime;

				if(PlayerPrefs.GetInt("Sound_state") == 0)
					CheckPoint_Audio.audio.Play();

				checkpointdistance = checkpointdistance + 100;


			}

			// Logs the gap after every trigger in mode 2, including road-patch triggers.
			print("checkpointdistance : >> " + checkpointdistance);
		}
	}

	
	public void Main ()
	{
	}
	//class	 END
}
