/*
 * Drives the full ride through its main paths: speed and steering, the endless and timed modes,
 * checkpoints, near passes, cash packs, crashes, the continue offer with its video, the pause and
 * camera buttons, and the sound flags. Each test calls Ride for a mode, places triggers, cars or
 * checkpoints in the bike's way, steps frames or presses drawn buttons, and checks the bike, GUI,
 * cameras, prefs, time scale and loaded level. Crash and Offer cover the usual crash-then-wait
 * sequence, so the later tests start from an open offer.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RideTests : RideScene
{
	static float Z(Component c) { return c.transform.position.z; }

	void Crash()
	{
		// A Car-tagged trigger three ahead in the bike's own lane is reached within ten steps.
		Trigger("Car", bike.transform.position.x, Z(bike) + 3);
		Engine.Step(10);
		Assert.True(bike.isCrash);
	}

	/// <summary>Waits out the 3 s after a crash (at half speed) until the continue offer opens.</summary>
	void Offer()
	{
		Engine.Step(370);
		Assert.True(gui.isWatchVideo);
	}

	[Fact]
	public void BikeAndCamerasFollowTheRideAndTheCrash()
	{
		Ride(1);
		Assert.True(cams.car_0.activeSelf);
		Assert.Same(cams.car_0.GetComponent<Animator>(), bike.animator);
		Assert.True(cams.cam_2.activeSelf);
		// Mode 1 with Cam_Position unset starts on the follow camera, not the on-bike camera.
		Assert.False(cams.cam_1.activeSelf);
		// The follow camera must keep this exact offset while the bike moves.
		Vector3 offset = cams.cam_2.transform.position - bike.transform.position;
		Engine.Step(60);
		Assert.True(Z(bike) > 40);
		Assert.Equal(offset, cams.cam_2.transform.position - bike.transform.position);

		// A changed Cam_Position is picked up on the next step without any button press, and 2
		// selects the on-bike camera.
		PlayerPrefs.SetInt("Cam_Position", 2);
		Engine.Step();
		Assert.True(cams.cam_1.activeSelf);
		Assert.False(cams.cam_2.activeSelf);

		Trigger("Car", 0, Z(bike) + 3);
		Engine.Step(10);
		Assert.True(bike.isCrash);
		Assert.False(cams.cam_1.activeSelf);
		Assert.True(cams.cam_Rag.activeSelf);
		var crashCam = cams.cam_Rag.GetComponent<camera_Follow>();
		Transform rider = bike.Rag_clone.GetComponent<impulse>().rg.transform;
		// After the crash, the ragdoll camera follows the thrown rider body, keeping the offset
		// the on-bike camera had to the bike.
		Assert.Same(rider, crashCam.target);
		Assert.Equal(cams.cam_1.transform.position - bike.transform.position, crashCam.offset);
		Engine.Step(30);
		Assert.True(rider.position.z > Z(bike) + 10);
		Assert.Equal(crashCam.offset, cams.cam_Rag.transform.position - rider.position);

		// Calling VideoAdd directly stands for a finished video, and it returns the view to the
		// on-bike camera.
		gui.VideoAdd();
		Engine.Step();
		Assert.True(cams.cam_1.activeSelf);
		Assert.False(cams.cam_Rag.activeSelf);
	}

	[Fact]
	public void EndlessRideRunsAtFiftyAndTheHudShowsIt()
	{
		// The saved Cash_In_Hand is expected to show on the HUD as 70.
		PlayerPrefs.SetInt("Cash_In_Hand", 70);
		Ride(1);
		Engine.Step(120);
		// Mode 1 holds 50, and covering about 100 in z over 120 steps fits 50 per second at the
		// 120 steps the lamp test reads as two seconds.
		Assert.Equal(50, bike.currentSpeed);
		Assert.InRange(Z(bike), 95, 105);
		Assert.True(Drawn("50"));
		Assert.True(Drawn("0.1"));
		Assert.True(Drawn("70"));
	}

	[Fact]
	public void TimedRideRacesToTopSpeedBrakesToThirtyFiveAndSteersWithinTheRoad()
	{
		Ride(2);
		// Mode 2 starts at 35 and rises only while up is held.
		Assert.Equal(35, bike.speed);
		// Holding up for 100 steps takes the speed from 35 to about 44; 600 more reach the top of
		// 100, and 100 steps of down bring it back near 35.
		Engine.Hold("up", 100);
		Assert.InRange(bike.currentSpeed, 44, 45);
		Engine.Hold("up", 600);
		Assert.Equal(100, bike.currentSpeed);
		Engine.Hold("down", 100);
		Assert.InRange(bike.currentSpeed, 34, 35);

		// Holding right moves the bike right, and a long hold is expected to stop it between 9 and
		// 10.5.
		Engine.Hold("right", 60);
		Assert.True(bike.transform.position.x > 1);
		Engine.Hold("right", 600);
		Assert.InRange(bike.transform.position.x, 9, 10.5f);

		// With isPC off the bike reads tilt and touches: a tilt of -1 steers back left, and a
		// touch held at the lower right raises the speed to about 40, which falls back to 35 once
		// the touch ends.
		bike.isPC = false;
		Engine.Tilt(-1);
		Engine.touches.Add(new Touch { position = new Vector2(1150, 100), fingerId = 3 });
		Engine.Step(60);
		Assert.True(bike.transform.position.x < 8);
		Assert.InRange(bike.currentSpeed, 40, 41);
		Engine.touches[0] = new Touch { position = new Vector2(1150, 100), fingerId = 3, phase = TouchPhase.Ended };
		Engine.Step(60);
		Assert.InRange(bike.currentSpeed, 34, 35);
	}

	[Fact]
	public void TimedClockShowsItsLastSecondsAndRunsOutIntoTheOffer()
	{
		// With only 7 s given, SEC appears once the clock runs low, and 4 is shown after 150
		// steps.
		Ride(2, 7);
		Assert.False(Drawn("SEC"));
		Engine.Step(150);
		Assert.True(Drawn("SEC"));
		Assert.True(Drawn("4"));
		// Seven seconds are about 420 steps: the bike is still moving at step 420 and has stopped
		// with the offer open by step 500.
		Engine.Step(270);
		Assert.True(bike.currentSpeed > 0);
		Assert.False(gui.isWatchVideo);
		Engine.Step(80);
		Assert.Equal(0, bike.currentSpeed);
		Assert.True(gui.isWatchVideo);
		Assert.True(Drawn("KEEP GOING!"));
	}

	[Fact]
	public void CheckpointsAddTimeAndLeapfrogByGrowingGaps()
	{
		Ride(2);
		// The 20-wide triggers span the road, so the bike rides through them.
		Box(roads.CheckPoint_1, new Vector3(20, 4, 1), true);
		Box(roads.CheckPoint_2, new Vector3(20, 4, 1), true);
		roads.CheckPoint_1.transform.position = new Vector3(0, 0, 10);
		roads.CheckPoint_2.transform.position = new Vector3(0, 0, 40);
		// Passing the first checkpoint adds time and moves the second to z 670; passing that one
		// moves the first to 740 and grows checkpointdistance to 830.
		Engine.Step(30);
		Assert.InRange(bike.TotalPlayTime, 39, 40);
		Assert.Equal(670, Z(roads.CheckPoint_2.transform));
		// The checkpoint is also expected to set the model's transition to 2.
		Assert.Equal(2, bike.animator.GetInteger("transition"));

		bike.transform.position = new Vector3(0, 0, 665);
		Engine.Step(10);
		Assert.Equal(740, Z(roads.CheckPoint_1.transform));
		Assert.Equal(830, roads.checkpointdistance);
	}

	[Fact]
	public void TimedNearPassesAddTimeAndEveryTenSetTheIncentive()
	{
		Ride(2);
		// In 30 steps the bike passes three of these triggers spaced 5 apart; 30 s minus about 0.5
		// s, plus three passes, lands between 32 and 33, so each pass adds about 1 s.
		for (int i = 1; i <= 10; i++) Trigger("near_box", 0, 5 * i);
		Engine.Step(30);
		Assert.Equal(3, bike.near_pass);
		Assert.InRange(bike.TotalPlayTime, 32, 33);
		// By the tenth pass the counter wraps to 0 and the incentive is set to 100.
		Engine.Step(60);
		Assert.Equal(0, bike.near_pass);
		Assert.Equal(100, bike.near_pass_incentive);
	}

	[Fact]
	public void EndlessNearPassAddsSpeedAndCashAndLightsTheTurboBelowTopSpeedOnly()
	{
		Ride(1);
		var turbo = bike.Fx_TurboBoost_B;
		Trigger("near_box", 0, 5);
		Engine.Step(10);
		// One endless-mode near pass adds 5 to the speed of 50 and 20 cash, and lights the turbo
		// for fewer than 130 steps.
		Assert.Equal(55, bike.speed);
		Assert.Equal(20, PlayerPrefs.GetInt("Cash_In_Hand"));
		Assert.True(turbo.activeSelf);
		Engine.Step(120);
		Assert.False(turbo.activeSelf);

		// At top speed a near pass adds neither speed nor cash.
		bike.speed = bike.topSpeed;
		Trigger("near_box", 0, Z(bike) + 5);
		Engine.Step(10);
		Assert.Equal(bike.topSpeed, bike.speed);
		Assert.Equal(20, PlayerPrefs.GetInt("Cash_In_Hand"));
	}

	[Fact]
	public void CashPacksAppearAheadAndPayOnPickupThenExpire()
	{
		Ride(1);
		var lanes = Lanes();
		var packs = Add<coin_pack_instantiation>("coin_packs");
		for (int n = 0; n < 5; n++) Set(packs, "position" + (n + 1), lanes[n]);
		var cash = Obj("Cash_pack", "Cash", Obj("Prefabs").transform);
		// A new Prefabs parent is made inactive so the template stays out of play, and only clones
		// match the (Clone) name searched below.
		cash.transform.parent.gameObject.SetActive(false);
		cash.AddComponent<Rigidbody>();
		Box(cash, Vector3.one, true);
		cash.AddComponent<coin_pack_fwdSpeed>().minSpeed = 10;
		packs.Cash = cash;

		// The spawner finds the player car between 400 and 420 steps, and the first pack appears
		// between steps 1015 and 1025, 140 to 151 ahead in one of the lanes.
		Engine.Step(400);
		Assert.False(packs.find_PlayerCar);
		Engine.Step(20);
		Assert.True(packs.find_PlayerCar);
		Engine.Step(595);
		Assert.Null(GameObject.Find("Cash_pack(Clone)"));
		Engine.Step(10);
		var pack = GameObject.Find("Cash_pack(Clone)");
		Assert.InRange(Z(pack.transform) - Z(bike), 140, 151);
		Assert.Contains(lanes, l => l.position.x == pack.transform.position.x);
		float z = Z(pack.transform);
		// A pack gains about 10 in z over 60 steps, matching a minSpeed of 10 at sixty steps a
		// second.
		Engine.Step(60);
		Assert.InRange(Z(pack.transform) - z, 9.5f, 10.5f);

		bike.transform.position = new Vector3(pack.transform.position.x, 0, Z(pack.transform) - 1.5f);
		// The pickup removes the pack at once, but the 100 reaches the saved cash only after 30
		// more steps; the displayed cash then counts up toward it.
		Engine.Step(10);
		Assert.Null(GameObject.Find("Cash_pack(Clone)"));
		Assert.Equal(0, PlayerPrefs.GetInt("Cash_In_Hand"));
		Engine.Step(30);
		Assert.Equal(100, PlayerPrefs.GetInt("Cash_In_Hand"));
		Engine.Step(10);
		Assert.InRange(gui.display_Cash, 10, 40);

		// At x 20 the bike misses the next pack, which is still there 2350 steps later and gone
		// 700 after that.
		bike.transform.position = new Vector3(20, 0, Z(bike));
		Engine.Step(600);
		pack = GameObject.Find("Cash_pack(Clone)");
		Engine.Step(2350);
		Assert.True(pack != null);
		Engine.Step(700);
		Assert.True(pack == null);
	}

	[Fact]
	public void CrashThrowsTheRiderOnceThenOffersAContinueAndSkipGivesGameOver()
	{
		Ride(1);
		var lanes = Lanes();
		var car = Car(0, 20, lanes);
		// A car 20 ahead in the same lane and facing the same way is hit from behind within 30
		// steps.
		Engine.Step(30);
		Assert.True(bike.isCrash);
		var rag = bike.Rag_clone;
		Engine.Step(5);
		// Later steps keep the same ragdoll clone, so one crash throws one rider.
		Assert.Same(rag, bike.Rag_clone);
		Assert.True(bike.Rag_clone.transform.GetChild(2).rigidbody.velocity.z > 40);
		// The crash halves the time scale, hides the bike model, and sets the hit car's minSpeed
		// to 10.
		Assert.Equal(0.5f, Time.timeScale);
		Assert.False(cams.car_0.activeSelf);
		Assert.Equal(10, car.minSpeed);

		Engine.Step(360);
		Assert.True(gui.isWatchVideo);
		// The offer shows a countdown, which reads 9 after the 365 steps since the crash.
		Assert.True(Drawn("9"));
		Press(gui.Skip);
		Assert.True(gui.isgameover);
		Assert.True(Drawn("GAME OVER"));
		// After GAME OVER the time scale stays 0.5 for 350 steps and is 0 by step 370, with a
		// single interstitial logged.
		Engine.Step(350);
		Assert.Equal(0.5f, Time.timeScale);
		Engine.Step(20);
		Assert.Equal(0, Time.timeScale);
		Assert.Single(Engine.log, l => l == "interstitial shown");
		// Leaving through menu loads game_menu_scene and restores the time scale to 1.
		Press(gui.menu);
		Assert.Equal("game_menu_scene", Engine.loadedLevel);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void FrontHitStopsThatCarAndSideLimitCrashesToo()
	{
		Ride(1);
		var car = Car(0, 30, Lanes());
		// Turned to face the bike, the car is hit from the front, and its minSpeed drops to 0
		// rather than 10.
		car.transform.rotation = Quaternion.Euler(0, 180, 0);
		Engine.Step(30);
		Assert.True(bike.isCrash);
		Assert.Equal(0, car.minSpeed);

		Engine.Reset();
		// A second fresh ride checks that a SideLimit wall across the road also counts as a crash.
		Ride(1);
		Box(Obj("SideLimit", "SideLimit"), new Vector3(30, 3, 1)).transform.position = new Vector3(0, 0, 10);
		Engine.Step(30);
		Assert.True(bike.isCrash);
	}

	[Fact]
	public void CountdownRunningOutGivesGameOverAndRestartReloadsTheRide()
	{
		Ride(1);
		Crash();
		Offer();
		// The countdown runs out between 1150 and 1210 steps after the offer opens.
		Engine.Step(1150);
		Assert.False(gui.isgameover);
		Engine.Step(60);
		Assert.True(gui.isgameover);
		Press(gui.restart);
		Assert.Equal("gameplay_1way", Engine.loadedLevel);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void WatchedVideoContinuesTheRideAtMostTwice()
	{
		Ride(2);
		// Starting off centre at x 2 shows that a continue puts the bike back on x 0.
		bike.transform.position = new Vector3(2, 0, 0);
		Crash();
		Offer();
		Press(gui.WatchVideo);
		// A watched video clears the crash, resets the speed to 35, keeps about 30 s of play time,
		// and restores the time scale to 1.
		Engine.Step();
		Assert.False(bike.isCrash);
		Assert.Equal(0, bike.transform.position.x);
		Assert.Equal(35, bike.speed);
		Assert.InRange(bike.TotalPlayTime, 29, 30);
		Assert.Equal(1, Time.timeScale);
		// A car five ahead just after the continue is expected to be passed with no crash.
		Trigger("Car", 0, Z(bike) + 5);
		Engine.Step(60);
		Assert.False(bike.isCrash);
		Engine.Step(150);

		Crash();
		Offer();
		Press(gui.WatchVideo);
		// The second video also continues the ride, but the third crash leads to game over with no
		// KEEP GOING! offer.
		Engine.Step(200);
		Assert.False(bike.isCrash);
		Crash();
		Engine.Step(370);
		Assert.True(gui.isgameover);
		Assert.False(Drawn("KEEP GOING!"));
	}

	[Fact]
	public void NoVideoShowsItsMessageThenGameOver()
	{
		Ride(1);
		// With no video ready, the no-video message shows, and game over follows 100 to 160 steps
		// later while the crash stands.
		video.videoReady = false;
		Crash();
		Offer();
		Press(gui.WatchVideo);
		Engine.Step();
		Assert.True(Drawn("AdMessageNOT") || gui.en_noVideoAd);
		Engine.Step(100);
		Assert.False(gui.isgameover);
		Engine.Step(60);
		Assert.True(gui.isgameover);
		Assert.True(bike.isCrash);
	}

	[Fact]
	public void PausePanelAndCameraButton()
	{
		Ride(1);
		Press(gui.pause);
		// Pause sets the time scale to 0, so 30 steps leave the bike where it was.
		Assert.Equal(0, Time.timeScale);
		float z = Z(bike);
		Engine.Step(30);
		Assert.Equal(z, Z(bike));
		Press(gui.resume);
		Assert.Equal(1, Time.timeScale);
		// Escape opens the pause panel, just as the pause button does.
		Engine.Press(KeyCode.Escape);
		Assert.True(gui.ispause);
		Press(gui.restart);
		Assert.Equal("gameplay_1way", Engine.loadedLevel);
		Assert.Equal(1, Time.timeScale);
		Engine.Press(KeyCode.Escape);
		Press(gui.menu);
		Assert.Equal("game_menu_scene", Engine.loadedLevel);
		Assert.Equal(1, Time.timeScale);

		// Each camera press cycles Cam_Position through 1, 2 and 0, and while isNeutral is set a
		// press changes nothing.
		foreach (int expected in new[] { 1, 2, 0 })
		{
			Press(gui.Camera_gui);
			Assert.Equal(expected, PlayerPrefs.GetInt("Cam_Position"));
		}
		bike.isNeutral = true;
		Press(gui.Camera_gui);
		Assert.Equal(0, PlayerPrefs.GetInt("Cam_Position"));
	}

	[Fact]
	public void SoundFlagsPlayOnlyWithSoundOnAndStopAlways()
	{
		PlayerPrefs.SetInt("Sound_state", 1);
		Ride(1);
		// Sound_state 1 keeps a play flag pending, and 0 lets it play and clears the flag.
		AudioSource coin = gui.sound_Coin.audio, engine = gui.sound_engine.audio;
		gui.play_Coin = true;
		Engine.Step();
		Assert.False(coin.isPlaying);
		Assert.True(gui.play_Coin);
		PlayerPrefs.SetInt("Sound_state", 0);
		Engine.Step();
		Assert.True(coin.isPlaying);
		Assert.False(gui.play_Coin);
		// The engine sound was started once by the ride, and setting play_Engine does not play it
		// again.
		Assert.Equal(1, engine.plays);

		gui.play_Engine = true;
		gui.play_ClockPickup = gui.play_BoostPickup = gui.play_ShieldPickup = gui.play_Shield_ON = gui.play_Boost_OFF = true;
		Engine.Step();
		Assert.Equal(1, engine.plays);
		foreach (GameObject s in new[] { gui.sound_ClockPickup, gui.sound_BoostPickup, gui.sound_ShieldPickup, gui.sound_Shield_ON, gui.sound_Boost_OFF })
			Assert.Equal(1, s.audio.plays);
		// Setting these flags again on the next step does not replay the sounds.
		gui.play_Shield_ON = gui.play_Boost_OFF = true;
		Engine.Step();
		Assert.Equal(1, gui.sound_Shield_ON.audio.plays);
		Assert.Equal(1, gui.sound_Boost_OFF.audio.plays);

		// The stop flags act even while Sound_state is 1.
		PlayerPrefs.SetInt("Sound_state", 1);
		gui.stop_Shield_ON = gui.stop_Engine = true;
		Engine.Step();
		Assert.False(gui.sound_Shield_ON.audio.isPlaying);
		Assert.False(engine.isPlaying);
	}
}
