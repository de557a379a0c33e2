/*
 * Base class for every test class. Its constructor resets the static engine and game state. Scene
 * then uses the Level helpers to build a level: a road from x = -6 to 6, one ship, four tower
 * prefabs and a manager. Build, NewPlot and Drop add plots, towers and enemies as a player or the
 * ship would, and the tower builders wire each tower's scripts, panels and buttons. Tower indices
 * 0 to 3 stand for soldier, eyeball, laser and bomber throughout.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Level;

// The engine's state is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene and builds the level the example builds: enemies walk
/// along y = 0 from x = -6 to 6 and drop from a ship at (-7, 0).
/// </summary>
public abstract class World {
	protected GameObject ship, plotPrefab;
	/// <summary>
	/// Filled by Scene in tower order; Build finds a new tower by its prefab's name.
	/// </summary>
	protected GameObject[] towers = new GameObject[4];
	protected Manager manager;
	/// <summary>
	/// Read by Scene; a test sets it before calling Scene to start in tutorial mode.
	/// </summary>
	protected bool tutorial;

	protected World()
	{
		// xUnit creates a new instance for each test, so this reset runs before every one; with
		// parallel runs disabled above, no two tests touch the statics at once.
		Host.Clear();
		Host.frameTime = 0.02f;
		Soldier_MapWorld.originPoint = null;
		// A fixed seed makes random stats and delays repeat from run to run.
		Random.InitState(1);
		Manager.enemyList.Clear();
		Manager.isTutorial = false;
		Manager.gameStatus = null;
		RoadDetection.onRoad = false;
	}

	/// <summary>A wave without ships: the level waits, and the test brings the enemies.</summary>
	protected static SetWave Idle = new SetWave { spaceshipActivated = new SetSpaceShip[0] };

	protected Manager Scene(int brain, int life = 10, params SetWave[] waves)
	{
		Level.Camera();
		Prices();
		GameObject road = Path(new Vector2(-6, 0), new Vector2(0, 0), new Vector2(6, 0));
		ship = Spaceship(Enemies(), -7, 0);
		// The plot prefab takes the towers array and each tower prefab takes the plot. The array
		// is filled after the plot gets it, but the plot holds the same array object, so it sees
		// all four towers.
		plotPrefab = Host.Prefab(Plot(towers));
		towers[0] = Host.Prefab(SoldierTower(plotPrefab));
		towers[1] = Host.Prefab(EyeballTower(plotPrefab));
		towers[2] = Host.Prefab(LaserTower(plotPrefab));
		towers[3] = Host.Prefab(BomberTower(plotPrefab));
		// Without waves the level gets Idle, so nothing drops unless a test calls Drop.
		manager = Level.Manager(road, new[] { ship }, waves.Length == 0 ? new[] { Idle } : waves, life, brain);
		manager.SetIsTutorial = tutorial;
		// In tutorial mode only the soldier tower starts unlocked.
		manager.setEyeballTW_On = manager.setLaserTW_On = manager.setBomberTW_On = !tutorial;
		Host.Step();
		return manager;
	}

	protected GameObject NewPlot(float x, float y)
	{
		return (GameObject)Object.Instantiate(plotPrefab, new Vector3(x, y, 0), Quaternion.identity);
	}

	/// <summary>Buys tower n (soldier, eyeball, laser, bomber) on a new plot, and steps until it stands.</summary>
	protected GameObject Build(int n, float x, float y)
	{
		GameObject plot = NewPlot(x, y);
		// Puts the mouse over the plot, clicks it, steps so the picker opens, then clicks the
		// choice. The plot disappearing within 100 frames marks the build as done.
		Input.mousePosition = new Vector3(x, y, 0);
		Host.Step();
		Host.Click(plot);
		Host.Step();
		Host.Click(Child(plot, "PickUpUI/Choose" + n));
		Assert.True(Host.StepUntil(() => plot == null, 100));
		Host.Step();
		return GameObject.Find(towers[n].name);
	}

	/// <summary>An enemy of the kind dropped by the ship, named apart from the others.</summary>
	protected Enemy Drop(int kind)
	{
		// The new enemy is taken as the last entry of Manager.enemyList, and the count suffix
		// gives each one a distinct name.
		ship.GetComponent<Spaceship>().CreateEnemy(kind, 0);
		GameObject e = Manager.enemyList.Last();
		e.name += "_" + Manager.enemyList.Count;
		return e.GetComponent<Enemy>();
	}

	public static GameObject SoldierPrefab()
	{
		GameObject o = Obj("Soldier");
		o.tag = "Solider";
		o.AddComponent<Rigidbody2D>();
		Circle(o, 0.3f);
		o.AddComponent<Animator>();
		SoldierMonster s = o.AddComponent<SoldierMonster>();
		s.status = "Walk";
		s.speed = 50;
		// The hp bar hangs from a canvas 0.5 above the soldier.
		s.hpBar = Obj("HpBar", Obj("Canvas", o.transform, 0, 0.5f).transform);
		s.objDPF = Obj("SoldierDeath");
		s.objDPF.AddComponent<DeathPreFab>();
		// The death object is registered as a prefab, so each death creates a fresh SoldierDeath.
		Host.Prefab(s.objDPF);
		return Host.Prefab(o);
	}

	/// <summary>Its flag area is the tower's circle; "Auto0" lies 2.2 below the tower, "Auto1" to its right.</summary>
	static GameObject SoldierTower(GameObject plot)
	{
		GameObject root = TowerRoot("SoldierTower", 3, plot, out MonSpawnTower tw);
		GameObject tower = tw.gameObject;
		// The tower's own circle is disabled. Each Auto point gets a 0.2 circle and
		// Soldier_AutoSpawnPoint, and TowerTests expects the one on the road to be passed over.
		tower.GetComponent<CircleCollider2D>().enabled = false;
		tw.objSoldierTower = root;
		tw.beginSpawnPoint = tower.transform.FindChild("SpawnPoint");
		tw.pinSpawnPoint = Obj("Pin", tower.transform);
		tw.prefabMonster = SoldierPrefab();
		tw.autoSpawnPoint = new[] { Obj("Auto0", tower.transform, 0, -2.2f), Obj("Auto1", tower.transform, 1.5f, 0) };
		foreach (GameObject p in tw.autoSpawnPoint) {
			Circle(p, 0.2f);
			p.AddComponent<Soldier_AutoSpawnPoint>();
		}
		tw.maxSpawn = 2;
		// Each per-level array holds one entry per tower level 1 to 3; MenuTests expects level 2
		// to give soldiers maxHp 30 from sldMaxHp[1].
		tw.spawnDelayMain = new[] { 3f, 3f, 3f };
		tw.sldMaxHp = new[] { 20f, 30f, 40f };
		tw.sldMinAtk = new[] { 1f, 2f, 3f };
		tw.sldMaxAtk = new[] { 2f, 3f, 4f };
		tw.sldAtkSpeed = new[] { 1f, 1f, 1f };
		tw.sldRegenDelay = new[] { 1f, 1f, 1f };
		tw.sldRegenPoint = new[] { 1f, 1f, 1f };
		tw.sldSize = new[] { 1f, 1.1f, 1.2f };
		tower.AddComponent<SoldierTW_Events>().objSoldierTW = tower;
		SoldierTW_Activated act = root.AddComponent<SoldierTW_Activated>();
		act.objSoldierTW = tower;
		// Panels builds the tower's panels and passes each to the callback, which adds buttons
		// that all point back at the tower.
		act.objSdTw_UI = Panels<SoldierTW_UI>(tower, p => {
			Button<SoldierTW_Sale>(p, "Sale").objSdTW = tower;
			Button<SoldierTW_Upgrade>(p, "Upgrade").objSdTW = tower;
			Button<SoldierTW_SetFlag>(p, "SetFlag").objSdTW = tower;
		});
		return root;
	}

	static GameObject LaserTower(GameObject plot)
	{
		GameObject root = TowerRoot("LaserTower", 2.5f, plot, out LaserTower tw);
		GameObject tower = tw.gameObject;
		tw.objLaserTower = root;
		Transform spawn = tower.transform.FindChild("SpawnPoint");
		// The laser fires from the same spawn point at all three levels.
		tw.beginSpawnPoint = new[] { spawn, spawn, spawn };
		tw.laserMaxAtk = new[] { 2f, 3f, 4f };
		tw.rapidFireMainDelay = 0.5f;
		tw.objLaser = Obj("Laser", tower.transform, 0, 0, false);
		tw.objLaser.AddComponent<LaserBeam>();
		Child(tower, "Outside").AddComponent<LaserTW_MouseExit>().objLaserTW = tower;
		LaserTW_Activated act = root.AddComponent<LaserTW_Activated>();
		act.objLaserTW = tower;
		act.objLsTw_UI = Panels<LaserTW_UI>(tower, p => {
			Button<LaserTW_Sale>(p, "Sale").objLsTW = tower;
			Button<LaserTW_Upgrade>(p, "Upgrade").objLsTW = tower;
			Button<LaserTW_Ability>(p, "Ability").objLsTW = tower;
		});
		return root;
	}

	static GameObject BomberTower(GameObject plot)
	{
		GameObject root = TowerRoot("BomberTower", 2.5f, plot, out BomberTower tw);
		GameObject tower = tw.gameObject;
		tw.objBomberTower = root;
		tw.beginSpawnPoint = tower.transform.FindChild("SpawnPoint");
		tw.blltMinAtk = new[] { 6f, 9f, 12f };
		tw.blltMaxAtk = new[] { 8f, 11f, 14f };
		tw.rapidFireMainDelay = new[] { 3f, 3f, 3f };
		// The bomb gets a rigidbody and a 0.15 circle so it can move and overlap its target. Its
		// explosion is registered as a prefab, so each blast creates a new Explosion object.
		GameObject bomb = Obj("Bomb");
		bomb.AddComponent<Rigidbody2D>();
		Circle(bomb, 0.15f);
		BomberBullet b = bomb.AddComponent<BomberBullet>();
		b.countTime = 0.5f;
		b.height = 0.1f;
		b.UpDownSpeed = 5;
		b.speed = 6;
		b.explosionPrefab = Obj("Explosion");
		b.explosionPrefab.AddComponent<ExplosionEffect>();
		Host.Prefab(b.explosionPrefab);
		tw.bulletPrefab = Host.Prefab(bomb);
		// Outside carries the mouse-exit script that hides the range, as MenuTests checks.
		Child(tower, "Outside").AddComponent<BomberTW_MouseExit>().objBomberTW = tower;
		BomberTW_Activated act = root.AddComponent<BomberTW_Activated>();
		act.objBomberTW = tower;
		act.objBbTw_UI = Panels<BomberTW_UI>(tower, p => {
			Button<BomberTW_Sale>(p, "Sale").objBbTW = tower;
			Button<BomberTW_Upgrade>(p, "Upgrade").objBbTW = tower;
		});
		return root;
	}
}
