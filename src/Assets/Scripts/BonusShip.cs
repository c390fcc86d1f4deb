using UnityEngine;

public class BonusShip : MonoBehaviour {

	public float speed;
	
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
		transform.Translate(Vector3.right * speed * Time.deltaTime);
		
		// Removed once it passes 12 units left or right of the origin.
		if(transform.position.x >= 12 || transform.position.x <= -12)
		{
			Destroy(gameObject);
		}
	}
}
