/*
 * Destroys the parent of each trigger named bgChanger it touches, freeing one slot in the shared
 * background count.
 */
using UnityEngine; 

public class Destroyer : MonoBehaviour {
	void Start () {
	
	}
	
	void Update () {
		print (StaticVariables.bgCounter);
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.name == "bgChanger") {
			StaticVariables.bgCounter--;
			Destroy (other.gameObject.transform.parent.gameObject);
		
		}

	}
}
