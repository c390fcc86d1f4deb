/*
 * Runs the game through Program.Command as a player would, then checks the scene, scores, saved
 * prefs and the text GUI. Before each test the constructor resets the prefs file, random seed,
 * axes and platform and loads the menu. Most tests start with click Play, which runs one menu
 * frame and loads level 1 at that frame's end. Many then wait 0.02, which is two frames and also
 * runs Start on the game's scripts before the test edits them. Objects are found by name, with
 * (Clone) added to copies of prefabs.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// Each test plays the levels that the player program builds, with its typed commands.
public class GameTests
{
	public GameTests()
	{
		// With no file every saved value reads 0, so the high score starts at 0.
		File.Delete(PlayerPrefs.file);
		// Seed 1 makes every run draw the same random numbers, which the counts and ranges below
		// depend on.
		Random.seed = 1;
		Input.axes.Clear();
		Application.platform = RuntimePlatform.LinuxPlayer;
		Program.Start();
	}

	static void Play(params string[] commands)
	{
		foreach (string command in commands)
			Program.Command(command);
	}

	static List<GameObject> All(string name) { return Engine.objects.FindAll(o => o.name == name); }
	static bool InScene(GameObject o) { return Engine.objects.Contains(o); }
	static EnemySpawnScript Spawner { get { return GameObject.Find("Main Camera").GetComponent<EnemySpawnScript>(); } }
	static PlayerController Tank { get { return GameObject.Find("Tank").GetComponent<PlayerController>(); } }

	/// <summary>
	/// The copy joins the scene at once but gets Start only in the next frame run.
	/// </summary>
	static GameObject Place(GameObject prefab, float x, float y)
	{
		return (GameObject)GameObject.Instantiate(prefab, new Vector3(x, y), Quaternion.identity);
	}

	[Fact]
	public void MenuPlaysAndQuits()
	{
		// Quitting only sets a flag in this engine, so that frame still draws the whole menu and
		// Play can be clicked after it.
		Play("click Quit");
		Assert.True(Application.quit);
		Assert.Contains("Box [200 60 400 400] Chemical Trail Defender", GUI.lines);
		Play("click Play");
		// The load is queued and done at the end of the click frame, so level 1 is already loaded
		// here.
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void PlanesComeFromLeftThenRight()
	{
		Play("click Play", "wait 4.1");
		List<GameObject> planes = All("Plane(Clone)");
		// After 4.1 s, past the spawner's 4 s interval, two planes exist: the first has moved in
		// from the left and the second is still near x 9.9.
		Assert.InRange(planes[0].transform.position.x, -8, -3.85f);
		Assert.InRange(planes[1].transform.position.x, 9.85f, 9.95f);
		// The heights match maxDown 2 and maxUp 4 set in BuildLevel.
		Assert.All(planes, p => Assert.InRange(p.transform.position.y, 2, 4));
	}

	[Fact]
	public void PlanesLayCloudsThatRaiseTheSmogBar()
	{
		Play("click Play", "wait 12");
		List<GameObject> clouds = All("Cloud(Clone)");
		Assert.Equal(13, clouds.Count);
		Assert.All(clouds, c => Assert.Contains(All("Plane(Clone)"), p => p.transform.position.y == c.transform.position.y));
		Assert.Equal(13 * .008f, Spawner.currentlife, 4);
		// The bar's width is 800/5.07 × 0.104 ≈ 16.4, written as 16.
		Assert.Contains(string.Format("Box [617 12 {0:0} 45] ", 800 / 5.07f * Spawner.currentlife), GUI.lines);
	}

	[Fact]
	public void BonusShipFliesAcross()
	{
		Play("click Play", "wait 6");
		Vector3 ship = GameObject.Find("BonusShip(Clone)").transform.position;
		Assert.Equal(4.5f, ship.y);
		Assert.InRange(ship.x, -9, -7);
	}

	[Fact]
	public void TankMovesByAxesOrTilt()
	{
		// 4 is maxSpeed 8 × 0.5 s at full axis.
		Play("click Play", "axis Horizontal 1", "wait 0.5");
		Assert.Equal(4, Tank.transform.position.x, 3);
		// Horizontal stays 1, as axes persist, so this half second runs with both axes set and
		// ends at 6.
		Play("axis Mouse X -0.5", "wait 0.5");
		Assert.Equal(6, Tank.transform.position.x, 3);
		Application.platform = RuntimePlatform.Android;
		Play("tilt -3", "wait 0.5");
		Assert.Equal(2, Tank.transform.position.x, 3);
		Assert.Equal(Engine.step, (float)Tank.player.parameters["Speed"], 5);
	}

	[Fact]
	public void TankStaysOnTheField()
	{
		Play("click Play", "axis Horizontal -1", "wait 2");
		// Two seconds at full speed would carry the tank well past -7.4, so exactly -7.4 shows it
		// is held at the field's edge; tilt 1 for 3 s does the same on the right.
		Assert.Equal(-7.4f, Tank.transform.position.x);
		Application.platform = RuntimePlatform.Android;
		Play("tilt 1", "wait 3");
		Assert.Equal(7.4f, Tank.transform.position.x);
	}

	[Fact]
	public void FireLaunchesAMissile()
	{
		Play("click Play", "press Fire1");
		// The tank stands at y -3.5, so the missile appears 2 above it.
		Assert.Equal(new Vector3(0, -1.5f), GameObject.Find("Missile(Clone)").transform.position);
		Assert.Equal(true, Tank.player.parameters["Shooting"]);
		Assert.Contains("Label [615 545 100 25] Ammo: 49", GUI.lines);
		Play("wait 0.02");
		Assert.Equal(false, Tank.player.parameters["Shooting"]);
	}

	[Fact]
	public void AmmoIsHeldUnder100AndNeededToFire()
	{
		Play("click Play", "wait 0.02");
		Tank.ammo = 120;
		Play("press Fire1");
		Assert.Equal(98, Tank.ammo);
		Tank.ammo = 0;
		Play("press Fire1");
		Tank.ammo = 5;
		Spawner.gameOver = true;
		Play("press Fire1");
		// Only the first press launched: neither ammo 0 nor a set gameOver lets a missile appear.
		Assert.Single(All("Missile(Clone)"));
	}

	[Fact]
	public void MissileHitsCloudThenPlaneThenBonusShip()
	{
		Play("click Play", "wait 0.02");
		GameObject plane = Spawner.basicEnemyLeft, missile = Tank.basicProjectile;
		List<GameObject> hit = new List<GameObject> { Place(plane.GetComponent<MoverLeft>().basicCloud, 0, 0), Place(plane, 0, 1), Place(missile, 0, -.5f) };
		Play("wait 0.3");
		// Both clouds, the one placed and the one the plane lays, are hit before the plane.
		Assert.Equal(120, Spawner.score);
		Assert.Equal(0, Spawner.currentlife);
		Assert.Single(All("AmmoBox(Clone)"));
		hit.Add(Place(Spawner.basicBonusShipLeft, 0, 4.5f));
		hit.Add(Place(missile, 0, 4));
		Play("wait 0.1");
		// The bonus ship adds 500 to the 120.
		Assert.Equal(620, Spawner.score);
		Assert.Single(All("Coin(Clone)"));
		Assert.Equal(2, All("Explosion(Clone)").Count);
		Assert.DoesNotContain(hit, InScene);
	}

	[Fact]
	public void TankCatchesAmmoAndCoins()
	{
		Play("click Play", "wait 0.02");
		MissileController missile = Tank.basicProjectile.GetComponent<MissileController>();
		Place(missile.ammo, 0, -2);
		Play("wait 0.5");
		Assert.Equal(53, Tank.ammo);
		Assert.Equal("powerUp7", Tank.audio.clip.name);
		Place(missile.coinObject, 0, -2);
		Play("wait 0.5");
		Assert.Equal(500, Spawner.score);
		Assert.Equal("coin", Tank.audio.clip.name);
		Assert.Empty(All("Coin(Clone)"));
	}

	[Fact]
	public void ObjectsLeaveAtTheirLimits()
	{
		Play("click Play", "wait 0.02");
		MissileController missile = Tank.basicProjectile.GetComponent<MissileController>();
		GameObject ammo = Place(missile.ammo, 5, 0), coin = Place(missile.coinObject, 6, 0), explosion = Place(missile.deathAnimation, 0, 0);
		GameObject[] leaving = { Place(Tank.basicProjectile, 0, 6.9f), Place(Spawner.basicEnemyLeft, 11.999f, 0), Place(Spawner.basicBonusShipLeft, 11.99f, 0) };
		// Roughly 0.03 s after placing, the objects set just inside their limits have left.
		Play("wait 0.02");
		Assert.DoesNotContain(leaving, InScene);
		Play("wait 0.4");
		Assert.True(InScene(explosion));
		// At about 4.93 s the explosion is gone while the ammo box and coin remain; by about 5.43
		// s they are gone too.
		Play("wait 4.5");
		Assert.False(InScene(explosion));
		Assert.True(InScene(ammo) && InScene(coin));
		Play("wait 0.5");
		Assert.False(InScene(ammo) || InScene(coin));
	}

	[Fact]
	public void GameOverKeepsTheHighScore()
	{
		Play("click Play", "wait 0.02");
		Spawner.score = 300;
		Spawner.currentlife = 1;
		// Setting currentlife to 1 ends the game within 0.1 s, and the test expects time to stop.
		Play("wait 0.1");
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("Label [10 10 150 150] 300", GUI.lines);
		Assert.Contains("Box [286 171 200 240] Game Over", GUI.lines);
		Assert.Contains("Label [296 364 193 50] 300", GUI.lines);
		Play("click Play Again?", "wait 0.1");
		Spawner.score = 200;
		Spawner.currentlife = 1;
		Play("wait 0.1");
		// The second game's 200 leaves the saved 300.
		Assert.Equal(300, PlayerPrefs.GetFloat("highscore"));
		Play("click Main Menu");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void SmogBarAndOldSavesAreHeldInBounds()
	{
		// A save marked version 2 has its high score reset to 0 and its version raised to 3 once
		// the game starts.
		PlayerPrefs.SetFloat("highscore", 1000);
		PlayerPrefs.SetFloat("version", 2);
		Play("click Play", "wait 0.02");
		Spawner.currentlife = .05f;
		Play("wait 0.1");
		// currentlife 0.05 gives a bar of 0.1, its floor; 1.5 below gives 1, its ceiling.
		Assert.Equal(.1f, Spawner.smogBar);
		Spawner.currentlife = 1.5f;
		Play("wait 0.1");
		Assert.Equal(1, Spawner.smogBar);
		Assert.Equal(0, PlayerPrefs.GetFloat("highscore"));
		Assert.Equal(3, PlayerPrefs.GetFloat("version"));
	}
}
