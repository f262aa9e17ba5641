// The start: does the engine's part for the game's scenes. It builds each scene that the scripts
// load by name, in code, and runs the frame loop on commands typed on standard input.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		// Reset clears the scene, saved values, input and time, and also sets SceneBuilder to null
		// and echo to false, so both must be assigned after this call and not before.
		Engine.Reset();
		// Log lines then also go to standard error, which keeps standard output for the level,
		// screen, prefs and quit lines this loop prints.
		Engine.echo = true;
		// When a script calls Application.LoadLevel during a frame, Step destroys every object at
		// the end of that frame and calls Build with the new name.
		Engine.SceneBuilder = Build;
		// The first scene is built directly instead of through a level request, so loadedLevel is
		// set by hand; its scripts get Awake and Start on the first Step.
		Engine.loadedLevel = "game_menu_scene";
		Build(Engine.loadedLevel);
		Console.WriteLine("level " + Engine.loadedLevel);
		string line;
		// The loop stops when a script called Application.Quit or when input ends; the quit check
		// comes first, so no further line is read after a quit.
		while (!Engine.quitRequested && (line = Console.ReadLine()) != null)
		{
			// Kept so that a "level" line is printed only when the frames of this one command
			// changed the scene.
			string level = Engine.loadedLevel;
			// Text after '#' is dropped and repeated spaces give no empty words: "hold left 30  #
			// steer" becomes hold, left, 30, and a blank or comment-only line is skipped.
			string[] w = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) continue;
			switch (w[0])
			{
				// A missing or non-numeric count throws and ends the program; Step stops early if
				// a frame requests a quit.
				case "frames": Engine.Step(int.Parse(w[1])); break;
				// Coordinates are pixels from the top left; Click turns y into the bottom-left
				// form that Input.mousePosition uses and runs one frame with the button down.
				case "click": Engine.Click(Number(w[1]), Number(w[2])); break;
				// The key name is matched without regard to case, and the KeyCode enum here has
				// only Escape, so "key escape" is the only form that parses.
				case "key": Engine.Press((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true)); break;
				// The name goes into the held set that Input.GetKey reads, and "left" or "right"
				// also drive the Horizontal axis, for the given number of frames.
				case "hold": Engine.Hold(w[1], int.Parse(w[2])); break;
				case "set": PlayerPrefs.SetInt(w[1], int.Parse(w[2])); break;
				case "screen":
					// Only the records from the last repaint pass remain, because each OnGUI pass
					// clears the list first.
					foreach (GUIRecord r in Engine.drawn) Console.WriteLine(r);
					break;
				case "prefs":
					// The values come out in key order, because PlayerPrefs keeps them in a
					// SortedDictionary.
					foreach (var p in PlayerPrefs.values) Console.WriteLine(p.Key + " = " + p.Value);
					break;
				default: Console.WriteLine("unknown command: " + w[0]); break;
			}
			if (Engine.loadedLevel != level) Console.WriteLine("level " + Engine.loadedLevel);
		}
		if (Engine.quitRequested) Console.WriteLine("quit");
	}

	/// <summary>
	/// The invariant culture makes "12.5" parse the same in every locale.
	/// </summary>
	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>
	/// By the time a requested level is built, Step has already destroyed every object, so an
	/// unknown name leaves an empty scene.
	/// </summary>
	static void Build(string level)
	{
		if (level == "game_menu_scene") Menu();
		else if (level == "game_BikeSelection") Garage();
		else if (level == "game_Mode") Script<Store>(Obj("store")).gameObject.AddComponent<AudioSource>();
		else if (level == "game_TrafficMode") Script<ModeSelection>(Obj("traffic_mode")).gameObject.AddComponent<AudioSource>();
		else if (level == "gameplay_1way") Ride();
		else Console.WriteLine("no scene named " + level);
	}

	/// <summary>
	/// The parent is set before localPosition, so x, y and z are taken relative to the parent when
	/// one is given.
	/// </summary>
	static GameObject Obj(string name, string tag = "Untagged", Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		var go = new GameObject(name) { tag = tag };
		if (parent != null) go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>Adds a script with its Inspector values: GUIStyles named after their fields, and blank
	/// placeholder textures and sounds named after theirs.</summary>
	static T Script<T>(GameObject go) where T : Component
	{
		T script = go.AddComponent<T>();
		// Only public instance fields are visited, and only null fields whose declared type is
		// exactly Texture or AudioClip are filled, so existing values and Texture2D fields are
		// left alone.
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			object value = f.GetValue(script);
			if (value is GUIStyle style) style.name = f.Name;
			else if (value == null && f.FieldType == typeof(Texture)) f.SetValue(script, new Texture2D { name = f.Name });
			else if (value == null && f.FieldType == typeof(AudioClip)) f.SetValue(script, new AudioClip { name = f.Name });
		}
		return script;
	}

	/// <summary>
	/// The name must match a public instance field; otherwise GetField returns null and the call
	/// throws.
	/// </summary>
	static void Set(object target, string field, object value) { target.GetType().GetField(field).SetValue(target, value); }

	static BoxCollider Box(GameObject go, Vector3 size, Vector3 center, bool trigger)
	{
		var box = go.AddComponent<BoxCollider>();
		box.size = size;
		box.center = center;
		box.isTrigger = trigger;
		return box;
	}

	static Transform[] Wheels(Transform parent)
	{
		// The front wheel comes first at z 0.8 and the back wheel second at z -0.8, both 0.3 up.
		return new[] { Obj("wheel_front", "Untagged", parent, 0, 0.3f, 0.8f).transform, Obj("wheel_back", "Untagged", parent, 0, 0.3f, -0.8f).transform };
	}

	static AdStandIn Ads(string name, string tag, GameObject reportTo, string finished, string noVideo)
	{
		var ads = Obj(name, tag).AddComponent<AdStandIn>();
		ads.reportTo = reportTo;
		ads.finishedMessage = finished;
		ads.noVideoMessage = noVideo;
		return ads;
	}

	static void Menu()
	{
		var menu = Script<menuGUI_Control>(Obj("menu"));
		menu.gameObject.AddComponent<AudioSource>();
		Ads("UrewardMenu", "UrewardMenu", menu.gameObject, "VideoAddReward", "AdNotAv");
		var car = Obj("menu_car", "Untagged", null, 0, 0, 10);
		car.AddComponent<Rigidbody>();
		car.AddComponent<menuCarSpeed>().Wheel_transform = Wheels(car.transform);
	}

	static void Garage()
	{
		var garage = Script<carSelection>(Obj("garage"));
		garage.gameObject.AddComponent<AudioSource>();
		// The twelve models start inactive and fill the fields car_0 to car_11 by name.
		for (int i = 0; i < 12; i++)
		{
			var model = Obj("bike_" + i);
			model.SetActive(false);
			Set(garage, "car_" + i, model);
		}
	}

	static void Ride()
	{
		// Prefabs: templates under an inactive holder, so that only their clones run.
		var prefabs = Obj("Prefabs").transform;
		prefabs.gameObject.SetActive(false);
		var ragdolls = new GameObject[12];
		for (int i = 0; i < 12; i++)
		{
			var ragdoll = Obj("ragdoll_" + i, "Untagged", prefabs);
			foreach (string part in new[] { "rider", "bike", "head", "legs" })
				Obj(part, "Untagged", ragdoll.transform, 0, 1).AddComponent<Rigidbody>();
			var throw_ = ragdoll.AddComponent<impulse>();
			// Child 0 is the rider and child 1 the bike; camera_Follow.setTarget_rag follows rg on
			// the clone.
			throw_.rg = ragdoll.transform.GetChild(0).GetComponent<Rigidbody>();
			throw_.bike = ragdoll.transform.GetChild(1).GetComponent<Rigidbody>();
			ragdolls[i] = ragdoll;
		}
		var cash = Obj("Cash_pack", "Cash", prefabs);
		cash.AddComponent<Rigidbody>();
		// The trigger's center is raised by half its height, so its 1-unit cube rests on the
		// pack's origin.
		Box(cash, Vector3.one, new Vector3(0, 0.5f, 0), true);
		cash.AddComponent<coin_pack_fwdSpeed>().minSpeed = 10;

		// The GUI and its sounds, and the ad stand-ins.
		var gui = Script<gameplayGUI>(Obj("gameplaygui", "gameplaygui"));
		gui.gameObject.AddComponent<AudioSource>();
		// Adding a public GameObject field whose name starts with sound_ to gameplayGUI is enough
		// to give it a child object with an AudioSource.
		foreach (FieldInfo f in typeof(gameplayGUI).GetFields())
			if (f.FieldType == typeof(GameObject) && f.Name.StartsWith("sound_"))
			{
				var sound = Obj(f.Name, "Untagged", gui.transform);
				sound.AddComponent<AudioSource>();
				f.SetValue(gui, sound);
			}
		gui.hey_med = Ads("hey_med", "Untagged", null, "", "").gameObject;
		Ads("UrewardMenu", "UrewardMenu", gui.gameObject, "VideoAdd", "NoVideoAd");

		// The bike: the container rides and steers; the chosen model is shown by instantiation.
		var bike = Obj("Bikes_parent_container", "Bike_Container");
		bike.AddComponent<Rigidbody>();
		// The solid box is 1 wide, 1.5 tall and 2 long, centered 0.75 up so it stands on the
		// container's origin.
		Box(bike, new Vector3(1, 1.5f, 2), new Vector3(0, 0.75f, 0), false);
		bike.AddComponent<AudioSource>();
		var rider = Script<bike_Control>(bike);
		rider.isPC = true;
		rider.GivenTime = 30;
		rider.GameOverFactor = 0.5f;
		rider.Rotate_LR = 15;
		rider.Bike = bike.transform;
		rider.Wheel_transform = Wheels(bike.transform);
		rider.RagDoll_Array = ragdolls;
		rider.Dirt_particle = Obj("Dirt_particle", "Untagged", bike.transform);
		rider.FxSpeed_color = Obj("FxSpeed_color", "Untagged", bike.transform);
		rider.FX_pickup_bolt = Obj("FX_pickup_bolt", "Untagged", bike.transform);
		rider.FX_pickup_bolt.SetActive(false);
		rider.Shadow = Obj("Shadow", "Untagged", bike.transform);
		Obj("Turbo_fx", "Turbo_fx", bike.transform);
		Obj("handle", "handle", bike.transform);
		var roads = bike.AddComponent<environment_spawn>();
		roads.CheckPointTime = 10;
		// Patches RoadPatch01 to RoadPatch14 are laid end to end: patch n starts at (n - 1) times
		// z_factor, and its trigger is centered half a length ahead. With a z_factor of 50, patch
		// 3 would span z 100 to 150.
		for (int n = 1; n <= 14; n++)
		{
			var road = Obj("RoadPatch" + n.ToString("00"), "track" + n.ToString("00"), null, 0, 0, (n - 1) * roads.z_factor);
			Box(road, new Vector3(20, 1, roads.z_factor), new Vector3(0, 0, roads.z_factor / 2), true);
			Set(roads, "RoadPatch" + n.ToString("00"), road);
		}
		// Both checkpoints are 20-wide, 4-tall, 1-deep triggers at z 600 and 650.
		roads.CheckPoint_1 = Obj("CheckPoint_1", "checkpoint_1", null, 0, 0, 600);
		roads.CheckPoint_2 = Obj("CheckPoint_2", "checkpoint_2", null, 0, 0, 650);
		foreach (GameObject checkpoint in new[] { roads.CheckPoint_1, roads.CheckPoint_2 })
			Box(checkpoint, new Vector3(20, 4, 1), new Vector3(0, 2, 0), true);
		roads.CheckPoint_Audio = Obj("CheckPoint_Audio");
		roads.CheckPoint_Audio.AddComponent<AudioSource>();
		// The solid limits stand at x -10.4 and 10.4 and are centered on z 0, so each one covers z
		// from -500000 to 500000.
		foreach (int side in new[] { -1, 1 })
			Box(Obj("SideLimit", "SideLimit", null, side * 10.4f), new Vector3(1, 3, 1000000), Vector3.zero, false);

		// The twelve bike models, the cameras and the script that joins them.
		var cameras = Obj("instantiation").AddComponent<instantiation>();
		// The models are inactive children of the bike container tagged player_car, and they fill
		// the fields car_0 to car_11 of the instantiation script.
		for (int i = 0; i < 12; i++)
		{
			var model = Obj("bike_" + i, "player_car", bike.transform);
			model.AddComponent<Animator>();
			model.SetActive(false);
			Set(cameras, "car_" + i, model);
		}
		Obj("MainCamera_1", "MainCamera", bike.transform, 0, 1.6f, 0.3f).AddComponent<Camera>();
		// The follow cameras are not parented, so camera_Follow keeps whatever offset from its
		// target they have when setTarget or setTarget_rag is called.
		cameras.cam_2 = Obj("cam_follow", "MainCamera", null, 0, 4, -8);
		cameras.cam_Rag = Obj("cam_Rag", "MainCamera", null, 0, 4, -8);
		foreach (GameObject cam in new[] { cameras.cam_2, cameras.cam_Rag })
		{
			cam.AddComponent<Camera>();
			cam.AddComponent<camera_Follow>();
		}

		// Lanes, traffic and cash packs.
		float[] laneX = { -7.5f, -3.6f, 0, 3.6f, 7.5f };
		var lanes = new Transform[5];
		for (int i = 0; i < 5; i++) lanes[i] = Obj("lane_" + (i + 1), "Untagged", null, laneX[i]).transform;
		for (int i = 0; i < 5; i++)
		{
			// Car i starts in the middle at z 60 times (i + 1), so the cars sit at 60, 120, 180,
			// 240 and 300.
			var car = Obj("traffic_car_" + i, "Car", null, 0, 0.1f, 60 * (i + 1));
			car.AddComponent<Rigidbody>();
			Box(car, new Vector3(2, 1.5f, 4), new Vector3(0, 0.75f, 0), true);
			// The back and front triggers sit 2.2 behind and ahead of the car's 4-long body, and
			// near_box is an 8-wide trigger around it.
			Box(Obj("back", "back", car.transform, 0, 0, -2.2f), new Vector3(2, 1.5f, 0.4f), new Vector3(0, 0.75f, 0), true);
			Box(Obj("front", "front", car.transform, 0, 0, 2.2f), new Vector3(2, 1.5f, 0.4f), new Vector3(0, 0.75f, 0), true);
			Box(Obj("near_box", "near_box", car.transform), new Vector3(8, 1, 4), new Vector3(0, 0.5f, 0), true);
			var traffic = car.AddComponent<traffic_fwd>();
			// The five lane transforms fill the fields position1 to position5 in order, and the
			// coin pack spawner below gets the same lanes.
			for (int n = 0; n < 5; n++) Set(traffic, "position" + (n + 1), lanes[n]);
			traffic.Wheel_transform = Wheels(car.transform);
			traffic.xF = traffic.xB = 2.5f;
		}
		var packs = Obj("coin_packs").AddComponent<coin_pack_instantiation>();
		for (int n = 0; n < 5; n++) Set(packs, "position" + (n + 1), lanes[n]);
		// This is the template under the inactive Prefabs holder, not a live pack.
		packs.Cash = cash;
	}
}
