/*
 * Builds in code a level where a spaceship drops enemies that walk a path to a destination while
 * towers go up on plots. Obj underlies every helper, making a named object at a local position;
 * Box and Circle add the colliders that clicks and triggers need. Enemies, their gems and death
 * bodies, and the bullet become prefabs through Host.Prefab as they are built, while Plot and
 * EyeballTower return roots for the caller to turn into prefabs. Path returns the road collider
 * that Manager stores, and Group and Wave assemble the wave data Manager takes.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part for a level: builds in code what the level's scene and prefabs would hold,
/// with the field values an Inspector would give.
/// </summary>
public static class Level {

	/// <summary>
	/// The parent is set before localPosition, so x and y are offsets from the parent, or world
	/// coordinates when there is none.
	/// </summary>
	public static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, bool active = true)
	{
		GameObject o = new GameObject(name);
		o.transform.parent = parent;
		o.transform.localPosition = new Vector3(x, y, 0);
		// Scripts added to an object made inactive here get no Awake until it is activated, and
		// neither it nor its children can be clicked meanwhile.
		o.SetActive(active);
		return o;
	}

	public static CircleCollider2D Circle(GameObject o, float radius)
	{
		CircleCollider2D c = o.AddComponent<CircleCollider2D>();
		c.radius = radius;
		return c;
	}

	/// <summary>
	/// size is the full extent, so Box(o, 20, 20) reaches 10 units each way, as the Outside and
	/// Close areas do.
	/// </summary>
	public static BoxCollider2D Box(GameObject o, float width, float height)
	{
		BoxCollider2D c = o.AddComponent<BoxCollider2D>();
		c.size = new Vector2(width, height);
		return c;
	}

	/// <summary>A descendant by its path of names, such as "PickUpUI/Choose1".</summary>
	public static GameObject Child(GameObject o, string path)
	{
		Transform t = o.transform;
		// For "PickUpUI/Choose1" this finds PickUpUI among o's direct children, then Choose1 among
		// its own; each step takes the first match, and a name that matches none leaves t null, so
		// the next use throws.
		foreach (string name in path.Split('/')) {
			t = t.FindChild(name);
		}
		return t.gameObject;
	}

	public static GameObject Camera()
	{
		GameObject cam = Obj("Main Camera", null, 0, 0);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<CameraShaking>();
		return cam;
	}

	public static TowerManager Prices()
	{
		TowerManager tm = Obj("TowerManager").AddComponent<TowerManager>();
		// Three entries each, as many as the eyeball tower's per-level arrays and the panels
		// Panels makes.
		tm.setSoldierTW_Price = new[] { 70, 110, 160 };
		tm.setEyeballTW_Price = new[] { 100, 150, 200 };
		tm.setLaserTW_Price = new[] { 120, 170, 220 };
		tm.setBomberTW_Price = new[] { 125, 175, 225 };
		return tm;
	}

	public static SetWave Wave(params SetEnemy[] groups)
	{
		// One ship entry, number 0, carries every group; Group sets walkPath 0, the only path Path
		// creates.
		SetSpaceShip ship = new SetSpaceShip { spaceshipNumber = 0, enemy = groups };
		return new SetWave { spaceshipActivated = new[] { ship } };
	}

	/// <summary>kind 0 Cowboy, 1 Bandit, 2 Raider.</summary>
	public static SetEnemy Group(int kind, int count)
	{
		return new SetEnemy { enemyKind = kind, maxEnemy = count, walkPath = 0 };
	}

	/// <summary>
	/// "EnemyWalkPathManager" with one path through the points, "Destination" at its end, and
	/// the inactive "RoadCollider" over it, which is returned.
	/// </summary>
	public static GameObject Path(params Vector2[] points)
	{
		GameObject o = Obj("EnemyWalkPathManager");
		WalkPathArray path = new WalkPathArray { desPoint = new Transform[points.Length] };
		for (int i = 0; i < points.Length; i++) {
			path.desPoint[i] = Obj("Point" + i, o.transform, points[i].x, points[i].y).transform;
		}
		o.AddComponent<WalkPathManager>().walkPath = new[] { path };
		// An empty points array makes this index -1 and throws.
		Vector2 end = points[points.Length - 1];
		GameObject des = Obj("Destination", null, end.x, end.y);
		Box(des, 1, 2);
		des.AddComponent<DestinationPoint>();
		// Only the x of the first and last points and the y of the first shape the road: for (-6,
		// 0), (0, 0), (6, 0) it is centred at (0, 0), 13 wide and 1.2 high, half a unit past each
		// end.
		GameObject road = Obj("RoadCollider", null, (points[0].x + end.x) / 2, points[0].y, false);
		Box(road, Math.Abs(end.x - points[0].x) + 1, 1.2f);
		road.AddComponent<RoadDetection>();
		return road;
	}

	public static Manager Manager(GameObject road, GameObject[] ships, SetWave[] waves, int life, int brain)
	{
		Manager m = Obj("Manager").AddComponent<Manager>();
		m.roadCollider = road;
		m.objSpaceship = ships;
		m.enemyWave = waves;
		m.setMaxWave = waves.Length;
		m.setLife = life;
		m.setBrain = brain;
		m.setSoldierTW_On = m.setEyeballTW_On = m.setLaserTW_On = m.setBomberTW_On = true;
		m.waveTxt = Obj("WaveText").AddComponent<Text>();
		m.lifeTxt = Obj("LifeText").AddComponent<Text>();
		m.brainTxt = Obj("BrainText").AddComponent<Text>();
		m.audioMain = new AudioClip { name = "Main" };
		m.audioWin = new AudioClip { name = "Win" };
		m.audioLose = new AudioClip { name = "Lose" };
		// Created inactive, so WinLosePopUp_UI gets no Awake or Start until something activates
		// the pop-up.
		GameObject popUp = Obj("WinLosePopUp", null, 0, 0, false);
		popUp.AddComponent<SpriteRenderer>();
		WinLosePopUp_UI ui = popUp.AddComponent<WinLosePopUp_UI>();
		ui.winPopUp = new Sprite { name = "Win" };
		ui.LosePopUp = new Sprite { name = "Lose" };
		// Inactive in its own right, so activating the pop-up still leaves this button hidden
		// until it is set active too.
		ui.nextLV_Bttn = Obj("NextLevel", popUp.transform, 0, -1, false);
		m.winLoseWindow = popUp;
		// The HUD's pause button applies Manager.speedTimeScale, so the level's end freezes it.
		Obj("PauseButton").AddComponent<PauseButton>().PauseMenu_PopUp = Obj("PauseMenu", null, 0, 0, false);
		return m;
	}

	/// <summary>A ship that descends from 6 units above the point where it drops its enemies.</summary>
	public static GameObject Spaceship(GameObject[] enemyPrefabs, float x, float y)
	{
		GameObject o = Obj("Spaceship", null, x, y + 6);
		Spaceship s = o.AddComponent<Spaceship>();
		s.status = "Stop";
		s.desSpawnPoint = Obj("ShipDropPoint", null, x, y).transform;
		s.startPoint = Obj("ShipStartPoint", null, x, y + 6).transform;
		s.speed = 2;
		s.waveDelay = 3;
		s.spawnDelayMain = 0.8f;
		s.prefabEnemy = enemyPrefabs;
		// Two units above the drop point and inactive; its 1 by 1 box takes clicks once shown, at
		// (-7, 2) for a ship at (-7, 0).
		GameObject button = Obj("WaveStartButton", null, x, y + 2, false);
		Box(button, 1, 1);
		WaveStart_Button b = button.AddComponent<WaveStart_Button>();
		b.objSpaceship = o;
		b.bttnScale = 1;
		b.scaleSpeed = 1;
		b.scaleMax = 1.2f;
		b.scaleMin = 0.8f;
		s.bttnStart = button;
		GameObject bar = Obj("CountdownBar", null, x, y + 3);
		bar.AddComponent<Animator>();
		bar.AddComponent<CountdownBar>().objSpaceShip = o;
		return o;
	}

	/// <summary>Cowboy, Bandit and Raider prefabs, each with its death body and gem.</summary>
	public static GameObject[] Enemies()
	{
		GameObject[] prefabs = new GameObject[3];
		string[] names = { "Cowboy", "Bandit", "Raider" };
		for (int i = 0; i < 3; i++) {
			GameObject o = Obj(names[i]);
			o.tag = "Enemy";
			o.AddComponent<Rigidbody2D>();
			Circle(o, 0.3f);
			o.AddComponent<Animator>();
			Enemy e = o.AddComponent<Enemy>();
			e.status = "Walk";
			e.roadRadius = 0.3f;
			e.hpBar = Obj("HpBar", Obj("Canvas", o.transform, 0, 0.5f).transform);
			GameObject hitbox = Obj("EnemyCollider", o.transform);
			hitbox.tag = "EnemyCollider";
			Box(hitbox, 0.4f, 0.6f);
			GameObject gem = Obj("Gem");
			gem.AddComponent<GemPrefab>();
			// Gem and death body are roots of their own, not children of the enemy, so each needs
			// its own Host.Prefab call to leave the scene.
			GameObject death = Obj(names[i] + "Death");
			death.AddComponent<DeathPreFab>().objGemPrefab = Host.Prefab(gem);
			e.objDPF = Host.Prefab(death);
			prefabs[i] = Host.Prefab(o);
		}
		return prefabs;
	}

	/// <summary>
	/// A plot with its picker: "PickUpUI" holds "Choose0" to "Choose3" (soldier, eyeball, laser,
	/// bomber) and "Close", the area around it. towers is read when a tower is built.
	/// </summary>
	public static GameObject Plot(GameObject[] towers)
	{
		GameObject o = Obj("BuildPlace");
		Box(o, 1, 1);
		o.AddComponent<Animator>();
		BuildPlace bp = o.AddComponent<BuildPlace>();
		bp.prefabTW = towers;
		bp.uiMainScale = 1;
		bp.scaleSpeed = 5;
		bp.buildMainDelay = 1;
		bp.buildFX = Obj("BuildFX", o.transform, 0, 0, false);
		// While PickUpUI is inactive, the Choose and Close objects under it cannot be clicked.
		bp.twPickUpUI = Obj("PickUpUI", o.transform, 0, 0, false);
		bp.twPickUpUI.AddComponent<SpriteRenderer>();
		bp.twPickUpUI.AddComponent<BuildPlace_UI>().chooseTW_UI = new[] { new Sprite(), new Sprite(), new Sprite(), new Sprite() };
		GameObject close = Obj("Close", bp.twPickUpUI.transform);
		Box(close, 20, 20);
		close.AddComponent<BuildPlaceMouseExit>().objBuildPlace = o;
		for (int i = 0; i < 4; i++) {
			// x = i - 1.5 puts the four buttons at -1.5, -0.5, 0.5 and 1.5, one unit apart and
			// centred, one unit above the plot.
			GameObject choose = Obj("Choose" + i, bp.twPickUpUI.transform, i - 1.5f, 1);
			Box(choose, 0.8f, 0.8f);
			ChooseTower ct = choose.AddComponent<ChooseTower>();
			ct.objBuildPlace = o;
			ct.towerNumber = i;
		}
		return o;
	}

	/// <summary>
	/// A tower's root takes the clicks that open its menu; its child "Tower" holds the tower script
	/// and the range, with "SpawnPoint", "Radius", "BuildingVFX" and "Outside" (the area around).
	/// </summary>
	public static GameObject TowerRoot<T>(string name, float range, GameObject plot, out T tw) where T : MonoBehaviour, new()
	{
		GameObject root = Obj(name);
		Box(root, 1, 1);
		GameObject tower = Obj("Tower", root.transform);
		Circle(tower, range);
		tower.AddComponent<Animator>();
		Obj("SpawnPoint", tower.transform, 0, 0.5f);
		Box(Obj("Outside", tower.transform), 20, 20);
		// Fields are set through dynamic, so each T must have public buildPlace, sprRadius and
		// buildingVFX; a type without them fails only at run time with a RuntimeBinderException.
		dynamic script = tw = tower.AddComponent<T>();
		script.buildPlace = plot;
		script.sprRadius = Obj("Radius", tower.transform, 0, 0, false);
		script.buildingVFX = Obj("BuildingVFX", tower.transform, 0, 0, false);
		return root;
	}

	/// <summary>One menu panel for each level under the tower, each with the buttons given.</summary>
	public static GameObject[] Panels<T>(GameObject tower, Action<GameObject> buttons) where T : MonoBehaviour, new()
	{
		GameObject[] panels = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			// Panel1 to Panel3, one unit above the tower and inactive, each with its own UI script
			// and its own buttons from the callback.
			panels[i] = Obj("Panel" + (i + 1), tower.transform, 0, 1, false);
			panels[i].AddComponent<SpriteRenderer>();
			Box(panels[i], 2, 1);
			dynamic ui = panels[i].AddComponent<T>();
			ui.uiMainScale = 1f;
			ui.scaleSpeed = 5f;
			buttons(panels[i]);
		}
		return panels;
	}

	public static T Button<T>(GameObject panel, string name) where T : MonoBehaviour, new()
	{
		GameObject o = Obj(name, panel.transform);
		Box(o, 0.4f, 0.4f);
		return o.AddComponent<T>();
	}

	public static GameObject EyeballTower(GameObject plotPrefab)
	{
		GameObject root = TowerRoot("EyeballTower", 2.5f, plotPrefab, out ShootingTower tw);
		GameObject tower = tw.gameObject;
		tw.objEyeballTower = root;
		// FindChild searches only the Tower object's direct children, where TowerRoot put
		// SpawnPoint.
		tw.beginSpawnPoint = tower.transform.FindChild("SpawnPoint");
		tw.blltMinAtk = new[] { 3f, 5f, 8f };
		tw.blltMaxAtk = new[] { 5f, 8f, 12f };
		tw.rapidFireMainDelay = new[] { 0.8f, 0.7f, 0.6f };
		GameObject bullet = Obj("Bullet");
		bullet.AddComponent<Rigidbody2D>();
		Circle(bullet, 0.1f);
		bullet.AddComponent<Bullet>();
		tw.bulletPrefab = Host.Prefab(bullet);
		Child(tower, "Outside").AddComponent<EyeballTW_MouseExit>().objEyeballTW = tower;
		// Activated sits on the root, whose box takes the clicks, while the panel buttons point at
		// the Tower child, not the root.
		EyeballTW_Activated act = root.AddComponent<EyeballTW_Activated>();
		act.objEyeballTW = tower;
		act.objEbTw_UI = Panels<EyeballTW_UI>(tower, p => {
			Button<EyeballTW_Sale>(p, "Sale").objEbTW = tower;
			Button<EyeballTW_Upgrade>(p, "Upgrade").objEbTW = tower;
			Button<EyeballTW_Ability>(p, "Ability").objEbTW = tower;
		});
		// Unlike the enemies and the bullet, this root stays in the scene; Program makes it a
		// prefab.
		return root;
	}
}
