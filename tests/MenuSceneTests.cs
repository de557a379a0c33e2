/*
 * Tests menu scripts set on bare objects with box colliders, driven by Input.mousePosition and
 * Host.Click. The world map hides locked maps, highlights the one under the mouse, and walks the
 * figure to a chosen map before loading it. Text buttons grow under the mouse and then load, quit
 * or resume. The pause, speed and sound buttons change Time.timeScale and AudioListener.pause. The
 * figure's destination is kept in the static Soldier_MapWorld.originPoint, which World's
 * constructor clears.
 */
using UnityEngine;
using Xunit;
using static Level;

/// <summary>Main menu, world map, pause, speed, sound and quit.</summary>
public class MenuSceneTests : World {

	[Fact]
	public void WorldMapOpensOnlyUnlockedMapsAndWalksThere()
	{
		Obj("MapManager").AddComponent<MapManager>();
		Obj("WorldMap").AddComponent<WorldMap_Manager>();
		GameObject figure = Obj("Figure");
		figure.AddComponent<Rigidbody2D>();
		Soldier_MapWorld walker = figure.AddComponent<Soldier_MapWorld>();
		walker.speed = 100;
		MapChoose[] maps = new MapChoose[2];
		for (int i = 0; i < 2; i++) {
			// Map0 at (-3, 2) is the tutorial and starts unlocked; Map1 at (0, 2) is locked, so
			// its black cover stays on.
			GameObject o = Obj("Map" + i, null, 3 * i - 3, 2);
			Box(o, 1, 1);
			maps[i] = o.AddComponent<MapChoose>();
			maps[i].mapNum = i;
			maps[i].mapName = i == 0 ? "Tutorial" : "Map1";
			maps[i].blackBG = Obj("Black", o.transform);
			maps[i].mouseOverBG = Obj("Over", o.transform, 0, 0, false);
			maps[i].objSldMon = figure;
		}
		Host.Step();
		Assert.False(maps[0].blackBG.activeSelf);
		Assert.True(maps[1].blackBG.activeSelf);

		// Hovering the locked map shows no highlight, and clicking it leaves the figure standing.
		Input.mousePosition = new Vector3(0, 2, 0);
		Host.Step();
		Assert.False(maps[1].mouseOverBG.activeSelf);
		Host.Click(maps[1].gameObject);
		Host.Step(50);
		Assert.Equal("Stand", walker.status);
		Input.mousePosition = new Vector3(-3, 2, 0);
		Host.Step();
		Assert.True(maps[0].mouseOverBG.activeSelf);
		Input.mousePosition = new Vector3(9, 9, 0);
		Host.Step();
		Assert.False(maps[0].mouseOverBG.activeSelf);

		// Clicking the tutorial sends the figure there at speed 100; the scene loads only after it
		// arrives, within 200 frames.
		Host.Click(maps[0].gameObject);
		Assert.True(Host.StepUntil(() => Application.loadedLevelName != null, 200));
		Assert.Equal("Tutorial", Application.loadedLevelName);
		Assert.Equal("Tutorial", MapManager.mapName);

		// The next world map's figure starts on the island it walked to.
		GameObject again = Obj("Figure");
		again.AddComponent<Rigidbody2D>();
		again.AddComponent<Soldier_MapWorld>();
		Host.Step();
		Assert.Equal(new Vector3(-3, 2, 0), again.transform.position);
	}

	[Fact]
	public void TextButtonsGrowUnderTheMouseAndLoadQuitOrResume()
	{
		GameObject[] b = new GameObject[3];
		string[] next = { "WorldMap", "Exit", "Resume" };
		for (int i = 0; i < 3; i++) {
			b[i] = Obj("Text" + i, null, 0, 3 * i);
			Box(b[i], 2, 1);
			b[i].AddComponent<SpriteRenderer>();
			TextButton t = b[i].AddComponent<TextButton>();
			t.sizeSpeed = 0.02f;
			t.nextMap = next[i];
		}
		Level.Camera();
		PauseButton pause = Obj("PauseButton").AddComponent<PauseButton>();
		pause.PauseMenu_PopUp = Obj("PauseMenu", null, 0, 0, false);
		// With the mouse over it, button 0 grows to 1.1 within 11 frames, and it returns to 1
		// within 10 once the mouse moves off.
		Host.Step(11);
		Assert.Equal(1.1f, b[0].transform.localScale.x);
		Input.mousePosition = new Vector3(9, 9, 0);
		Host.Step(10);
		Assert.Equal(1f, b[0].transform.localScale.x);

		// Resume must close the pause menu, Exit must request quit, and WorldMap must load that
		// scene on the next step.
		pause.Paused();
		Host.Click(b[2]);
		Assert.False(pause.PauseMenu_PopUp.activeSelf);
		Host.Click(b[1]);
		Assert.True(Application.quitRequested);
		Host.Click(b[0]);
		Host.Step();
		Assert.Equal("WorldMap", Application.loadedLevelName);
	}

	[Fact]
	public void PauseSpeedSoundAndEscape()
	{
		Scene(brain: 0);
		PauseButton pause = GameObject.Find("PauseButton").GetComponent<PauseButton>();
		GameObject buttons = Obj("Buttons");
		buttons.AddComponent<Animator>();
		SpeedButton speed = buttons.AddComponent<SpeedButton>();
		SoundButton sound = buttons.AddComponent<SoundButton>();
		Enemy bandit = Drop(1);
		Host.Step(5);

		// A press doubles timeScale. A second press, then pause and unpause, are expected to leave
		// it at 1.
		speed.SpeedButton_Press();
		Host.Step();
		Assert.Equal(2, Time.timeScale);
		speed.SpeedButton_Press();
		pause.Paused();
		Host.Step();
		Assert.True(pause.PauseMenu_PopUp.activeSelf);
		Vector3 at = bandit.transform.position;
		// While paused, the bandit must not move at all.
		Host.Step(10);
		Assert.Equal(at, bandit.transform.position);
		pause.Paused();
		Host.Step();
		Assert.Equal(1, Time.timeScale);

		sound.SoundButton_Press();
		Assert.True(AudioListener.pause);
		sound.SoundButton_Press();
		Assert.False(AudioListener.pause);

		// With the level ended, pausing does nothing, and Escape requests quit.
		Manager.levelEnd = true;
		pause.Paused();
		Assert.False(pause.PauseMenu_PopUp.activeSelf);
		Host.PressKey(KeyCode.Escape);
		Host.Step();
		Assert.True(Application.quitRequested);
	}
}
