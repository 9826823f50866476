/*
 * Tests the game's scripts without the engine. Each test builds GameObjects, sets the fields the
 * inspector would, delivers Start, Update and collision messages through SendMessage, and then
 * checks fields, the loaded scene name, Time.timeScale or the ad counters. The constructor calls
 * Level.New, which clears the scene list and resets the clock before every test. PlayerPrefs,
 * QualitySettings, SystemInfo, AudioListener and AdsManager.Instance are static and are not reset,
 * so their values carry from one test to the next. Parallel runs are turned off so that tests
 * never share that static state at the same moment.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Level;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	/// <summary>
	/// xUnit creates a new instance for each test, so every test starts with an empty scene, a time
	/// scale of 1 and 0.125 s per frame.
	/// </summary>
	public GameTests() => New();

	[Fact]
	public void ChangeToLevel1_LoadsGameLevel1OnFirstFrame()
	{
		// One Update is enough; no Start is sent first.
		Add<CHANGE_TO_LEVEL1>().Send("Update");
		Assert.Equal("gamelevel1", LoadedScene);
	}

	[Fact]
	public void StartCut_FillsBarAQuarterASecondThenLoadsGameLevel1()
	{
		var cut = Add<start_cut>();
		(cut.loadingbar = Add<Image>()).fillAmount = 0;
		Time.timeScale = 0;
		cut.Send("Start");
		Assert.Equal(1, Time.timeScale);
		// 8 frames of 0.125 s make 1 s, which fills the bar to 0.25. Another 23 frames bring the
		// total to 3.875 s and the scene is still "test"; the 32nd frame, at 4 s, loads
		// gamelevel1.
		Frames(cut, 8);
		Assert.Equal(0.25f, cut.loadingbar.fillAmount);
		Frames(cut, 23);
		Assert.Equal("test", LoadedScene);
		Frames(cut, 1);
		Assert.Equal("gamelevel1", LoadedScene);
	}

	[Fact]
	public void CarShow_ShowsSelectedCarAndFastDoublesTime()
	{
		// With "selectedcar" at 1, only cars[1] may end up active.
		PlayerPrefs.SetInt("selectedcar", 1);
		var show = Add<car_show>();
		show.cars = Objects(2);
		show.Send("Start");
		Assert.True(show.cars[1].activeSelf);
		Assert.False(show.cars[0].activeSelf);
		show.fast();
		Assert.Equal(2, Time.timeScale);
	}

	[Fact]
	public void LevelStart_PlacesSelectedCarAndFreezesForBriefing()
	{
		// Level 3's timer is 20 + 2*3 = 26, which both timeLeft and startTime must hold.
		var gm = LevelScene.Load(1, 3);
		var car = gm.cars[1];
		Assert.True(car.activeSelf && gm.levels[3].activeSelf);
		Assert.False(gm.cars[0].activeSelf || gm.levels[0].activeSelf);
		Assert.Equal(gm.spawnpoint[3].transform.position, car.transform.position);
		Assert.Same(car.transform, UnityEngine.Object.FindObjectOfType<RCC_Camera>().playerCar);
		Assert.Same(car.transform, UnityEngine.Object.FindObjectOfType<NJG.Map>().target);
		// timeLeft is static, so it survives between tests and between managers.
		Assert.Equal(26, game_manager.timeLeft);
		Assert.Equal(26, gm.startTime);
		Assert.False(gm.rcc_canvas.activeSelf);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void LevelStart_ShowsEachLevelsBriefing()
	{
		for (int level = 0; level <= 10; level++)
		{
			var gm = LevelScene.Load(0, level);
			// Level 10 is in neither list, so it shows neither briefing.
			Assert.Equal(new[] { 3, 4, 5, 9 }.Contains(level), gm.instruct.activeSelf);
			Assert.Equal(new[] { 0, 1, 2, 6, 7, 8 }.Contains(level), gm.instruct1.activeSelf);
		}
	}

	[Fact]
	public void Ok_ClosesBriefingAndFreesTheCars()
	{
		var gm = LevelScene.Load(1, 3);
		// timeLeft is changed before ok so the test can check that ok resets it to level 3's 26.
		game_manager.timeLeft = 1;
		gm.cars[1].GetComponent<RCC_CarControllerV3>().speed = 5;
		gm.ok();
		Assert.False(gm.instruct.activeSelf || gm.instruct1.activeSelf);
		Assert.True(gm.rcc_canvas.activeSelf);
		Assert.False(gm.cars[1].GetComponent<Rigidbody>().isKinematic);
		Assert.Equal(0, gm.cars[1].GetComponent<RCC_CarControllerV3>().speed);
		// Only the active level's chase car is freed; level 0's chase car stays kinematic.
		Assert.False(gm.chasecars[3].GetComponent<Rigidbody>().isKinematic);
		Assert.True(gm.chasecars[0].GetComponent<Rigidbody>().isKinematic);
		Assert.Equal(26, game_manager.timeLeft);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void Countdown_ShowsTimeThenFailsWithOneAd()
	{
		var gm = LevelScene.Load(0, 0);
		gm.ok();
		// One frame of 0.125 s after ok: timeLeft drops from 20 to 19.875 while the text still
		// shows "20.0".
		Frames(gm, 1);
		Assert.Equal("20.0", gm.timer.text);
		Assert.Equal(19.875f, game_manager.timeLeft);
		Assert.False(gm.fail.activeSelf);
		// The ad count is read first because it carries over from earlier tests.
		int ads = AdsManager.Instance.adsShown;
		// 0.1 s runs out in the first of three 0.125 s frames; one extra ad over three frames
		// shows the ad is asked for once, not on every frame.
		game_manager.timeLeft = 0.1f;
		Frames(gm, 3);
		Assert.Equal(ads + 1, AdsManager.Instance.adsShown);
		Assert.Equal(0, Time.timeScale);
		Assert.False(gm.rcc_canvas.activeSelf);
		Assert.True(gm.fail.activeSelf);
	}

	[Fact]
	public void PauseAndResume()
	{
		var gm = LevelScene.Load(0, 0);
		gm.ok();
		gm.paused();
		Assert.True(gm.pause.activeSelf && AdsManager.Instance.bannerShown);
		Assert.False(gm.rcc_canvas.activeSelf);
		Assert.Equal(0, Time.timeScale);
		gm.resume();
		Assert.False(gm.pause.activeSelf || AdsManager.Instance.bannerShown);
		Assert.True(gm.rcc_canvas.activeSelf);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void SceneButtons_LoadTheirScenes()
	{
		// The manager here gets no Start; each button only has to load its scene, and after all of
		// them the time scale must be back to 1.
		var gm = Add<game_manager>();
		Time.timeScale = 0;
		foreach (var (press, scene) in new (Action, string)[] { (gm.back_to_main_menu, "loading"), (gm.restart, "startcutscene"),
			(gm.nextcomplete, "car_selection"), (gm.arrest, "cutsceneforarrest"), (Add<setting_funtionality>().close, "ui_test_scene") })
		{
			press();
			Assert.Equal(scene, LoadedScene);
		}
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void GetTimeLeft_GivesElapsedTime()
	{
		var gm = Add<game_manager>();
		gm.startTime = 60;
		game_manager.timeLeft = 12.5f;
		gm.GetTimeLeft();
		// 60 - 12.5 = 47.5, so timeOfCompletion is startTime minus timeLeft.
		Assert.Equal(47.5f, gm.timeOfCompletion);
	}

	[Fact]
	public void Damage_FourPlayerHitsArrestTheChaseCar()
	{
		var gm = LevelScene.Load(0, 0);
		UnityEngine.Object.FindObjectOfType<RCC_Camera>().transform.position = new Vector3(10, 0, 0);
		var d = gm.chasecars[0].GetComponent<damage>();
		// A collision with an untagged object leaves the health fill at 1.
		d.Send("OnCollisionEnter", new Collision { gameObject = Object() });
		Assert.Equal(1, d.health.fillAmount);
		// Three player hits leave 0.25, so each hit removes 0.25 and the fourth brings health to 0
		// and shows the arrest panel.
		for (int hit = 0; hit < 3; hit++) d.Send("OnCollisionEnter", new Collision { gameObject = Player });
		Frames(d, 1);
		Assert.Equal(0.25f, d.health.fillAmount);
		Assert.False(d.arrest.activeSelf);
		Assert.Equal(90, d.transform.Find("CanvasHealth").eulerAngles.y, 3);
		d.Send("OnCollisionEnter", new Collision { gameObject = Player });
		Frames(d, 1);
		Assert.True(d.effect.activeSelf && d.arrest.activeSelf && d.GetComponent<Rigidbody>().isKinematic);
	}

	[Fact]
	public void FailArea_PutsPlayerOnRespawnPoint()
	{
		var area = Add<fail_area>();
		area.respawnpoint = Object(true);
		area.respawnpoint.transform.position = new Vector3(1, 2, 3);
		area.respawnpoint.transform.eulerAngles = new Vector3(0, 90, 0);
		// The first trigger comes from an untagged object and must leave the car untouched.
		area.Send("OnTriggerEnter", Object(true).AddComponent<BoxCollider>());
		var car = Player.AddComponent<RCC_CarControllerV3>();
		car.speed = 30;
		area.Send("OnTriggerEnter", car.gameObject.AddComponent<BoxCollider>());
		Assert.Equal(new Vector3(1, 2, 3), car.transform.position);
		Assert.Equal(90, car.transform.eulerAngles.y);
		Assert.Equal(0, car.speed);
	}

	[Fact]
	public void Marker_TurnsDampedTheShortWayTowardStoredLevelsChaseCar()
	{
		// With level 1 stored, the marker aims at chase_cars[1] at (1, 0, 10), a heading of
		// atan2(1, 10) = 5.71 degrees.
		PlayerPrefs.SetInt("level", 1);
		var marker = Add<MarkerLookAtPlayer>();
		marker.chase_cars = Objects(2);
		marker.chase_cars[0].transform.position = new Vector3(-10, 0, 0);
		marker.chase_cars[1].transform.position = new Vector3(1, 0, 10);
		marker.transform.eulerAngles = new Vector3(0, 350, 0);
		marker.Send("Start");
		Frames(marker, 1);
		// Starting from 350, the short way to 5.71 passes through 360/0, so after one frame the
		// heading lies above 350 or below 5.7.
		Assert.True(marker.transform.eulerAngles.y is > 350 or < 5.7f);
		Frames(marker, 40);
		Assert.Equal(5.71f, marker.transform.eulerAngles.y, 2);
		// With the target gone, the heading must stay at 5.71 over five more frames.
		marker.chase_cars[1] = null;
		Frames(marker, 5);
		Assert.Equal(5.71f, marker.transform.eulerAngles.y, 2);
	}

	[Fact]
	public void Waypoints_GroundTriggerFreezesAndDisablesCollider()
	{
		var point = Add<waypoints>();
		var body = point.gameObject.AddComponent<Rigidbody>();
		var box = point.gameObject.AddComponent<BoxCollider>();
		// A Player trigger must leave the collider enabled; only an object tagged "ground" freezes
		// the body.
		point.Send("OnTriggerEnter", Player.AddComponent<BoxCollider>());
		Assert.True(box.enabled);
		var ground = Object(true);
		ground.tag = "ground";
		point.Send("OnTriggerEnter", ground.AddComponent<BoxCollider>());
		Assert.Equal(RigidbodyConstraints.FreezeAll, body.constraints);
		Assert.False(box.enabled);
	}

	/// <summary>
	/// The rows pair values on each side of the boundaries 256/257, 512/513, 1024, 2048/2049. A -1
	/// stands for the size left out of that row, and -1 for both sizes must leave the label
	/// unchanged. The expected labels include their trailing spaces.
	/// </summary>
	[Theory]
	[InlineData(256, 4096, "LOW ")]
	[InlineData(4096, 1024, "LOW ")]
	[InlineData(257, -1, "MEDIUM ")]
	[InlineData(-1, 2048, "MEDIUM ")]
	[InlineData(513, -1, "HIGH")]
	[InlineData(-1, 2049, "HIGH")]
	[InlineData(-1, -1, "kept")]
	public void Settings_RecommendsFromMemorySizes(int graphics, int system, string label)
	{
		(SystemInfo.graphicsMemorySize, SystemInfo.systemMemorySize) = (graphics, system);
		var settings = Add<setting_funtionality>();
		settings.RecomendedSettings = Add<UILabel>();
		settings.RecomendedSettings.text = "kept";
		settings.Send("Start");
		Assert.Equal(label, settings.RecomendedSettings.text);
	}

	[Fact]
	public void Settings_QualityAndSoundButtons()
	{
		var s = Add<setting_funtionality>();
		(s.high, s.medium, s.low, s.on_sound, s.off_sound) = (Object(), Object(), Object(), Object(), Object());
		// Each press must set quality 5, 3 or 0 and leave exactly its own mark active.
		foreach (var (press, quality, mark) in new (Action, int, GameObject)[] { (s.highset, 5, s.high), (s.mediumset, 3, s.medium), (s.lowset, 0, s.low) })
		{
			press();
			Assert.Equal(quality, QualitySettings.GetQualityLevel());
			Assert.Equal(new[] { mark }, new[] { s.high, s.medium, s.low }.Where(m => m.activeSelf));
		}
		// Turning sound off pauses the listener and swaps which sound button is shown.
		s.turn_sound_off();
		Assert.True(AudioListener.pause && s.on_sound.activeSelf && !s.off_sound.activeSelf);
		s.turn_sound_on();
		Assert.False(AudioListener.pause || s.on_sound.activeSelf || !s.off_sound.activeSelf);
	}
}
