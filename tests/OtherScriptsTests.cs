/*
 * Exercises several of the smaller scene scripts, one test per area: the score counter and its
 * saved high score, the road zombies with their spawner and look-at, the sample scene's effect
 * buttons, camera stop, background toggle and drag rotation, the timed lamp, and a few one-off
 * scripts. Each test builds only the objects a script looks up by name or tag, steps the engine,
 * and then checks positions, saved prefs, drawn text or the log.
 */
using UnityEngine;
using Xunit;

public class OtherScriptsTests : SceneTest
{
	[Fact]
	public void ScoreCountsAndRaisesTheSavedHighScoreOnlyWhenBeaten()
	{
		// The saved high score starts at 2, so the first point must leave it alone and only the
		// third point may raise it to 3.
		PlayerPrefs.SetInt("highscore", 2);
		var score = Add<ScoreCount>("score");
		// Score is delivered with SendMessage, so the method is found by its name on the object
		// rather than called directly.
		score.gameObject.SendMessage("Score");
		Engine.Step();
		Assert.Equal(2, PlayerPrefs.GetInt("highscore"));
		// After one point, both the running count and the unchanged high score are expected on
		// screen.
		Assert.True(Drawn("1") && Drawn("2"));
		score.gameObject.SendMessage("Score");
		score.gameObject.SendMessage("Score");
		Engine.Step();
		Assert.Equal(3, PlayerPrefs.GetInt("highscore"));
		// After the third point, the count and the new high score both read 3, so that text is
		// drawn twice.
		Assert.Equal(2, Engine.drawn.FindAll(d => d.text == "3").Count);
	}

	[Fact]
	public void ZombiesSpawnWalkBackAndForthAndJumpAheadOfARightBox()
	{
		// The spawner is expected to place its clones at these two marker positions, which it
		// finds by these exact names.
		Obj("leftZomieInstant").transform.position = new Vector3(-5, 0, 40);
		Obj("rightZomieInstant").transform.position = new Vector3(5, 0, 40);
		Obj("player", "Player");
		var spawner = Add<InstantRoadZombies>("zombies");
		var walker = Add<leftZombieRoadInstant>("left_zombie");
		walker.speed = 1;
		walker.en_move = true;
		spawner.leftZombie = walker.gameObject;
		spawner.rightZombie = Add<rightZombieRoadInstant>("right_zombie").gameObject;
		Engine.Step();
		foreach (int round in new[] { 1, 2 })
		{
			// Raising both flags asks for one pair of clones, and the flag is expected to drop
			// after the spawn, so each round has to set it again.
			spawner.en_leftZombie = spawner.en_rightZombie = true;
			Engine.Step();
			Assert.Equal(new Vector3(-5, 0, 40), GameObject.Find("left_zombie(Clone)").transform.position);
			Assert.Equal(new Vector3(5, 0, 40), GameObject.Find("right_zombie(Clone)").transform.position);
			Assert.False(spawner.en_leftZombie);
			Object.Destroy(GameObject.Find("left_zombie(Clone)"));
			Object.Destroy(GameObject.Find("right_zombie(Clone)"));
			Engine.Step();
		}

		// At speed 1 the walker is expected to reach x of about 5 after 299 more steps and be back
		// near 0 after 300 more, so it walks back and forth.
		Engine.Step(299);
		Assert.InRange(walker.transform.position.x, 4.9f, 5.1f);
		Engine.Step(300);
		Assert.InRange(walker.transform.position.x, -0.1f, 0.1f);
		// With en_spawn set, the walker moves forward in z and lands between 10 and 11 after ten
		// steps.
		walker.en_spawn = true;
		Engine.Step(10);
		Assert.InRange(walker.transform.position.z, 10, 11);
		walker.en_spawn = false;
		// A RightBox six units ahead makes the walker jump about 100 forward in z within a single
		// step.
		Box(Obj("right_box", "RightBox"), Vector3.one).transform.position = walker.transform.position + new Vector3(0, 0, 6);
		Engine.Step();
		Assert.InRange(walker.transform.position.z, 110, 111);

		// From the origin, a target 10 across and 10 ahead gives a yaw of 45 degrees; the 5 of
		// height is expected to leave the pitch at zero.
		Obj("LeftHandZombie").transform.position = new Vector3(10, 5, 10);
		var looker = Add<Zombie_LookAt>("looker");
		Engine.Step();
		Assert.Equal(new Vector3(0, 45, 0), looker.transform.eulerAngles);
	}

