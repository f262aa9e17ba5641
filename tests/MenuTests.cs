/*
 * Checks the main menu's buttons, its quit dialog and its paid videos, then the driving menu car
 * and the traffic mode screen. An AdStandIn named and tagged UrewardMenu stands in for the video
 * service and reports back to the menu's object.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	menuGUI_Control menu;
	AdStandIn video;

	void Menu()
	{
		// isEarnCount is static, so it is reset to keep an earlier test's count out of this one.
		menuGUI_Control.isEarnCount = 0;
		menu = Add<menuGUI_Control>("menu");
		menu.gameObject.AddComponent<AudioSource>();
		video = Add<AdStandIn>("UrewardMenu", "UrewardMenu");
		video.reportTo = menu.gameObject;
		Engine.Step();
	}

	[Fact]
	public void MenuButtonsNavigateToggleSoundAndOpenAddresses()
	{
		Menu();
		Assert.True(menu.audio.isPlaying);
		Press(menu.sound_ON);
		Assert.Equal(1, PlayerPrefs.GetInt("Sound_state"));
		Assert.False(menu.audio.isPlaying);
		Engine.Step();
		Press(menu.sound_OFF);
		Assert.Equal(0, PlayerPrefs.GetInt("Sound_state"));
		Assert.True(menu.audio.isPlaying);
		Press(menu.rate);
		Press(menu.moregames);
		// Rate and more games each log one OpenURL line.
		Assert.Equal(2, Engine.log.FindAll(l => l.StartsWith("OpenURL ")).Count);
		Press(menu.Store);
		Assert.Equal("game_BikeSelection", Engine.loadedLevel);
		Press(menu.PlayBtn);
		Assert.Equal("game_Mode", Engine.loadedLevel);
		Assert.Equal(1, PlayerPrefs.GetInt("Route"));
	}

	[Fact]
	public void QuitDialogBlocksTheMenuUntilClosedAndItsYesQuits()
	{
		Menu();
		Engine.Press(KeyCode.Escape);
		Assert.True(Drawn("DO YOU WANT TO QUIT!"));
		// While the quit dialog is open, the menu's buttons load no level.
		Press(menu.PlayBtn);
		Press(menu.Store);
		Assert.Null(Engine.loadedLevel);
		Press(menu.no);
		Assert.False(menu.isquit);
		Engine.Press(KeyCode.Escape);
		Press(menu.yes);
		Assert.True(Engine.quitRequested);
	}

	[Fact]
	public void EarnCoinsPaysThreeVideosThenShowsTheNoAdMessage()
	{
		Menu();
		for (int i = 0; i < 3; i++)
		{
			Press(menu.earn_coins);
			// At the first, second and third press IsEarned reads 0, 1 and 2.
			Assert.Equal(i, PlayerPrefs.GetInt("IsEarned"));
			Engine.Step();
		}
		// Three paid videos add 600 cash in all.
		Assert.Equal(600, PlayerPrefs.GetInt("Cash_In_Hand"));
		Engine.Step();
		Press(menu.Hoverearn_coins);
		Assert.True(menu.en_NoAdMessage);
		// A click at 0, 0 dismisses the message.
		Engine.Click(0, 0);
		Assert.False(menu.en_NoAdMessage);

		menu.ResetCount();
		video.videoReady = false;
		Engine.Step();
		Press(menu.earn_coins);
		Engine.Step();
		Assert.True(menu.en_adNot);
		// With no video ready, the not-available note stays up past 140 frames, is gone by 160,
		// and adds no cash.
		Engine.Step(140);
		Assert.True(menu.en_adNot);
		Engine.Step(20);
		Assert.False(menu.en_adNot);
		Assert.Equal(600, PlayerPrefs.GetInt("Cash_In_Hand"));
	}

	[Fact]
	public void MenuCarDrivesAndTurnsItsWheelsButStandsStillWhilePaused()
	{
		var car = Add<menuCarSpeed>("menu_car");
		car.gameObject.AddComponent<Rigidbody>();
		var wheel = Obj("wheel", "Untagged", car.transform).transform;
		car.Wheel_transform = new[] { wheel };
		Engine.Step(61);
		// After 61 frames the car has moved to a z of about 5.
		Assert.InRange(car.transform.position.z, 4.9f, 5.1f);
		Assert.NotEqual(Quaternion.identity.w, wheel.localRotation.w);
		// With the time scale at 0 the car stays put and its wheel stops turning.
		Time.timeScale = 0;
		Quaternion turned = wheel.localRotation;
		Engine.Step(30);
		Assert.InRange(car.transform.position.z, 4.9f, 5.1f);
		Assert.Equal(turned.x, wheel.localRotation.x);
	}

	[Fact]
	public void TrafficModeButtonsStoreTheModeAndBackGoesToGameMode()
	{
		var modes = Add<ModeSelection>("traffic_mode");
		modes.gameObject.AddComponent<AudioSource>();
		Engine.Step();
		Press(modes.one_way);
		Assert.Equal(1, PlayerPrefs.GetInt("Traffic_mode"));
		Assert.Equal("gameplay_1way", Engine.loadedLevel);
		Press(modes.two_way);
		Assert.Equal(2, PlayerPrefs.GetInt("Traffic_mode"));
		// Back from the traffic mode screen returns to game_Mode, and so does Escape.
		Press(modes.Back);
		Assert.Equal("game_Mode", Engine.loadedLevel);
		Engine.loadedLevel = null;
		Engine.Press(KeyCode.Escape);
		Assert.Equal("game_Mode", Engine.loadedLevel);
	}
}
