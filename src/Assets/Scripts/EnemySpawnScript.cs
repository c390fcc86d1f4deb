/*
 * Runs each round from the camera object: Update alternates enemy spawns between the left and
 * right edges on a timer, sometimes spawns a bonus ship, and maps the shared currentlife onto the
 * smog bar, while OnGUI draws the score, the bar and, once currentlife reaches 1, the game-over
 * panel. Other scripts find this component on "Main Camera" and write score and currentlife
 * directly, so it holds the shared state for a round.
 */
using UnityEngine;

public class EnemySpawnScript : MonoBehaviour {

	public GameObject basicEnemyRight;
	public GameObject basicEnemyLeft;
	public GameObject basicBonusShipLeft;

	public float maxUp;
	public float maxDown;
	public float spawnTimer;
	public float spawnTemp;
	public float spawnSide = 1;
	public float score;
	
	public GUIStyle scoreGUI;
	public GUIStyle scoreGUI2;
	public GUIStyle smogPerc;
	public GUIStyle smogPercBG;
	
	public float currentlife;
	public float smogBar;
	public bool gameOver;
	
	public float tempVal;
	public float tempVer;
	
	public float bonusSpawn;
	
	void OnGUI () {
	GUI.Label(new Rect(10, 10, 150,150),score.ToString(),scoreGUI);
	
	// The fill box below scales with smogBar: at 1000 px wide it is about 197 px times smogBar, so
	// 0.5 draws about 99 px.
	GUI.Box(new Rect(Screen.width / 1.3f, 10, Screen.width/5, Screen.height / 12.5f),string.Empty,smogPercBG);
	GUI.Box(new Rect(Screen.width / 1.297f, 12, Screen.width / 5.07f * smogBar, Screen.height / 13.4f),string.Empty,smogPerc);
	
		if(gameOver){
			tempVal = PlayerPrefs.GetFloat("highscore");
			tempVer = PlayerPrefs.GetFloat("version");
		// PlayerPrefs.GetFloat reads 0 for a missing key, so the first game over with any positive
		// score stores it as the high score.
		if (score > PlayerPrefs.GetFloat("highscore"))
			{
				PlayerPrefs.SetFloat("highscore",score);
				tempVal = PlayerPrefs.GetFloat("highscore");
			}
		// A stored version below 3, or none at all since missing keys read as 0, overwrites the
		// high score with this score and records version 3.
		if (tempVer < 3){
			PlayerPrefs.SetFloat("highscore",score);
			PlayerPrefs.SetFloat("version",3);
			tempVal = PlayerPrefs.GetFloat("highscore");
		}
		GUI.Box(new Rect(Screen.width / 2.8f, Screen.height / 3.5f, Screen.width / 4, Screen.height / 2.5f),"Game Over", smogPercBG);
			if (GUI.Button(new Rect(Screen.width / 2.77f, Screen.height / 3f, Screen.width / 4.15f, Screen.height / 12), "Play Again?", smogPerc)){
			Application.LoadLevel (Application.loadedLevel);
			}
			if (GUI.Button(new Rect(Screen.width / 2.77f, Screen.height / 2.3f, Screen.width / 4.15f, Screen.height / 12), "Main Menu", smogPerc)){
			Application.LoadLevel (0);
			}
			
			GUI.Label(new Rect(Screen.width / 2.7f, Screen.height / 1.8f, Screen.width / 4.15f, Screen.height / 12),"High Score:",scoreGUI2);
			GUI.Label(new Rect(Screen.width / 2.7f, Screen.height / 1.65f, Screen.width / 4.15f, Screen.height / 12),tempVal.ToString(),scoreGUI2);
			// Pauses scaled time behind the panel; Start sets it back to 1 after either button
			// reloads a scene.
			Time.timeScale = 0;
		}
	}
	// Use this for initialization
	void Start () {
	Time.timeScale = 1;
	currentlife = 0;
	smogBar = .1f;
	score = 0;
	}
	
	void createBonusShipLeft(){
	Vector2 spawnPoint = new Vector2(-10,maxUp + 0.5f);
	GameObject.Instantiate (basicBonusShipLeft, spawnPoint, transform.rotation);
	}

	void createEnemyLeft(){
	Vector2 spawnPoint = new Vector2(-10,Random.Range(maxUp,maxDown));
	GameObject.Instantiate (basicEnemyLeft, spawnPoint, transform.rotation);
	}
	void createEnemyRight(){
	Vector2 spawnPoint = new Vector2(10, Random.Range(maxUp,maxDown));
	GameObject enemyRight = (GameObject)GameObject.Instantiate (basicEnemyRight, spawnPoint, transform.rotation);
	Rigidbody2D enemy = enemyRight.GetComponent<Rigidbody2D>();
	enemy.transform.rotation = Quaternion.AngleAxis(180,Vector3.up);
	}

	
	// Update is called once per frame
	void Update () {
		
		if(gameOver != true){
			// The int overload gives 1 to 999, so 50 or 51 means about a 2 in 999 chance of a
			// bonus ship each frame.
			bonusSpawn = Random.Range(1, 1000);
		if(bonusSpawn >= 50 && bonusSpawn <= 51){
			createBonusShipLeft();
			}
		}
		// Clamped to 0.1..1 for drawing only; gameOver below still reads the raw currentlife.
		smogBar = currentlife;
		
		if(smogBar >= 1){
		smogBar = 1;
		}
		if(smogBar <= .1f){
		smogBar = .1f;
		}

		if(spawnTimer > 0)
		{
			spawnTimer -= Time.deltaTime;
		}
		
		if(spawnTimer <= 0)
		{
			// spawnSide flips between 1 and 2, so enemies alternate sides every spawnTemp seconds;
			// any other value stops spawning.
			if(spawnSide == 1){
			createEnemyLeft();
			spawnSide = 2;
			spawnTimer = spawnTemp;
			} else if(spawnSide == 2){
			createEnemyRight();
			spawnSide = 1;
			spawnTimer = spawnTemp;
			}
		}
		
		if(currentlife >= 1)
		{
			gameOver = true;
		}
	}
}
