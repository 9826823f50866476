// Does Unity's part for the level scene "gamelevel1": creates its objects, sets the fields the
// inspector would, sends Start, runs frames and prints what the player sees.
// Usage: dotnet run --project example -- CAR LEVEL
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class LevelScene
{
	/// <summary>
	/// The GameObject constructor adds the object to the scene list, and an inactive object is
	/// skipped by FindObjectOfType.
	/// </summary>
	public static GameObject Make(string name, bool active = true)
	{
		var g = new GameObject(name);
		g.SetActive(active);
		return g;
	}

	// Levels 0 to 10 (10 has no briefing), level i's timer 20 + 2i seconds, its spawn point at x = 100i; cars 0 and 1.
	public static game_manager Load(int car, int level)
	{
		PlayerPrefs.SetInt("selectedcar", car);
		PlayerPrefs.SetInt("level", level);
		// LoadScene empties the object list, so it must come before any object is created. The
		// prefs are already stored when Start is sent at the end.
		SceneManager.LoadScene("gamelevel1");
		var gm = Make("game_manager").AddComponent<game_manager>();
		(gm.levels, gm.spawnpoint, gm.chasecars, gm.levelTimers) = (new GameObject[11], new GameObject[11], new GameObject[11], new float[11]);
		for (int i = 0; i < 11; i++)
		{
			gm.levels[i] = Make("level " + i, false);
			(gm.spawnpoint[i] = Make("spawn point")).transform.position = new Vector3(100 * i, 0, 0);
			gm.levelTimers[i] = 20 + 2 * i;
			var chase = gm.chasecars[i] = Make("chase car");
			// Each chase car starts 80 units along z from its level's spawn point.
			chase.transform.position = new Vector3(100 * i, 0, 80);
			chase.AddComponent<Rigidbody>().isKinematic = true;
			// CanvasHealth is parented to the chase car so that Transform.Find on the chase car
			// can reach it.
			Make("CanvasHealth").transform.SetParent(chase.transform);
			var d = chase.AddComponent<damage>();
			(d.health, d.effect, d.chase_car, d.arrest) = (Make("health").AddComponent<Image>(), Make("effect", false), chase, Make("arrest", false));
		}
		gm.cars = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			var c = gm.cars[i] = Make("car " + i, false);
			// The tests show that damage counts only collisions with objects tagged "Player".
			c.tag = "Player";
			c.AddComponent<Rigidbody>().isKinematic = true;
			c.AddComponent<RCC_CarControllerV3>();
		}
		gm.timer = Make("timer").AddComponent<Text>();
		(gm.instruct, gm.instruct1, gm.fail, gm.pause, gm.rcc_canvas) = (Make("instruct", false), Make("instruct1", false), Make("fail", false), Make("pause", false), Make("rcc_canvas"));
		Make("RCC camera").AddComponent<RCC_Camera>();
		Make("minimap").AddComponent<NJG.Map>();
		// Start goes to the manager first and then to the chase cars; the player cars and levels
		// get none.
		gm.gameObject.SendMessage("Start");
		foreach (var c in gm.chasecars) c.SendMessage("Start");
		return gm;
	}

	static void Main(string[] args)
	{
		// Each frame advances 0.1 s at time scale 1, and no time passes while the scale is 0.
		Time.captureDeltaTime = 0.1f;
		var gm = Load(args.Length > 0 ? int.Parse(args[0]) : 0, args.Length > 1 ? int.Parse(args[1]) : 0);
		// Unity runs the scripts of the active level only.
		var chaseCar = gm.chasecars[Enumerable.Range(0, 11).First(i => gm.levels[i].activeSelf)];
		var playerCar = gm.cars[gm.selectedcar];
		// Only the manager and the active level's chase car receive Update.
		void Frame() { gm.gameObject.SendMessage("Update"); chaseCar.SendMessage("Update"); }

		Console.WriteLine($"briefing: instruct {gm.instruct.activeSelf}, instruct1 {gm.instruct1.activeSelf}; time scale {Time.timeScale}");
		Console.WriteLine($"camera follows {UnityEngine.Object.FindObjectOfType<RCC_Camera>().playerCar.gameObject.name}, minimap follows {UnityEngine.Object.FindObjectOfType<NJG.Map>().target.gameObject.name}, at {playerCar.transform.position}");
		gm.ok();
		for (int i = 0; i < 10; i++) Frame();
		Console.WriteLine($"ok pressed; after 10 frames the timer shows {gm.timer.text}");
		var dmg = chaseCar.GetComponent<damage>();
		// Each pass delivers one player collision and one frame, until the arrest panel shows.
		for (int hit = 1; !dmg.arrest.activeSelf; hit++)
		{
			chaseCar.SendMessage("OnCollisionEnter", new Collision { gameObject = playerCar });
			Frame();
			Console.WriteLine($"hit {hit}: chase car health {dmg.health.fillAmount}, arrest panel {dmg.arrest.activeSelf}");
		}
		while (!gm.fail.activeSelf) Frame();
		// One more frame after the fail panel appears, before the final state is printed.
		Frame();
		Console.WriteLine($"time out: timer shows {gm.timer.text}, fail panel {gm.fail.activeSelf}, time scale {Time.timeScale}, ads asked {AdsManager.Instance.adsShown}");
	}
}
