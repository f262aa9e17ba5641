/*
 * Checks the garage (carSelection), game mode (Store) and traffic-independent screens by pressing
 * their buttons. It then reads the player prefs they write and the level they ask to load. Garage
 * sets up twelve inactive models as car_0 to car_11 and steps one frame before any press.
 */
using UnityEngine;
using Xunit;

public class MenuScreensTests : SceneTest
{
	carSelection Garage()
	{
		var garage = Add<carSelection>("garage");
		garage.gameObject.AddComponent<AudioSource>();
		for (int i = 0; i < 12; i++)
		{
			var model = Obj("bike_" + i);
			model.SetActive(false);
			Set(garage, "car_" + i, model);
		}
		Engine.Step();
		return garage;
	}

	[Fact]
	public void GarageBrowsesWrapsBuysAndSelects()
	{
		PlayerPrefs.SetInt("Cash_In_Hand", 10000);
		var garage = Garage();
		Assert.True(garage.car_0.activeSelf);
		// Left from choice 0 wraps to 11 and swaps which model is shown.
		Press(garage.left);
		Assert.Equal(11, garage.choice);
		Assert.True(garage.car_11.activeSelf);
		Assert.False(garage.car_0.activeSelf);
		Assert.True(Drawn("280000"));
		Press(garage.right);
		Press(garage.right);
		// Two presses of right from 11 wrap through 0 to 1.
		Assert.Equal(1, garage.choice);
		Assert.True(Drawn("20000"));

		Press(garage.Buy);
		// Bike 1 costs 20000, so with only 10000 cash the purchase changes nothing.
		Assert.Equal(0, PlayerPrefs.GetInt("P1"));
		Assert.Equal(10000, PlayerPrefs.GetInt("Cash_In_Hand"));
		Assert.Equal(0, PlayerPrefs.GetInt("Select_Car"));

		PlayerPrefs.SetInt("Cash_In_Hand", 25000);
		Press(garage.Buy);
		// With 25000 cash the purchase marks P1 as owned, leaves 5000 and selects bike 1.
		Assert.Equal(1, PlayerPrefs.GetInt("P1"));
		Assert.Equal(5000, PlayerPrefs.GetInt("Cash_In_Hand"));
		Assert.Equal(1, PlayerPrefs.GetInt("Select_Car"));
		// Buying alone loads no level.
		Assert.Null(Engine.loadedLevel);

		Press(garage.Select);
		Assert.Equal(2, PlayerPrefs.GetInt("Route"));
		Assert.Equal("game_Mode", Engine.loadedLevel);
	}

	[Fact]
	public void GarageOpensOnTheSavedBikeAndGoesBack()
	{
		PlayerPrefs.SetInt("P3", 1);
		PlayerPrefs.SetInt("Select_Car", 3);
		var garage = Garage();
		// Bike 3 is owned and was selected, so the garage opens on it.
		Assert.Equal(3, garage.choice);
		Assert.True(garage.car_3.activeSelf);
		Press(garage.Back);
		Assert.Equal("game_menu_scene", Engine.loadedLevel);
		// Cleared so that the Escape press must load the level again by itself.
		Engine.loadedLevel = null;
		Engine.Press(KeyCode.Escape);
		Assert.Equal("game_menu_scene", Engine.loadedLevel);
	}

	[Theory]
	[InlineData(1, "game_menu_scene")]
	[InlineData(2, "game_BikeSelection")]
	[InlineData(0, null)]
	public void GameModeBackFollowsTheRoute(int route, string level)
	{
		PlayerPrefs.SetInt("Route", route);
		var store = Add<Store>("store");
		store.gameObject.AddComponent<AudioSource>();
		Engine.Step();
		Press(store.Back);
		Assert.Equal(level, Engine.loadedLevel);
		Engine.loadedLevel = null;
		Engine.Press(KeyCode.Escape);
		Assert.Equal(level, Engine.loadedLevel);
	}

	[Fact]
	public void GameModeButtonsStoreTheModeAndLoadTrafficMode()
	{
		var store = Add<Store>("store");
		store.gameObject.AddComponent<AudioSource>();
		Engine.Step();
		Press(store.PowerUps);
		Assert.Equal(1, PlayerPrefs.GetInt("Game_mode"));
		Assert.Equal("game_TrafficMode", Engine.loadedLevel);
		Press(store.CarSelection);
		Assert.Equal(2, PlayerPrefs.GetInt("Game_mode"));
	}
}
