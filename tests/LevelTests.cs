/*
 * Plays whole levels built by World.Scene or by hand with the Level helpers. The ship descends,
 * counts down, drops each wave's groups and leaves. Enemies follow the waypoints, costing a life
 * at the end or paying brain when killed. A last life lost or a last wave cleared ends the level
 * with the lose or win pop-up. Time is driven by Host.Step and Host.StepUntil, kills are made by
 * setting hp to 0, and results are read from Manager's static fields, so every test relies on
 * World's constructor having reset them.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Level;

/// <summary>Waves, walking enemies, win and lose.</summary>
public class LevelTests : World {

	[Fact]
	public void WavesDescendCountDownDropTheirGroupsAndFollowEachOther()
	{
		// Group(kind, count): the first wave drops two cowboys (kind 0) and a bandit (kind 1); the
		// second drops one enemy of kind 2.
		Scene(brain: 0, life: 10, Wave(Group(0, 2), Group(1, 1)), Wave(Group(2, 1)));
		Spaceship s = ship.GetComponent<Spaceship>();
		Assert.Equal("MoveDown", s.status);
		// The start button shows once the ship has come down to a y between 0.5 and 1.1.
		Assert.True(Host.StepUntil(() => s.bttnStart.activeSelf, 200));
		Assert.InRange(s.transform.position.y, 0.5f, 1.1f);
		Host.Step(75);
		// After 75 more frames the countdown reads about 1.5 and the bar's Time parameter is 4,
		// with no enemy dropped yet.
		Assert.InRange(s.countTime, 1.4f, 1.6f);
		Assert.Equal(4, GameObject.Find("CountdownBar").GetComponent<Animator>().GetInteger("Time"));
		Assert.Empty(Manager.enemyList);

		// The first enemy drops without a click and the start button hides; the second comes 42
		// frames later.
		Assert.True(Host.StepUntil(() => Manager.enemyList.Count == 1, 150));
		Assert.False(s.bttnStart.activeSelf);
		Host.Step(42);
		Assert.Equal(2, Manager.enemyList.Count);
		Assert.True(Host.StepUntil(() => s.status == "MoveUp", 100));
		Enemy[] e = Manager.enemyList.Select(o => o.GetComponent<Enemy>()).ToArray();
		Assert.Equal(new[] { "Cowboy", "Cowboy", "Bandit" }, e.Select(x => x.enemyKind));
		Assert.All(e, x => Assert.Equal(0, x.numWalkPath));
		// The first cowboy's maxHp is expected between 10/1.6 and 15/1.6.
		Assert.InRange(e[0].maxHp, 10 / 1.6f, 15 / 1.6f);
		Assert.Equal("1/2", manager.waveTxt.text);

		Assert.True(Host.StepUntil(() => s.status == "Stop", 200));
		Host.Step(10);
		Assert.Equal(1, Manager.wave);
		// Killing all three enemies while the ship has stopped moves on to wave 2 within 3 frames.
		// The brain reads 11: at 4 per cowboy (seen in the next test), the bandit pays 3.
		foreach (Enemy x in e) {
			x.hp = 0;
		}
		Host.Step(3);
		Assert.Equal("2/2", manager.waveTxt.text);
		Assert.Equal("MoveDown", s.status);
		Assert.Equal("11", manager.brainTxt.text);

		Assert.True(Host.StepUntil(() => s.bttnStart.activeSelf, 200));
		Host.Step();
		// Clicking start cuts the countdown short: status becomes Delay with countTime 1 at once.
		Host.Click(s.bttnStart);
		Assert.Equal("Delay", s.status);
		Assert.Equal(1, s.countTime);
		Assert.True(Host.StepUntil(() => Manager.enemyList.Count == 1, 100));
		Enemy raider = Manager.enemyList[0].GetComponent<Enemy>();
		// The kind-2 enemy's maxHp must lie between 100/1.6 and 120/1.6, and it pays 20 brain.
		Assert.InRange(raider.maxHp, 50 * 2 / 1.6f, 60 * 2 / 1.6f);
		Assert.Equal(20, raider.brainReward);
	}

	[Fact]
	public void EnemiesWalkByTheWaypointsAndCostALifeOrPayWhenKilled()
	{
		Scene(brain: 0, life: 10);
		Enemy bandit = Drop(1);
		Host.Step();
		// After one step the bandit heads for the first waypoint (-6, 0), within 0.45 (1.5 times
		// 0.3).
		Assert.True(Vector2.Distance(bandit.reachPoint, new Vector2(-6, 0)) <= 0.3f * 1.5f);
		Assert.True(Host.StepUntil(() => bandit.desCount == 1, 100));
		Assert.True(Vector2.Distance(bandit.reachPoint, new Vector2(0, 0)) <= 0.3f * 1.5f);
		// Walking off the end destroys the bandit, takes one life and shakes the camera; the life
		// text catches up on the next frame.
		Assert.True(Host.StepUntil(() => bandit == null, 600));
		Assert.Equal(9, Manager.life);
		Assert.True(GameObject.Find("Main Camera").GetComponent<CameraShaking>().shake > 0);
		Host.Step();
		Assert.Equal("9", manager.lifeTxt.text);

		Enemy cowboy = Drop(0);
		Host.Step();
		cowboy.hp = 0;
		Host.Step();
		// A cowboy killed from a brain of 0 pays 4.
		Assert.Equal(4, Manager.brain);
		GameObject body = GameObject.Find("CowboyDeath");
		// CreateGem is sent by hand, as the death animation's event would send it, and must leave
		// a Gem.
		body.SendMessage("CreateGem");
		Assert.NotNull(GameObject.Find("Gem"));
	}

	[Fact]
	public void AnEnemyWalksAsFarInASecondAtAnyFrameRate()
	{
		Scene(brain: 0, life: 10);
		Enemy bandit = Drop(1);
		Assert.True(Host.StepUntil(() => bandit.desCount == 1, 100));
		Vector2 start = bandit.transform.position;
		Host.Step(50);
		Vector2 middle = bandit.transform.position;
		// 50 frames at 0.02 s and 25 at 0.04 s each make one second, so the bandit must cover the
		// same distance to one decimal place.
		Host.frameTime = 0.04f;
		Host.Step(25);
		Assert.Equal(Vector2.Distance(start, middle), Vector2.Distance(middle, bandit.transform.position), 1);
	}

	[Fact]
	public void ABobbingObjectStaysWithinHalfItsHeightOfWhereItStood()
	{
		// This test needs no level. The arrow stands at y = 1 with a bob height of 0.2, so over
		// 200 frames y must stay within 1 ± 0.1 and reach at least 0.95 and 1.05.
		GameObject arrow = Obj("Arrow", null, 0, 1);
		UpAndDown_Moving bob = arrow.AddComponent<UpAndDown_Moving>();
		bob.height = 0.2f;
		bob.speed = 3;
		float[] ys = Enumerable.Range(0, 200).Select(i => { Host.Step(); return arrow.transform.position.y; }).ToArray();
		Assert.InRange(ys.Min(), 0.899f, 0.95f);
		Assert.InRange(ys.Max(), 1.05f, 1.101f);
	}

	[Fact]
	public void LifeAtZeroShowsTheLosePopUpAndFreezesTheGame()
	{
		Scene(brain: 0, life: 1);
		Drop(1);
		// One life and a bandit that walks through end the level. Two more frames let the pop-up
		// take its sprite, hide NextLevel, stop time and swap the music.
		Assert.True(Host.StepUntil(() => Manager.levelEnd, 600));
		Host.Step(2);
		GameObject popUp = GameObject.Find("WinLosePopUp");
		Assert.Equal("Lose", Manager.gameStatus);
		Assert.Same(popUp.GetComponent<WinLosePopUp_UI>().LosePopUp, popUp.GetComponent<SpriteRenderer>().sprite);
		Assert.False(Child(popUp, "NextLevel").activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.Same(manager.audioLose, popUp.GetComponent<AudioSource>().clip);
		Assert.True(popUp.GetComponent<AudioSource>().isPlaying);
		Assert.False(manager.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void LosingTheLastEnemyOfTheLastWaveStaysALoss()
	{
		// mapActivated[2] starts false so the test can check that a loss leaves it locked, even
		// when that loss also removes the last enemy of the last wave.
		MapManager.mapName = "Map1";
		MapManager.mapActivated[2] = false;
		Scene(brain: 0, life: 1, Wave(Group(1, 1)));
		Assert.True(Host.StepUntil(() => Manager.levelEnd, 1500));
		Host.Step(10);
		Assert.Equal("Lose", Manager.gameStatus);
		Assert.False(MapManager.mapActivated[2]);
	}

	[Fact]
	public void TheLastWaveWinsOnlyOnceEveryShipIsDone()
	{
		Level.Camera();
		GameObject road = Path(new Vector2(-6, 0), new Vector2(0, 0), new Vector2(6, 0));
		GameObject[] enemies = Enemies();
		// Two ships share one last wave: ship 0 drops one bandit, ship 1 drops two.
		GameObject[] ships = { Spaceship(enemies, -7, 0), Spaceship(enemies, -7, 3) };
		SetWave last = Wave(Group(1, 1));
		// Keeps Wave's own entry for ship 0 and adds one for ship 1 with its own group.
		last.spaceshipActivated = new[] { last.spaceshipActivated[0], new SetSpaceShip { spaceshipNumber = 1, enemy = new[] { Group(1, 2) } } };
		Level.Manager(road, ships, new[] { last }, 10, 0);
		Spaceship first = ships[0].GetComponent<Spaceship>(), second = ships[1].GetComponent<Spaceship>();
		Assert.True(Host.StepUntil(() => first.bttnStart.activeSelf, 300));
		Host.Step();
		Host.Click(first.bttnStart);
		Assert.True(Host.StepUntil(() => first.status == "MoveUp", 100));
		Host.Step();
		// Killing ship 0's only enemy must not win while ship 1 has yet to drop.
		Manager.enemyList[0].GetComponent<Enemy>().hp = 0;
		Host.Step(5);
		Assert.False(Manager.levelEnd);
		Assert.True(Host.StepUntil(() => second.status == "MoveUp", 300));
		Host.Step();
		// Once ship 1 is leaving, clearing its enemies must win within 5 frames.
		Manager.enemyList.ForEach(e => e.GetComponent<Enemy>().hp = 0);
		Assert.True(Host.StepUntil(() => Manager.levelEnd, 5));
		Assert.Equal("Win", Manager.gameStatus);
	}

	[Fact]
	public void LastWaveClearedWinsAndUnlocksTheNextMap()
	{
		// A win on Map1 is expected to unlock map index 2.
		MapManager.mapName = "Map1";
		MapManager.mapActivated[2] = false;
		Scene(brain: 0, life: 10, Wave(Group(1, 1)));
		Assert.True(Host.StepUntil(() => Manager.enemyList.Count == 1, 400));
		Host.Step();
		Assert.False(Manager.levelEnd);
		Manager.enemyList[0].GetComponent<Enemy>().hp = 0;
		Assert.True(Host.StepUntil(() => Manager.levelEnd, 5));
		Host.Step(2);
		GameObject popUp = GameObject.Find("WinLosePopUp");
		Assert.Equal("Win", Manager.gameStatus);
		Assert.Same(popUp.GetComponent<WinLosePopUp_UI>().winPopUp, popUp.GetComponent<SpriteRenderer>().sprite);
		Assert.True(Child(popUp, "NextLevel").activeSelf);
		Assert.Same(manager.audioWin, popUp.GetComponent<AudioSource>().clip);
		Assert.True(MapManager.mapActivated[2]);

		// Retried loads the named scene; after one step the level's Manager is gone.
		Obj("Retry").AddComponent<RetryButton>().Retried("Map1");
		Host.Step();
		Assert.Equal("Map1", Application.loadedLevelName);
		Assert.Null(GameObject.Find("Manager"));
	}
}
