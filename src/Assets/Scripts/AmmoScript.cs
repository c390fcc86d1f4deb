using UnityEngine;

public class AmmoScript : MonoBehaviour {
	
	public float deathTimer;
	
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
		
		// Counts down by one per frame, not per second; removed at zero or below.
		if (deathTimer >= 1){
			deathTimer = deathTimer - 1;
		}
	
		if(deathTimer <= 0){
			Destroy(gameObject);
		}
	}
	
	void OnCollision2D(Collision2D col){
		if (col.gameObject.tag == "player"){

		}
	}
}
