/*
 * Moves a fired shot upward and, on trigger hits, scores against the camera's EnemySpawnScript:
 * clouds give 10 points and lower the smog level, enemies give 100 and leave an explosion and an
 * ammo drop, and bonus ships give 500 and leave an explosion and a coin.
 */
using UnityEngine;

public class MissileController : MonoBehaviour {
	
	public float speed;
	
	public GameObject deathAnimation;
	public GameObject coinObject;
	public AudioClip projectile;
	public GameObject ammo;
	
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
		transform.Translate(Vector3.up * speed * Time.deltaTime);
		
		
		// Shots past y = 7 are removed once they leave the play area.
		if(transform.position.y >= 7)
		{
			Destroy(gameObject);
		}
	}

	void OnTriggerEnter2D(Collider2D col){

		if (col.gameObject.tag == "cloud"){
			Destroy(col.gameObject);
			GameObject mainCam = GameObject.Find("Main Camera");
			EnemySpawnScript script = mainCam.GetComponent<EnemySpawnScript>();
			script.score = script.score + 10;
			// Undoes the 0.008 that CloudScript adds to currentlife when each cloud starts, so
			// every shot-down cloud is removed from the smog level.
			script.currentlife = script.currentlife - .008f;
		}

		if (col.gameObject.tag == "enemy"){
			Destroy(col.gameObject);
			GameObject mainCam = GameObject.Find("Main Camera");
			EnemySpawnScript script = mainCam.GetComponent<EnemySpawnScript>();
			script.score = script.score + 100;
			
			
			Vector2 deathSpawn = new Vector2(transform.position.x , transform.position.y + .5f);
			GameObject.Instantiate(deathAnimation, deathSpawn, transform.rotation);
			
			// Destroy takes effect at the end of the frame, so the position below is still
			// readable for the ammo drop.
			Destroy(gameObject);
			
			Vector2 ammoSpawn = new Vector2(transform.position.x, transform.position.y - .2f);
			GameObject.Instantiate(ammo, ammoSpawn, transform.rotation);
		}
		
		if (col.gameObject.tag == "bonus"){
			Destroy(col.gameObject);
			GameObject mainCam = GameObject.Find("Main Camera");
			EnemySpawnScript script = mainCam.GetComponent<EnemySpawnScript>();
			script.score = script.score + 500;
			
			
			Vector2 deathSpawn = new Vector2(transform.position.x , transform.position.y + .5f);
			GameObject.Instantiate(deathAnimation, deathSpawn, transform.rotation);
			Vector2 coinSpawn = new Vector2(transform.position.x , transform.position.y + .5f);
			GameObject.Instantiate(coinObject, coinSpawn, transform.rotation);
			Destroy(gameObject);
		}
	}
}
