/*
 * Plays the build flow through a plot's picker. A click opens the picker, and a choice charges
 * brain at once. After a build effect, the plot is replaced by the tower at the plot's position. A
 * choice that is locked or too dear leaves both the plot and brain unchanged. Both tests start
 * from World.Scene and a plot from NewPlot, and step the host between clicks so animations can
 * run.
 */
using UnityEngine;
using Xunit;
using static Level;

/// <summary>Building a tower on a plot.</summary>
public class BuildTests : World {

	[Fact]
	public void ChosenTowerReplacesThePlotAndCostsItsPrice()
	{
		// With 150 brain and every tower unlocked, the picker is expected to show sprite 3 of
		// chooseTW_UI. The second test expects sprite 1 with 130 brain and two towers locked.
		Scene(brain: 150);
		GameObject plot = NewPlot(2, 2);
		// One step first, so the new plot has started before it is clicked.
		Host.Step();
		Host.Click(plot);
		GameObject picker = Child(plot, "PickUpUI");
		// 20 frames of 0.02 s let the picker grow to its full scale of 1.
		Host.Step(20);
		Assert.True(picker.activeSelf);
		Assert.Equal(1f, picker.transform.localScale.x);
		Assert.Same(picker.GetComponent<BuildPlace_UI>().chooseTW_UI[3], picker.GetComponent<SpriteRenderer>().sprite);

		Host.Click(Child(plot, "PickUpUI/Choose1"));
		// Choose1 is the eyeball tower: 150 going to 50 means it costs 100, taken at the click
		// before any stepping.
		Assert.Equal(50, Manager.brain);
		Host.Step(25);
		Assert.True(Child(plot, "BuildFX").activeSelf);
		Assert.True(plot.GetComponent<AudioSource>().isPlaying);
		Assert.False(picker.activeSelf);
		// The plot removes itself once the build effect ends; StepUntil gives up after 40 frames
		// and returns false.
		Assert.True(Host.StepUntil(() => plot == null, 40));
		GameObject tower = GameObject.Find("EyeballTower");
		Assert.Equal(2f, tower.transform.position.x);
		Assert.Equal(2f, tower.transform.position.y);
	}

	[Fact]
	public void ShortOfBrainOrLockedNothingIsBuiltAndAClickOutsideCloses()
	{
		Scene(brain: 130);
		Manager.laserTW_On = Manager.bomberTW_On = false;
		GameObject plot = NewPlot(2, 2);
		Host.Step();
		Host.Click(plot);
		Host.Step(20);
		GameObject picker = Child(plot, "PickUpUI");
		Assert.Same(picker.GetComponent<BuildPlace_UI>().chooseTW_UI[1], picker.GetComponent<SpriteRenderer>().sprite);

		// Choose2 is clicked while the laser is locked, then Choose1 with 90 brain, below the
		// eyeball's price of 100 seen above; neither may build or charge.
		Host.Click(Child(plot, "PickUpUI/Choose2"));
		Manager.brain = 90;
		Host.Click(Child(plot, "PickUpUI/Choose1"));
		Host.Step(100);
		Assert.Equal(90, Manager.brain);
		Assert.NotNull(GameObject.Find("BuildPlace"));
		Assert.Null(GameObject.Find("EyeballTower"));

		// Close hides the picker again once its shrink has played.
		Host.Click(Child(plot, "PickUpUI/Close"));
		Host.Step(20);
		Assert.False(picker.activeSelf);
	}
}
