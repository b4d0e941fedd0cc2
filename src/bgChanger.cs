/*
 * Stacks random background prefabs upward in 6.4-unit steps, with up to four at start and one more
 * every 1.5 seconds, while StaticVariables.bgCounter stays below five; Destroyer lowers that count
 * as backgrounds are removed.
 */
using UnityEngine; 

public class bgChanger : MonoBehaviour {
	public GameObject[] bgs;
	float position;	// Use this for initialization
	void Start () {
		for (int i = 0; i < 4; i++) {
			generateRandomBgs();
		}
		InvokeRepeating ("generateRandomBgs", 0f, 1.5f);

	}
	public void generateRandomBgs()
	{	if (StaticVariables.bgCounter < 5) {
			StaticVariables.bgCounter++;
			int i = Random.Range (0, 4);
			Instantiate (bgs [i], new Vector3 (0, position, 0), transform.rotation);
			// Each new tile goes one tile height above the last: 0, 6.4, 12.8 and so on.
			position += 6.4f;
		}

	}
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter2D(Collider2D other){
	
	}
	public void checkBgCounter(){
		if (StaticVariables.bgCounter == 2) {
			StaticVariables.bgCounter = 0;
			int i = Random.Range (0, 4);
			Instantiate (bgs [i], new Vector3 (0, position + 6.4f, 0), transform.rotation);
		}
	}
}
