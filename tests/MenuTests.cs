/*
 * Runs every tower through one menu cycle, parameterised by tower index, script type name and
 * refund percentage. The cycle opens and closes the panel, fails an upgrade short of brain, pays
 * for two upgrades, then sells. The script is looked up by name in the game's assembly and held as
 * dynamic, so towerLevel, maxSpawn and monsterList are read without a shared type.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Level;

/// <summary>Every tower's menu, upgrade and sale.</summary>
public class MenuTests : World {

	[Theory]
	[InlineData(0, "MonSpawnTower", 50)]
	[InlineData(1, "ShootingTower", 40)]
	[InlineData(2, "LaserTower", 40)]
	[InlineData(3, "BomberTower", 40)]
	public void MenuOpensUpgradesAndSells(int n, string script, int refundPercent)
	{
		Scene(brain: 1000);
		// Holds the tower's three level prices: Build pays price[0], and the two upgrades pay
		// price[1] and price[2].
		int[] price = new[] { TowerManager.soldierTW_Price, TowerManager.eyeballTW_Price, TowerManager.laserTW_Price, TowerManager.bomberTW_Price }[n];
		GameObject root = Build(n, 0, 2.2f);
		dynamic tw = Child(root, "Tower").GetComponent(typeof(Manager).Assembly.GetType(script));
		GameObject range = Child(root, "Tower/Radius"), panel = Child(root, "Tower/Panel1");
		Host.Step(5);
		if (n == 0) {
			Child(root, "Tower").SendMessage("SpawnSoldierEvent");
		}

		Host.Click(root);
		Host.Step(20);
		Assert.True(panel.activeSelf);
		Assert.Equal(1f, panel.transform.localScale.x);
		// Only the three shooting towers show a range circle when opened; the soldier tower's
		// stays hidden.
		Assert.Equal(n != 0, range.activeSelf);
		Host.Click(panel);
		Host.Step(20);
		Assert.False(panel.activeSelf);
		Assert.False(range.activeSelf);
		if (n != 0) {
			Host.Click(root);
			// For the shooting towers, the mouse leaving through the Outside child also hides the
			// range.
			Host.Click(Child(root, "Tower/Outside"));
			Assert.False(range.activeSelf);
		}

		// One brain short, the click must neither upgrade nor charge, so the level stays at 1.
		Manager.brain = price[1] - 1;
		Host.Click(root);
		Host.Step();
		Host.Click(Child(root, "Tower/Panel1/Upgrade"));
		Host.Step(110);
		Assert.Equal(1, tw.towerLevel);
		Manager.brain = 1000;
		Host.Click(Child(root, "Tower/Panel1/Upgrade"));
		Assert.Equal(1000 - price[1], Manager.brain);
		Host.Step(20);
		Host.Click(root);
		// While the second upgrade is still building, clicking the tower must not open the next
		// panel.
		Assert.False(Child(root, "Tower/Panel2").activeSelf);
		Host.Step(90);
		Assert.Equal(2, tw.towerLevel);
		if (n == 0) {
			Assert.Equal(3, tw.maxSpawn);
			Assert.All(tw.monsterList, (System.Action<GameObject>)(o => Assert.Equal(30, o.GetComponent<SoldierMonster>().maxHp)));
		}
		Host.Click(root);
		Host.Step();
		Host.Click(Child(root, "Tower/Panel2/Upgrade"));
		Host.Step(110);
		Host.Click(root);
		Host.Step();
		Host.Click(Child(root, "Tower/Panel3/Upgrade"));
		Host.Step(110);
		Assert.Equal(3, tw.towerLevel);
		Assert.Equal(1000 - price[1] - price[2], Manager.brain);

		GameObject[] soldiers = n == 0 ? ((System.Collections.Generic.List<GameObject>)tw.monsterList).ToArray() : new GameObject[0];
		Host.Click(Child(root, "Tower/Panel3/Sale"));
		// The sale refunds the percentage of all three prices, truncated by integer division:
		// prices summing to 301 at 40 % give 12040 / 100 = 120.
		Assert.Equal(1000 - price[1] - price[2] + price.Sum() * refundPercent / 100, Manager.brain);
		Host.Step(2);
		Assert.True(root == null);
		// The sold tower leaves a plot at its own height of 2.2, and any soldier tower's soldiers
		// go with it.
		Assert.Equal(2.2f, GameObject.Find("BuildPlace").transform.position.y);
		Assert.All(soldiers, s => Assert.True(s == null));
	}
}
