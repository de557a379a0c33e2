using System;
using UnityEngine;

/// <summary>
/// Plays one level on the Unity stand-in: builds its scene, buys an eyeball tower as a player
/// would, then runs frames until the level ends, printing wave, life and brain as they change.
/// </summary>
public static class Program {

	public static void Main()
	{
		UnityEngine.Random.InitState(7);
		Level.Camera();
		Level.Prices();
		GameObject road = Level.Path(new Vector2(-6, 0), new Vector2(0, 0), new Vector2(6, 0));
		GameObject ship = Level.Spaceship(Level.Enemies(), -7, 0);
		GameObject[] towers = new GameObject[4];
		GameObject plotPrefab = Host.Prefab(Level.Plot(towers));
		towers[1] = Host.Prefab(Level.EyeballTower(plotPrefab));
		SetWave[] waves = {
			Level.Wave(Level.Group(0, 3), Level.Group(1, 2)),
			Level.Wave(Level.Group(1, 4), Level.Group(2, 2))
		};
		Manager manager = Level.Manager(road, new[] { ship }, waves, 5, 120);
		GameObject plot = (GameObject)UnityEngine.Object.Instantiate(plotPrefab, new Vector3(0, 1.8f, 0), Quaternion.identity);

		Host.Step();
		Host.Click(plot);
		Host.Step(20);
		Host.Click(Level.Child(plot, "PickUpUI/Choose1"));
		string last = "";
		for (int frame = 0; frame < 30000 && !Manager.levelEnd; frame++) {
			Host.Step();
			string hud = "wave " + manager.waveTxt.text + "  life " + manager.lifeTxt.text + "  brain " + manager.brainTxt.text;
			if (hud != last) {
				Console.WriteLine(Time.time.ToString("0.00").PadLeft(7) + "s  " + hud);
				last = hud;
			}
		}
		Console.WriteLine("Result: " + (Manager.levelEnd ? Manager.gameStatus : "unfinished"));
	}
}
