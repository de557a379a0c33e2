/*
 * Checks melee between enemies dropped from the ship and soldiers placed on the path at y = 0.
 * Soldier builds one from World's prefab with fixed stats. The tests then follow status strings,
 * lockTarget and hp as frames pass. A cowboy stops and trades blows with the soldier it meets, a
 * bandit walks past, and a soldier regenerates and leaves a death prefab at zero hp.
 */
using UnityEngine;
using Xunit;

/// <summary>Enemies and soldiers fighting.</summary>
public class FightTests : World {

	/// <summary>A soldier standing at (x, 0) on the path, as its tower would set it up.</summary>
	SoldierMonster Soldier(float x, float atk)
	{
		GameObject o = (GameObject)Object.Instantiate(SoldierPrefab(), new Vector3(x, 0, 0), Quaternion.identity);
		SoldierMonster s = o.GetComponent<SoldierMonster>();
		s.maxHp = 100;
		s.minAtk = s.maxAtk = atk;
		// Every rate is 1, so hp moves in whole, predictable steps: in the second test 50 grows to
		// 51 over 55 frames.
		s.atkSpeed = s.regenDelay = s.regenDelayMain = s.regenPoint = 1;
		Host.Step();
		s.pinPoint = new Vector2(x, 0);
		return s;
	}

	[Fact]
	public void CowboyFightsTheSoldierItMeetsAndWalksOnWhenItLeaves()
	{
		Scene(brain: 0);
		SoldierMonster s = Soldier(-3, 1);
		// A regenPoint of 0 stops regeneration, so the soldier's hp falls by exactly the cowboy's
		// damage per hit.
		s.regenPoint = 0;
		Enemy cowboy = Drop(0);
		cowboy.maxHp = 100;
		// The cowboy walks right from the ship at x = -7 and must switch to Attack on meeting the
		// soldier at x = -3 within 400 frames.
		Assert.True(Host.StepUntil(() => cowboy.status == "Attack", 400));
		Assert.Same(s.gameObject, cowboy.lockTarget);
		Assert.True(Host.StepUntil(() => s.hp < 100, 100));
		Assert.Equal(100 - cowboy.damage, s.hp, 3);
		// The cowboy stops within 0.6 of the soldier, twice the soldier's 0.3 circle radius, with
		// zero horizontal velocity.
		Assert.True(Vector2.Distance(cowboy.transform.position, s.transform.position) <= 0.6f);
		Assert.Equal(0, cowboy.GetComponent<Rigidbody2D>().velocity.x);
		// 55 more frames, 1.1 s, are expected to bring exactly one more cowboy hit. The soldier's
		// attack of 1 leaves the cowboy at 99 or lower.
		Host.Step(55);
		Assert.Equal(100 - 2 * cowboy.damage, s.hp, 3);
		Assert.True(cowboy.hp <= 99);

		// Sent 4 units away, the soldier gives up the fight and leaves the cowboy's trigger.
		s.pinPoint = new Vector2(-3, 4);
		// Both sides return to Walk and the cowboy drops its lock; 50 frames later it is moving
		// right again.
		Assert.True(Host.StepUntil(() => cowboy.status == "Walk", 300));
		Assert.Equal("Walk", s.status);
		Assert.Null(cowboy.lockTarget);
		Host.Step(50);
		Assert.True(cowboy.GetComponent<Rigidbody2D>().velocity.x > 0);
	}

	[Fact]
	public void BanditNeverStopsAndASoldierRegeneratesAndDies()
	{
		Scene(brain: 0);
		// An attack of 0 with hp at 50 of 100 isolates regeneration: over 55 frames (1.1 s), with
		// delays and regenPoint of 1, it adds exactly one point.
		SoldierMonster s = Soldier(-3, 0);
		s.hp = 50;
		Enemy bandit = Drop(1);
		Host.Step(55);
		Assert.Equal(51, s.hp);
		// The bandit passes the soldier's x = -3 without stopping or locking on.
		Assert.True(Host.StepUntil(() => bandit.transform.position.x > -1, 400));
		Assert.Equal("Walk", bandit.status);
		Assert.Null(bandit.lockTarget);

		// At hp 0 the soldier is destroyed within one step, so the Unity-style null comparison
		// turns true, and a SoldierDeath object appears.
		s.hp = 0;
		Host.Step();
		Assert.True(s == null);
		Assert.NotNull(GameObject.Find("SoldierDeath"));
	}
}
