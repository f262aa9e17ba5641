/*
 * Checks traffic cars and road sections inside a built ride: lane choice by the saved
 * Traffic_mode, speed matching, road edges, stacking, recycling of passed cars, and moving road
 * sections. Cars come from Car on the five lanes from Lanes, and each test reads positions and
 * minSpeed after a fixed number of steps.
 */
using UnityEngine;
using Xunit;

public class TrafficAndRoadTests : RideScene
{
	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	public void TrafficTakesALaneByTrafficModeAndDrivesAtItsSpeed(int mode)
	{
		// Mode 1 snaps each car onto a lane; in mode 2, cars marked isRotation face back on the
		// right half and the others face forward on the left.
		PlayerPrefs.SetInt("Traffic_mode", mode);
		Ride(1);
		var lanes = Lanes();
		var cars = new traffic_fwd[8];
		for (int i = 0; i < cars.Length; i++) cars[i] = Car(0, 100 + 20 * i, lanes);
		Engine.Step(61);
		for (int i = 0; i < cars.Length; i++)
		{
			traffic_fwd car = cars[i];
			float x = car.transform.position.x;
			if (mode == 1) Assert.Contains(lanes, l => l.position.x == x);
			else if (car.isRotation) Assert.True(x > 0 && car.transform.forward == Vector3.back);
			else Assert.True(x < 0.1f && car.transform.forward.z > 0.99f);
			// Removing 10 units along the car's own heading should bring it back to its start row
			// of 100 + 20 i, whichever way it faces.
			Assert.InRange(car.transform.position.z - car.transform.forward.z * 10, 99.5f + 20 * i, 100.5f + 20 * i);
		}
	}

	[Fact]
	public void FasterCarTakesTheSlowerSpeedAndCarsStayOnTheRoad()
	{
		Ride(1);
		var lanes = Lanes();
		var ahead = Car(0, 100, lanes);
		var behind = Car(0, 95, lanes);
		var wide = Car(9, 200, lanes);
		Engine.Step();
		// The car 5 behind in the same lane is raised to 20, and within two steps the test expects
		// behind at 10 and ahead at 20.
		behind.minSpeed = 20;
		Engine.Step(2);
		Assert.Equal(10, behind.minSpeed);
		Assert.Equal(20, ahead.minSpeed);
		// A car placed at x 9 is expected to be pulled in to x 8.
		Assert.Equal(8, wide.transform.position.x);
	}

	[Fact]
	public void CarPlacedOnAnotherMovesTwentyPastIt()
	{
		Ride(1);
		var lanes = Lanes();
		var below = Car(0, 100, lanes);
		var above = Car(0, 100, lanes);
		above.transform.position = new Vector3(0, 5, 100);
		above.isRayCast_down = true;
		// The downward check finds the car below and moves the upper car 20 ahead, down to 0.1,
		// clearing the flag.
		Engine.Step(2);
		Assert.False(above.isRayCast_down);
		Assert.InRange(above.transform.position.z - below.transform.position.z, 19.5f, 20.5f);
		Assert.Equal(0.1f, above.transform.position.y, 3);
	}

	[Fact]
	public void PassedCarComesBack330AheadOfThePlayer()
	{
		Ride(1);
		var car = Car(3.6f, 5, Lanes());
		// A car the bike has passed comes back 315 to 331 ahead within ten more steps.
		Engine.Step(20);
		Assert.InRange(car.transform.position.z, 5, 10);
		Engine.Step(10);
		Assert.InRange(car.transform.position.z - bike.transform.position.z, 315, 331);
	}

	[Fact]
	public void EnteringARoadSectionMovesTheNextOneOn()
	{
		Ride(1);
		// The sections are 100 long, and section 1 spans -50 to 50, so entering it moves section 2
		// to 50; section 3 follows to 150 once the bike reaches section 2.
		roads.z_factor = 100;
		var sections = new GameObject[15];
		for (int n = 1; n <= 14; n++)
		{
			sections[n] = Obj("RoadPatch" + n.ToString("00"), "track" + n.ToString("00"));
			sections[n].transform.position = new Vector3(0, 0, 5000 + n * 100);
			Box(sections[n], new Vector3(20, 1, 100), true).center = new Vector3(0, 0, 50);
			Set(roads, "RoadPatch" + n.ToString("00"), sections[n]);
		}
		sections[1].transform.position = new Vector3(0, 0, -50);
		Engine.Step();
		Assert.Equal(50, sections[2].transform.position.z);
		Assert.Equal(5300, sections[3].transform.position.z);
		Engine.Step(60);
		Assert.Equal(150, sections[3].transform.position.z);

		// Section 14 spans 6400 to 6500, so entering it wraps around and moves section 1 to 6500.
		bike.transform.position = new Vector3(0, 0, 6410);
		Engine.Step();
		Assert.Equal(6500, sections[1].transform.position.z);
	}
}
