using UnityEngine;


public class Explosions : MonoBehaviour {

	public float deathTimer;
	public AudioClip explosion;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		
	
	if(deathTimer > 0)
	{
		deathTimer -= Time.deltaTime;
	}
	
	if(deathTimer <= 0)
	{
	Destroy(gameObject);
	}
}
}
