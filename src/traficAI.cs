/*
 * Moves a traffic car up 0.08 units per frame and destroys it once it has travelled more than 25
 * units in total. While it overlaps the player's rear collider, it slows to 0.03.
 */
using UnityEngine; 
using DarkTonic.MasterAudio;

public class traficAI : MonoBehaviour {

	int currentPoint = 4;
	float speed = 0.08f;

	int timer ;
	bool stopMovement;

	float distance;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		timer = (int)Time.time;
		transform.position = new Vector3 (transform.position.x, transform.position.y + speed, transform.position.z);
		print ((int)Time.time);
		distance += speed;
		if (distance > 25) {
			Destroy (gameObject);

		}


	}
	void OnTriggerEnter2D(Collider2D other){
		// Entering matches by name, but staying and leaving match by tag, so the rear collider
		// needs both set.
		if(other.name == "carBackCollider") {
			speed = 0.03f;
		}
	}
	void OnTriggerStay2D(Collider2D other){
		if (other.tag == "carBackCollider") {

			speed = 0.03f;
		}
	}
	void OnTriggerExit2D(Collider2D other){
		if(other.tag == "carBackCollider") {

			speed = 0.08f;
		}

	}
}
