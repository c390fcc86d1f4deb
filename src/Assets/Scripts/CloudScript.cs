using UnityEngine;

public class CloudScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	GameObject mainCam = GameObject.Find("Main Camera");
	EnemySpawnScript script = mainCam.GetComponent<EnemySpawnScript>();
	// Each new cloud adds .008 smog, so about 125 net clouds reach 1 and end the game.
	script.currentlife = script.currentlife + .008f;
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
