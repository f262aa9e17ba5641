using UnityEngine;

/// <summary>The ride (gameplay_1way) as the scene holds it: the bike container with its scripts, the
/// chosen bike model, the GUI with its sounds, the ad stand-ins and the three cameras.</summary>
public class RideScene : SceneTest
{
	protected bike_Control bike;
	protected gameplayGUI gui;
	protected instantiation cams;
	protected environment_spawn roads;
	protected AdStandIn video;
	protected GameObject ragdoll;

	/// <summary>Builds the ride for the saved Game_mode and steps its first frame.</summary>
	protected void Ride(int gameMode, float givenTime = 30)
	{
		// Game_mode is saved before any script exists so that their start-up code reads it; the
		// tests use 1 for the endless ride and 2 for the timed one.
		PlayerPrefs.SetInt("Game_mode", gameMode);
		var prefabs = Obj("Prefabs");
		// The inactive prefab parent keeps the ragdoll template and its scripts out of play; the
		// tests read the crash ragdoll from bike.Rag_clone.
		prefabs.SetActive(false);
		ragdoll = Obj("ragdoll", "Untagged", prefabs.transform);
		for (int i = 0; i < 4; i++) Obj("part_" + i, "Untagged", ragdoll.transform).AddComponent<Rigidbody>();
		var throw_ = ragdoll.AddComponent<impulse>();
		// The impulse script gets part 0 as rg and part 1 as bike; the crash-camera test follows
		// rg's transform as the rider.
		throw_.rg = ragdoll.transform.GetChild(0).rigidbody;
		throw_.bike = ragdoll.transform.GetChild(1).rigidbody;

		gui = Add<gameplayGUI>("gameplaygui", "gameplaygui");
		gui.gameObject.AddComponent<AudioSource>();
		// Every public gameplayGUI field whose name starts with sound_ gets its own object with an
		// AudioSource, so each sound flag has something to play.
		foreach (var f in typeof(gameplayGUI).GetFields())
			if (f.Name.StartsWith("sound_"))
			{
				var sound = Obj(f.Name);
				sound.AddComponent<AudioSource>();
				f.SetValue(gui, sound);
			}
		gui.hey_med = Add<AdStandIn>("hey_med").gameObject;
		video = Add<AdStandIn>("UrewardMenu", "UrewardMenu");
		video.reportTo = gui.gameObject;
		video.finishedMessage = "VideoAdd";
		video.noVideoMessage = "NoVideoAd";

		var go = Obj("Bikes_parent_container", "Bike_Container");
		go.AddComponent<Rigidbody>();
		// The box is 1.5 high and raised by half its height, so its bottom sits at the container's
		// origin.
		Box(go, new Vector3(1, 1.5f, 2)).center = new Vector3(0, 0.75f, 0);
		go.AddComponent<AudioSource>();
		bike = go.AddComponent<bike_Control>();
		bike.isPC = true;
		bike.GivenTime = givenTime;
		bike.GameOverFactor = 0.5f;
		bike.Rotate_LR = 15;
		bike.Bike = go.transform;
		bike.RagDoll_Array = new[] { ragdoll };
		bike.Dirt_particle = Obj("Dirt_particle", "Untagged", go.transform);
		bike.FxSpeed_color = Obj("FxSpeed_color", "Untagged", go.transform);
		bike.FX_pickup_bolt = Obj("FX_pickup_bolt", "Untagged", go.transform);
		bike.Shadow = Obj("Shadow", "Untagged", go.transform);
		Obj("Turbo_fx", "Turbo_fx", go.transform);
		Obj("handle", "handle", go.transform);
		roads = go.AddComponent<environment_spawn>();
		// Each checkpoint adds 10, and the checkpoint test expects 30 s minus about 0.5 s elapsed,
		// plus one pass, to land between 39 and 40.
		roads.CheckPointTime = 10;
		roads.CheckPoint_1 = Obj("CheckPoint_1", "checkpoint_1");
		roads.CheckPoint_2 = Obj("CheckPoint_2", "checkpoint_2");
		roads.CheckPoint_Audio = Obj("CheckPoint_Audio");
		roads.CheckPoint_Audio.AddComponent<AudioSource>();

		cams = Add<instantiation>("instantiation");
		// bike_0 starts inactive; the ride tests expect it to be switched on at start and to
		// become the bike's animator.
		cams.car_0 = Obj("bike_0", "player_car", go.transform);
		cams.car_0.AddComponent<Animator>();
		cams.car_0.SetActive(false);
		// MainCamera_1 rides inside the container at head height, while cam_2 and cam_Rag are free
		// cameras 4 up and 8 back that use camera_Follow.
		Obj("MainCamera_1", "MainCamera", go.transform).transform.localPosition = new Vector3(0, 1.6f, 0.3f);
		cams.cam_2 = Obj("cam_follow", "MainCamera");
		cams.cam_Rag = Obj("cam_Rag", "MainCamera");
		cams.cam_2.transform.position = cams.cam_Rag.transform.position = new Vector3(0, 4, -8);
		cams.cam_2.AddComponent<camera_Follow>();
		cams.cam_Rag.AddComponent<camera_Follow>();
		// This one step runs start-up for every script before the test takes over.
		Engine.Step();
	}

