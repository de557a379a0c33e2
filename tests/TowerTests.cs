/*
 * Places one tower above the path with World.Build and checks its effect on enemies. It covers
 * eyeball bullets and split volleys, the laser's beam, the bomber's hovering bomb and splash, and
 * the soldier tower's rally point and flag. Standing makes still 100-hp enemies at chosen x, so
 * damage reads straight from hp. Other tests let enemies walk in from the ship at x = -7.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Level;

/// <summary>What each tower does to enemies.</summary>
public class TowerTests : World {

	/// <summary>Enemies of a kind standing at the given x on the path, 100 hp each.</summary>
	Enemy[] Standing(int kind, params float[] xs)
	{
		Enemy[] all = xs.Select(x => {
			Enemy e = Drop(kind);
			// Speed 0 keeps each enemy where it is placed; the step below lets them all start.
			e.speed = 0;
			e.maxHp = 100;
			e.transform.position = new Vector3(x, 0, 0);
			return e;
		}).ToArray();
		Host.Step();
		return all;
	}

	[Fact]
	public void EyeballShootsAnEnemyEnteringItsRange()
	{
		Scene(brain: 500);
		Build(1, 0, 1.8f);
		Enemy cowboy = Drop(0);
		cowboy.maxHp = 100;
		Host.Step();
		// The eyeball at (0, 1.8) first hits the walking cowboy between x = -2.2 and -1.5, for 3
		// to 5 damage.
		Assert.True(Host.StepUntil(() => cowboy.hp < 100, 600));
		Assert.InRange(cowboy.transform.position.x, -2.2f, -1.5f);
		Assert.InRange(100 - cowboy.hp, 3f, 5f);
	}

	[Fact]
	public void BulletHurtsOnlyItsTarget()
	{
		Scene(brain: 500);
		GameObject root = Build(1, 0, 5);
		Enemy[] e = Standing(1, -3, -1);
		GameObject prefab = Child(root, "Tower").GetComponent<ShootingTower>().bulletPrefab;
		// A bullet launched by hand over the first enemy but aimed at the second must pass the
		// first without hurting it.
		GameObject bullet = (GameObject)Object.Instantiate(prefab, new Vector3(-3, 0, 0), Quaternion.identity);
		bullet.GetComponent<Bullet>().target = e[1].gameObject;
		bullet.GetComponent<Bullet>().damage = 5;
		Assert.True(Host.StepUntil(() => bullet == null, 100));
		Assert.Equal(100, e[0].hp);
		Assert.Equal(95, e[1].hp);
	}

	[Fact]
	public void EyeballAbilityTogglesFromLevelTwoAndSplitsTheVolley()
	{
		Scene(brain: 500);
		GameObject root = Build(1, 0, 1.8f);
		ShootingTower tw = Child(root, "Tower").GetComponent<ShootingTower>();
		Host.Click(root);
		Host.Step();
		// At level 1 Ability leaves SingleTarget; after the upgrade it switches to MultipleTarget.
		Host.Click(Child(root, "Tower/Panel1/Ability"));
		Assert.Equal("SingleTarget", tw.twAbility);
		Host.Click(Child(root, "Tower/Panel1/Upgrade"));
		Host.Step(110);
		Host.Click(root);
		Host.Step();
		Host.Click(Child(root, "Tower/Panel2/Ability"));
		Assert.Equal("MultipleTarget", tw.twAbility);

		Enemy[] e = Standing(1, -1, 0, 1);
		// With three enemies in range, a volley hits exactly two, each for 2.5 to 4, and the third
		// stays untouched for 10 more frames.
		Assert.True(Host.StepUntil(() => e.Count(x => x.hp < 100) == 2, 100));
		Host.Step(10);
		Assert.Equal(2, e.Count(x => x.hp < 100));
		Assert.All(e.Where(x => x.hp < 100), x => Assert.InRange(100 - x.hp, 2.5f, 4f));
	}

	[Theory]
	[InlineData(1)]
	[InlineData(3)]
	public void AnEnemyEnteringRightAfterAKillInRangeIsShot(int n)
	{
		// Run for the eyeball (1) and the bomber (3): after the first target dies, an enemy moved
		// into range must still be attacked.
		Scene(brain: 500);
		Build(n, 0, 1.8f);
		Enemy[] e = Standing(0, -1, -6);
		Host.Step(2);
		e[0].hp = 0;
		Host.Step();
		e[1].transform.position = new Vector3(-1, 0, 0);
		Assert.True(Host.StepUntil(() => e[1].hp < 100, 300));
	}

	[Fact]
	public void LaserBeamsTheFirstEnemyInRangeUntilUpgradeOrNoEnemy()
	{
		Scene(brain: 500);
		GameObject root = Build(2, 0, 1.8f);
		GameObject beam = Child(root, "Tower/Laser");
		Enemy[] e = Standing(0, -1, 1);
		// The laser takes the enemy at -1 and deals 2 per tick, 98 then 96 after 30 more frames,
		// never touching the one at 1.
		Assert.True(Host.StepUntil(() => e[0].hp < 100, 60));
		Assert.True(beam.activeSelf);
		Assert.Equal(98, e[0].hp);
		Host.Step(30);
		Assert.Equal(96, e[0].hp);
		Assert.Equal(100, e[1].hp);

		Host.Click(root);
		Host.Step();
		// Upgrading turns the beam off while the tower builds. It comes back after, then goes off
		// within 3 frames once no enemy is left.
		Host.Click(Child(root, "Tower/Panel1/Upgrade"));
		Host.Step(2);
		Assert.False(beam.activeSelf);
		Host.Step(110);
		Assert.True(beam.activeSelf);
		e[0].hp = e[1].hp = 0;
		Host.Step(3);
		Assert.False(beam.activeSelf);
	}

	[Fact]
	public void BombHoversThenHurtsEveryHitboxWithinOneUnitOfItsTarget()
	{
		Scene(brain: 500);
		GameObject root = Build(3, 0, 1.8f);
		// Two enemies sit at x = -1, one raised to y = 0.8, and a third at 1.5. The splash reaches
		// one unit from the target, so the first two take the same 6 to 8 damage and the third,
		// 2.5 away, takes none.
		Enemy[] e = Standing(0, -1, -1, 1.5f);
		e[1].transform.position = new Vector3(-1, 0.8f, 0);
		Host.Step(2);
		GameObject bomb = GameObject.Find("Bomb");
		Host.Step(20);
		// For its first frames the bomb hovers at the tower's x = 0.
		Assert.Equal(0, bomb.transform.position.x);
		Assert.True(Host.StepUntil(() => bomb == null, 200));
		Assert.InRange(100 - e[0].hp, 6f, 8f);
		Assert.Equal(e[0].hp, e[1].hp);
		Assert.Equal(100, e[2].hp);
		Assert.NotNull(GameObject.Find("Explosion"));
	}

	[Fact]
	public void BombWhoseTargetIsGoneTakesTheNextOrExplodesWhereItIs()
	{
		Scene(brain: 500);
		GameObject root = Build(3, 0, 1.8f);
		Enemy[] e = Standing(0, -1, 1);
		Host.Step(2);
		// Killing the bomb's target makes it take the other enemy.
		e[0].hp = 0;
		Assert.True(Host.StepUntil(() => e[1].hp < 100, 200));
		// DestroyEffect is sent by hand to clear the first explosion, so the next Find sees only a
		// new one.
		GameObject.Find("Explosion").SendMessage("DestroyEffect");
		Assert.True(Host.StepUntil(() => GameObject.Find("Bomb") != null, 200));
		// With its second target gone and no other, the bomb explodes where it hovers, at x = 0.
		e[1].hp = 0;
		Assert.True(Host.StepUntil(() => GameObject.Find("Explosion") != null, 100));
		Assert.Equal(0, GameObject.Find("Explosion").transform.position.x);
	}

	[Fact]
	public void SoldierTowerRalliesItsSquadOffTheRoadAndMovesItByFlag()
	{
		Scene(brain: 500);
		GameObject root = Build(0, 0, 2.2f);
		GameObject tower = Child(root, "Tower");
		MonSpawnTower tw = tower.GetComponent<MonSpawnTower>();
		// The tower at (0, 2.2) settles on Auto1, since Auto0, 2.2 below it, lies on the road at y
		// = 0.
		Assert.True(Host.StepUntil(() => tw.spawnPoint != null, 20));
		Assert.Equal("Auto1", tw.spawnPoint.name);
		Host.Step();
		Assert.Equal(1, tower.GetComponent<Animator>().GetInteger("Status"));
		// The animation events are sent by hand, yielding two soldiers that end within 0.65 of the
		// rally point.
		tower.SendMessage("SpawnSoldierEvent");
		tower.SendMessage("IdelAnimEvent");
		SoldierMonster[] s = tw.monsterList.Select(o => o.GetComponent<SoldierMonster>()).ToArray();
		Assert.Equal(2, s.Length);
		Assert.True(Host.StepUntil(() => s.All(x => !x.walkingLock), 300));
		Assert.All(s, x => Assert.True(Vector2.Distance(x.transform.position, tw.spawnPoint.position) < 0.65f));

		// A dead soldier leaves the list and sets Status back to 0; after the 3 s spawnDelayMain
		// the tower is ready to spawn again.
		s[0].hp = 0;
		Host.Step(2);
		Assert.Single(tw.monsterList);
		Assert.Equal(0, tower.GetComponent<Animator>().GetInteger("Status"));
		Host.Step(140);
		Assert.True(Host.StepUntil(() => tower.GetComponent<Animator>().GetInteger("Status") == 1, 20));
		tower.SendMessage("SpawnSoldierEvent");
		Assert.Equal(2, tw.monsterList.Count);

		Host.Click(root);
		Host.Step();
		Host.Click(Child(root, "Tower/Panel1/SetFlag"));
		// With SetFlag active, a click at (2, 0) on the road is refused. One at (-2, 3) moves Pin
		// there and re-pins each soldier within 0.6.
		Input.mousePosition = new Vector3(2, 0, 0);
		Host.Step(2);
		Host.Click(tower);
		Assert.Equal("Auto1", tw.spawnPoint.name);
		Input.mousePosition = new Vector3(-2, 3, 0);
		Host.Step(2);
		Host.Click(tower);
		Assert.Equal("Pin", tw.spawnPoint.name);
		Assert.Equal(new Vector2(-2, 3), (Vector2)tw.spawnPoint.position);
		Assert.All(tw.monsterList, o => Assert.True(Vector2.Distance(o.GetComponent<SoldierMonster>().pinPoint, new Vector2(-2, 3)) < 0.6f));
	}
}
