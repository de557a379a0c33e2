/*
 * Plays the tutorial through TutorialManager's static tutorStatus. Info clicks advance the
 * screens. Then only the soldier tower can be built, and of its buttons only the flag and upgrade
 * respond. The upgrade ends the tutorial, unlocking the other towers and starting the ship. The
 * World field tutorial is set before Scene, which copies it onto the manager and locks the other
 * towers.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Level;

/// <summary>The tutorial, played step by step.</summary>
public class TutorialTests : World {

	[Fact]
	public void TutorialLeadsFromTheSoldierTowerToTheNormalGame()
	{
		tutorial = true;
		Scene(brain: 80, life: 10, Wave(Group(1, 1)));
		GameObject info = Obj("Tutorial");
		Box(info, 20, 20);
		TutorialManager tm = info.AddComponent<TutorialManager>();
		// Five highlight points and seven info screens, with only the first screen showing; both
		// plots start hidden.
		tm.hightLightPoint = Enumerable.Range(0, 5).Select(i => Obj("HighLight" + i, null, 0, 0, false)).ToArray();
		tm.screenInfo = Enumerable.Range(0, 7).Select(i => Obj("Info" + i, null, 0, 0, i == 0)).ToArray();
		tm.buildPlace = new[] { NewPlot(0, 2.2f), NewPlot(3, 2.2f) };
		tm.buildPlace[0].SetActive(false);
		tm.buildPlace[1].SetActive(false);
		tm.ui_Bar = Obj("UIBar");
		tm.ui_Buttons = new[] { Obj("Buttons", null, 0, 0, false) };
		tm.ui_Texts = new[] { manager.waveTxt.gameObject, manager.lifeTxt.gameObject };
		GameObject plot = tm.buildPlace[0];
		Input.mousePosition = new Vector3(0, 2.2f, 0);
		Host.Step();

		// Three clicks on the full-screen info box reach ClickBuildPlace, and the first already
		// hides the bar and texts.
		Host.Click(info);
		Assert.True(tm.screenInfo[1].activeSelf);
		Assert.False(tm.ui_Bar.activeSelf || manager.waveTxt.gameObject.activeSelf);
		Host.Click(info);
		Host.Click(info);
		Assert.Equal("ClickBuildPlace", TutorialManager.tutorStatus);
		Host.Step();
		Host.Click(plot);
		Host.Step();
		// Close and Choose1 are ignored at this stage: the picker stays open and brain stays at
		// 80.
		Host.Click(Child(plot, "PickUpUI/Close"));
		Host.Step(20);
		Assert.True(Child(plot, "PickUpUI").activeSelf);
		Host.Click(Child(plot, "PickUpUI/Choose1"));
		Assert.Equal(80, Manager.brain);
		Host.Click(Child(plot, "PickUpUI/Choose0"));
		Assert.Equal("ClickTower", TutorialManager.tutorStatus);
		Assert.True(Host.StepUntil(() => plot == null, 100));
		Host.Step(10);

		GameObject root = GameObject.Find("SoldierTower"), tower = Child(root, "Tower");
		Host.Click(root);
		Host.Step();
		// Sale is ignored, while SetFlag moves the tutorial on to SettingFlag.
		Host.Click(Child(tower, "Panel1/Sale"));
		Host.Click(Child(tower, "Panel1/SetFlag"));
		Assert.Equal("SettingFlag", TutorialManager.tutorStatus);
		Input.mousePosition = new Vector3(-2, 3, 0);
		Host.Step(2);
		Host.Click(tower);
		// Placing the flag is expected to leave brain at 120, and the next click on the tower
		// reaches ClickUpgrade.
		Assert.Equal(120, Manager.brain);
		Host.Click(root);
		Assert.Equal("ClickUpgrade", TutorialManager.tutorStatus);
		Host.Step();
		Host.Click(Child(tower, "Panel1/Upgrade"));
		Host.Step(2);
		// The upgrade ends the tutorial: brain reads 210, the eyeball is unlocked, the second
		// plot, bar and texts show, and the ship descends, while the tower itself remains.
		Assert.False(Manager.isTutorial);
		Assert.Equal(210, Manager.brain);
		Assert.True(Manager.eyeballTW_On);
		Assert.True(tm.buildPlace[1].activeSelf && tm.ui_Bar.activeSelf && manager.waveTxt.gameObject.activeSelf);
		Assert.Equal("MoveDown", ship.GetComponent<Spaceship>().status);
		Assert.NotNull(root);
	}

	[Fact]
	public void AReplayedTutorialWaitsForTheNormalGameWhateverTheLastSceneLeft()
	{
		tutorial = true;
		// A stale Start status left by a previous scene must not start the ship during a replayed
		// tutorial.
		Manager.gameStatus = "Start";
		Scene(brain: 80, life: 10, Wave(Group(1, 1)));
		Host.Step(10);
		Assert.Equal("Stop", ship.GetComponent<Spaceship>().status);
	}
}
