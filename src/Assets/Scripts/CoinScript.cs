using UnityEngine;

public class CoinScript : MonoBehaviour {
	
	public float deathTimer;
	public AudioClip collect;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// Counts down by one per frame, not per second, then the coin is removed.
		if (deathTimer >= 1){
			deathTimer = deathTimer - 1;
		}
	
		if(deathTimer <= 0){
			Destroy(gameObject);
		}
	}
	
	void OnCollisionEnter2D(Collision2D col){
		if (col.gameObject.tag == "player"){
			audio.Play();
		}
	}
}
