/*
 * Carries an object sideways at a random speed and, while it is within eight units of centre,
 * drops a basicCloud at its own position every spawnTemp seconds, removing itself past twelve
 * units either way.
 */
using UnityEngine;

public class MoverLeft : MonoBehaviour {
	
	public float speed;
	public GameObject basicCloud;
	public float spawnTimer;
	public float spawnTemp;
	public GameObject deathAnimation;
	
	// Use this for initialization
	void Start () {
	// Overrides any inspector speed with 0.5 to 1.5 units per second.
	speed = Random.Range(.5f, 1.5f);
	}

	// Update is called once per frame
	void Update () {
		transform.Translate(Vector3.right * speed * Time.deltaTime);
		
		if(transform.position.x >= 12 || transform.position.x <= -12)
		{
			Destroy(gameObject);
		}
		
		if(transform.position.x >= -8 && transform.position.x <= 8){
		if(spawnTimer > 0)
		{
			spawnTimer -= Time.deltaTime;
		}
		if(spawnTimer <= 0){
		spawnTimer = spawnTemp;
		Vector2 spawnPoint = new Vector2(transform.position.x, transform.position.y);
		GameObject.Instantiate(basicCloud, spawnPoint, transform.rotation);
		} 
		}
	}
	
	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.tag == "projectile"){
		}
	}
}