	/// <summary>A traffic car as the scene holds it: its box tagged Car, and the back, front and near_box triggers.</summary>
	protected traffic_fwd Car(float x, float z, Transform[] lanes)
	{
		var car = Obj("traffic_car", "Car");
		// Cars sit 0.1 above the road, and the stacking test expects a car dropped onto another to
		// end at this height.
		car.transform.position = new Vector3(x, 0.1f, z);
		car.AddComponent<Rigidbody>();
		Box(car, new Vector3(2, 1.5f, 4)).center = new Vector3(0, 0.75f, 0);
		// The back and front triggers run from 2 to 2.4 past each end of the 4-long body, and
		// near_box is 8 wide, reaching 3 beyond each side to catch a bike passing alongside.
		Box(Obj("back", "back", car.transform), new Vector3(2, 1.5f, 0.4f), true).center = new Vector3(0, 0.75f, -2.2f);
		Box(Obj("front", "front", car.transform), new Vector3(2, 1.5f, 0.4f), true).center = new Vector3(0, 0.75f, 2.2f);
		Box(Obj("near_box", "near_box", car.transform), new Vector3(8, 1, 4), true).center = new Vector3(0, 0.5f, 0);
		var traffic = car.AddComponent<traffic_fwd>();
		// Lanes are set by reflection on position1 to position5, so the lanes array needs at least
		// five entries.
		for (int n = 0; n < 5; n++) Set(traffic, "position" + (n + 1), lanes[n]);
		traffic.xF = traffic.xB = 2.5f;
		return traffic;
	}

	protected static Transform[] Lanes()
	{
		// These are five lane centres, symmetric about the middle lane at x 0.
		float[] x = { -7.5f, -3.6f, 0, 3.6f, 7.5f };
		var lanes = new Transform[5];
		for (int i = 0; i < 5; i++)
		{
			lanes[i] = Obj("lane_" + (i + 1)).transform;
			lanes[i].position = new Vector3(x[i], 0, 0);
		}
		return lanes;
	}

	/// <summary>A trigger box tagged as given, where the bike will ride into it.</summary>
	protected static GameObject Trigger(string tag, float x, float z)
	{
		var go = Obj(tag, tag);
		// Raised by 0.5, the unit box spans heights 0 to 1, which overlaps the bike's box from 0
		// to 1.5.
		go.transform.position = new Vector3(x, 0.5f, z);
		Box(go, new Vector3(1, 1, 1), true);
		return go;
	}

	protected static bool Logged(string line)
	{
		return Engine.log.Contains(line);
	}
}
