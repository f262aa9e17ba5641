/*
 * Drives a Car_Control through simulated frames, checking its speed, steering, hits and pickups.
 * The car sits on a rigidbody with a box collider. Pickups and hits are made by dropping tagged
 * trigger boxes where the car stands. Build stores the prefs the car reads, wires a hidden
 * gameplayGUI and child objects into it, and steps one frame before each test acts.
 */
using UnityEngine;
using Xunit;

public class CarControlTests : SceneTest
{
	Car_Control car;
	gameplayGUI gui;

	void Build(int selectCar)
	{
		PlayerPrefs.SetInt("Select_Car", selectCar);
		var holder = Obj("gameplaygui");
		holder.SetActive(false);
		gui = holder.AddComponent<gameplayGUI>();
		var go = Obj("player_car");
		go.AddComponent<Rigidbody>();
		Box(go, new Vector3(2, 1.5f, 4));
		car = go.AddComponent<Car_Control>();
		car.isPC = true;
		car.gui_script = gui;
		car.HitFactor = 5;
		car.BonusTime = 4;
		car.tilt_LR = 10;
		car.Vehicle = Obj("body", "Untagged", go.transform).transform;
		car.Wheels = Obj("wheels", "Untagged", go.transform).transform;
		// Each public GameObject field whose name starts with F gets its own child object, so the
		// car never reads a null one.
		foreach (var f in typeof(Car_Control).GetFields())
			if (f.FieldType == typeof(GameObject) && f.Name.StartsWith("F")) f.SetValue(car, Obj(f.Name, "Untagged", go.transform));
		Engine.Step();
	}

	/// <summary>A trigger tagged as given where the car is, entered on the next step.</summary>
	GameObject Touch(string tag)
	{
		// The new object's name and tag are both the given tag.
		var go = Obj(tag, tag);
		go.transform.position = car.transform.position;
		Box(go, Vector3.one, true);
		// The new overlap is only found in a step's physics pass, so the car reacts within this
		// step.
		Engine.Step();
		return go;
	}

	[Fact]
	public void RacesToTheChosenTopSpeedBrakesToTheMinimumSteersAndScores()
	{
		Build(2);
		Engine.Step(120);
		// With no key held the car settles at 12, the same minimum that braking returns it to
		// below.
		Assert.Equal(12, car.currentSpeed);
		Engine.Hold("up", 500);
		Assert.Equal(52, car.currentSpeed);
		Assert.True(gui.PlayerScore > 0);
		Engine.Hold("down", 60);
		Assert.Equal(12, car.currentSpeed);

		Engine.Hold("right", 10);
		Assert.True(car.transform.position.x > 0);
		Assert.NotEqual(0, car.Vehicle.rotation.z);
		Engine.Hold("right", 60);
		// Seventy frames of right stop the car at x 8.5 however long the key is held past that
		// point.
		Assert.Equal(8.5f, car.transform.position.x);
	}

	[Fact]
	public void CoinsClockBoostAndShieldPickups()
	{
		Build(0);
		Touch("coin_Normal");
		Touch("coin_Special");
		// A normal and a special coin together add 6 to coin_count.
		Assert.Equal(6, PlayerPrefs.GetInt("coin_count"));
		Assert.True(Touch("back").activeSelf);
		Touch("clock");
		Engine.Step(30);
		// Thirty frames after the clock, the total play time equals the BonusTime of 4 set in
		// Build.
		Assert.Equal(4, car.TotalPlayTime);

		Touch("Boost");
		Engine.Step(30);
		// A single Boost pickup does not turn boost on. The second one does, and sets speed to 55.
		Assert.False(car.isBoost);
		Touch("Boost");
		Engine.Step(32);
		Assert.True(car.isBoost);
		Assert.Equal(55, car.speed);
		Touch("back");
		Assert.Equal(1, car.car_HitCount);
		// A back hit while boosted counts as one hit and raises coin_count from 6 to 16.
		Assert.Equal(16, PlayerPrefs.GetInt("coin_count"));
		Engine.Step(560);
		Assert.True(car.isBoost);
		Engine.Step(40);
		Assert.False(car.isBoost);
		Assert.False(car.isPowerBoost_car);

		Touch("Shield");
		Engine.Step(31);
		Assert.True(car.isShield);
		Engine.Step(590);
		Assert.True(car.isShield);
		Engine.Step(20);
		Assert.False(car.isShield);
	}

	[Theory]
	[InlineData(1, "back", 5)]
	[InlineData(1, "front", 0)]
	[InlineData(2, "front", 5)]
	public void HitsWithoutPowerUpSlowTheCar(int trafficMode, string tag, float slowdown)
	{
		PlayerPrefs.SetInt("Traffic_mode", trafficMode);
		Build(0);
		car.speed = 45;
		Engine.Step(2);
		float before = car.speed;
		Touch(tag);
		// The expected speed is the speed before the hit, less the slowdown, less one frame's
		// DecelerationFactor. With one-way traffic a front hit costs 0, so only the deceleration
		// shows.
		Assert.Equal(before - slowdown - car.DecelerationFactor, car.speed, 3);
	}
}