	[Fact]
	public void SampleSceneSpawnsEffectsShowsTooltipsAndAnswersClicks()
	{
		var sample = Add<BL_SampleSceneGUI>("sample");
		// These are the expected heights of the eleven effect clones, one per button in draw
		// order.
		float[] heights = { 1.1f, 2.1f, 1.5f, 1.5f, 0, 1.5f, 1.5f, 1.5f, 1.5f, 1.5f, 0.5f };
		// The effects are assigned by reflection to fields named effect01 to effect11.
		for (int i = 1; i <= 11; i++) Set(sample, "effect" + i.ToString("00"), Obj("effect" + i));
		var cam = Obj("camera", "MainCamera");
		cam.AddComponent<Camera>();
		cam.transform.position = new Vector3(0, 0, -10);
		Engine.Step();
		for (int i = 0; i < 11; i++)
		{
			// Clicking 5 px inside the corner of the i-th drawn button is expected to spawn effect
			// i+1.
			Rect r = Engine.drawn.FindAll(d => d.kind == "Button")[i].rect;
			Engine.Click(r.x + 5, r.y + 5);
			Assert.Equal(heights[i], GameObject.Find("effect" + (i + 1) + "(Clone)").transform.position.y);
		}
		Engine.Step();
		Assert.True(Drawn("Blood_Splash04"));

		var target = Obj("target");
		Box(target, Vector3.one);
		var stop = target.AddComponent<BL_StopCAM>();
		stop.camAnim = cam.AddComponent<Animation>();
		stop.camAnim.Play();
		var bg = Obj("BG");
		Obj("BG_child", "Untagged", bg.transform);
		target.AddComponent<BL_VisibleBG>().BG = bg;
		// Seen from the camera at z -10, this screen point should hit the target box: the first
		// click stops the camera animation and hides the background and its child, and the second
		// click brings both back.
		Engine.Click(640, 400);
		Assert.False(stop.camAnim.isPlaying);
		Assert.False(bg.activeSelf || bg.transform.GetChild(0).gameObject.activeSelf);
		Engine.Click(640, 400);
		Assert.True(stop.camAnim.isPlaying && bg.transform.GetChild(0).gameObject.activeSelf);

		target.AddComponent<RotateObj>();
		// Dragging from (660,400) to (640,300) is expected to turn the target 90 degrees about z.
		Engine.Mouse(660, 400, true);
		Engine.Step();
		Engine.Mouse(640, 300, true);
		Engine.Step();
		Assert.Equal(new Vector3(0, 0, 90), target.transform.eulerAngles);
	}

	[Fact]
	public void LightsSwitchEveryTwoSecondsFromTwoSecondsOn()
	{
		var go = Obj("lamp");
		var lamp = go.AddComponent<Light>();
		lamp.enabled = false;
		go.AddComponent<lights>();
		// The lamp stays off through 110 steps and is on by 130, then flips after each further 120
		// steps, so 120 steps stand for the two seconds in the test name.
		Engine.Step(110);
		Assert.False(lamp.enabled);
		Engine.Step(20);
		Assert.True(lamp.enabled);
		Engine.Step(120);
		Assert.False(lamp.enabled);
		Engine.Step(120);
		Assert.True(lamp.enabled);
	}

	[Fact]
	public void SmallScripts()
	{
		Obj("Bikes_parent_container");
		var model = Obj("bike", "player_car").AddComponent<Animator>();
		// Normal_State is expected to reset the player model's transition from 2 to 0.
		model.SetInteger("transition", 2);
		var call = Add<animation_call>("animation_call");
		Engine.Step();
		call.Normal_State();
		Assert.Equal(0, model.GetInteger("transition"));

		var mover = Add<bike_test>("bike_test");
		// At ratio 0.5, four steps move the object 2 in z, so each step advances z by the ratio.
		mover.ratio = 0.5f;
		Engine.Step(4);
		Assert.Equal(2, mover.transform.position.z, 3);

		var counter = Add<Test>("test");
		// One step is expected to add one to i, clear such, and log 3.
		counter.i = 99;
		counter.such = true;
		Engine.Step();
		Assert.Equal(100, counter.i);
		Assert.False(counter.such);
		Assert.Equal("3", Engine.log[Engine.log.Count - 1]);

		var ray = Add<testRayCase>("ray");
		// The wall's near face sits at z 7.5, and the ray script is expected to log 6.5 after one
		// step.
		Box(Obj("wall"), new Vector3(4, 4, 1)).transform.position = new Vector3(0, 0, 8);
		Obj("shadow").AddComponent<Shadow_Rotation>();
		Engine.log.Clear();
		Engine.Step();
		Assert.Contains("6.5", Engine.log);
	}
}
