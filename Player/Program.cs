// The host's part: builds level 0 (menu) and level 1 (game) and turns typed commands into input and frames.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Made off the scene, a prefab is never stepped itself; only its Instantiate copies run and
	/// collide, each with a box collider of the given width and height centred on its position.
	/// </summary>
	static GameObject Prefab(string name, string tag, float width, float height)
	{
		GameObject prefab = new GameObject(name, false) { tag = tag };
		prefab.AddComponent<Collider2D>().size = new Vector2(width, height);
		return prefab;
	}

	public static void BuildLevel(int level)
	{
		// Level 0 is the menu; every other number builds the game.
		if (level == 0)
		{
			new GameObject("Menu").AddComponent<menu>();
			return;
		}
		// The prefabs are wired into one another: the cloud into the plane's mover, the explosion,
		// coin and ammo box into the missile, the plane and bonus ship into the spawner, and the
		// missile into the tank.
		GameObject cloud = Prefab("Cloud", "cloud", 1, .6f);
		cloud.AddComponent<CloudScript>();

		GameObject plane = Prefab("Plane", "enemy", 1.5f, .6f);
		MoverLeft mover = plane.AddComponent<MoverLeft>();
		mover.basicCloud = cloud;
		mover.spawnTemp = 1.5f;
		// Gravity scale 0 keeps the plane level under the engine's physics, while the ammo box and
		// coin keep the default 1 and fall.
		plane.AddComponent<Rigidbody2D>().gravityScale = 0;

		GameObject bonus = Prefab("BonusShip", "bonus", 1.5f, .6f);
		bonus.AddComponent<BonusShip>().speed = 3;

		GameObject explosion = new GameObject("Explosion", false);
		explosion.AddComponent<Explosions>().deathTimer = .5f;

		GameObject ammo = Prefab("AmmoBox", "ammo", .4f, .4f);
		ammo.AddComponent<AmmoScript>().deathTimer = 300;
		ammo.AddComponent<Rigidbody2D>();

		GameObject coin = Prefab("Coin", "coin", .4f, .4f);
		CoinScript coinScript = coin.AddComponent<CoinScript>();
		coinScript.deathTimer = 300;
		coinScript.collect = new AudioClip { name = "collect" };
		coin.AddComponent<AudioSource>().clip = coinScript.collect;
		coin.AddComponent<Rigidbody2D>();

		GameObject missile = Prefab("Missile", "projectile", .2f, .5f);
		// Being a trigger, the missile makes both sides of each touch get OnTriggerEnter2D rather
		// than OnCollisionEnter2D.
		missile.GetComponent<Collider2D>().isTrigger = true;
		MissileController missileController = missile.AddComponent<MissileController>();
		missileController.speed = 8;
		missileController.deathAnimation = explosion;
		missileController.coinObject = coin;
		missileController.ammo = ammo;

		EnemySpawnScript spawner = new GameObject("Main Camera").AddComponent<EnemySpawnScript>();
		spawner.maxUp = 4;
		spawner.maxDown = 2;
		spawner.spawnTemp = 4;
		spawner.basicEnemyLeft = spawner.basicEnemyRight = plane;
		spawner.basicBonusShipLeft = bonus;

		// Unlike the prefabs, the spawner above and the tank are built in the scene.
		GameObject tank = new GameObject("Tank") { tag = "player" };
		tank.transform.position = new Vector3(0, -3.5f);
		PlayerController controller = tank.AddComponent<PlayerController>();
		controller.maxSpeed = 8;
		controller.basicProjectile = missile;
		controller.powerUp7 = new AudioClip { name = "powerUp7" };
		controller.coin = new AudioClip { name = "coin" };
		tank.AddComponent<Animator>();
		tank.AddComponent<AudioSource>();
		tank.AddComponent<Collider2D>().size = new Vector2(1.5f, 1);
		tank.AddComponent<Rigidbody2D>().gravityScale = 0;
	}

	// One typed command: click TEXT, press BUTTON, axis NAME VALUE, tilt X or wait SECONDS.
	public static void Command(string line)
	{
		string[] words = line.Split(' ');
		string rest = string.Join(" ", words.Skip(1));
		float number;
		// A last word that is no number leaves 0, as for click Quit, where it goes unused.
		float.TryParse(words.Last(), NumberStyles.Float, CultureInfo.InvariantCulture, out number);
		// An unknown command word does nothing; axis and tilt run no frame, and what they set
		// holds until set again.
		switch (words[0])
		{
			case "click":
				GUI.click = rest;
				Engine.Frame();
				break;
			case "press":
				Input.down.Add(rest);
				Engine.Frame();
				break;
			case "axis":
				// The axis name is every word between the first and the last, so axis Mouse X -0.5
				// sets Mouse X.
				Input.axes[string.Join(" ", words.Skip(1).SkipLast(1))] = number;
				break;
			case "tilt":
				Input.acceleration.x = number;
				break;
			case "wait":
				// Runs seconds/step frames rounded up: wait 0.02 is 1.2 steps, so two frames.
				for (int frame = 0; frame < number / Engine.step; frame++)
					Engine.Frame();
				break;
		}
	}

	public static void Start()
	{
		// Set before Load, which calls it.
		Engine.buildLevel = BuildLevel;
		Engine.Load(0);
	}

	static void Main(string[] args)
	{
		if (args.Contains("android"))
			Application.platform = RuntimePlatform.Android;
		Start();
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null)
		{
			Command(line);
			Console.WriteLine("> " + line);
			// After axis or tilt these are still the controls of the last frame run.
			foreach (string drawn in GUI.lines)
				Console.WriteLine("  " + drawn);
			foreach (GameObject o in Engine.objects)
				Console.WriteLine($"  {o.name} ({o.transform.position.x:0.##}, {o.transform.position.y:0.##})");
		}
	}
}
