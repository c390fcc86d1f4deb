/*
 * Moves the player along x from keyboard and mouse or, on Android, device tilt, fires projectiles
 * while ammo lasts and the round is running, and handles coin and ammo pickups, adding coin points
 * to the shared score on the camera's EnemySpawnScript.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {
	
	public float maxSpeed;
	public GameObject basicProjectile;
	public Animator player;
	
	private EnemySpawnScript enemyScript;
	
	public int ammo;
	
	public AudioClip powerUp7;
	public AudioClip coin;
	
	public GUIStyle ammoStyle;
	
	void OnGUI () {
		GUI.Label(new Rect(Screen.width / 1.3f, Screen.height / 1.1f,100,25),"Ammo: " + ammo,ammoStyle);
	}
	
	// Use this for initialization
	void Start () {
		player = GetComponent<Animator>();
		enemyScript = GameObject.Find("Main Camera").GetComponent<EnemySpawnScript>();
		ammo = 50;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Caps ammo below 100; a pickup at 98 gives 101, which this drops to 99 on the next frame.
		if(ammo >= 100){
			ammo = 99;
		}
		
		
		if (Application.platform != RuntimePlatform.Android){
		float moveX = Input.GetAxis("Horizontal") * maxSpeed * Time.deltaTime;
		float mouseX = Input.GetAxis("Mouse X") * maxSpeed *Time.deltaTime;
		transform.Translate(Vector2.right * mouseX);
		transform.Translate(Vector2.right * moveX);
		player.SetFloat("Speed",Mathf.Abs(Input.acceleration.x));
		}
		
		// Reset every frame so the Shooting flag is true only on a frame that fires.
		player.SetBool("Shooting",false);
		
		if(Application.platform == RuntimePlatform.Android){
		
		Vector3 move = Vector3.zero;
		
		move.y = 0f;

		move.x = Input.acceleration.x;

		// Keeps full tilt from exceeding unit length before scaling by deltaTime and maxSpeed.
		if(move.sqrMagnitude > 1f){
			move.Normalize ();
		}
		
		move *= Time.deltaTime;

		transform.Translate(move * maxSpeed);
		player.SetFloat("Speed",Mathf.Abs(move.x));

		}
		
		
		if(enemyScript.gameOver == false && ammo >= 1){
		if(Input.GetButtonDown("Fire1")){
		ammo--;
		player.SetBool("Shooting",true);
		// Spawns the shot two units above the player, with z left at 0.
		GameObject.Instantiate (basicProjectile, new Vector3(transform.position.x, transform.position.y + 2) , transform.rotation);
		}
		}
		
		// Beyond plus or minus 7.5 the player is put back at 7.4 on that side, keeping x inside
		// that band.
		if(transform.position.x <= -7.5){
			transform.position = new Vector2(-7.4f, transform.position.y);
		}
		
		if (transform.position.x >= 7.5){
			transform.position = new Vector2(7.4f, transform.position.y);
		}
		
		
	}
	
	void OnCollisionEnter2D(Collision2D col){
		if (col.gameObject.tag == "coin"){
			GameObject mainCam = GameObject.Find("Main Camera");
			EnemySpawnScript script = mainCam.GetComponent<EnemySpawnScript>();
			script.score = script.score + 500;
			audio.clip = coin;
			audio.Play();
			Destroy(col.gameObject);
		}

		if (col.gameObject.tag == "ammo"){
			ammo = ammo + 3;
			Destroy(col.gameObject);
			audio.clip = powerUp7;
			audio.Play();
			
			
		}
	}
}
