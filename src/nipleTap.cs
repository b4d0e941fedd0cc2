/*
 * Releases milk on each click when none is flowing: it sets StaticVariables.milking for
 * milkingController and runs a coroutine that lengthens the milk stream and narrows this object,
 * then resets both and clears the flag.
 */
using UnityEngine; 
using System.Collections;

public class nipleTap : MonoBehaviour {
	public GameObject milk;

	void Start () {
	
	}
	
	void Update () {
	
	}
	void OnMouseUp(){
		if (!StaticVariables.milking) {
			StaticVariables.milking = true;
			StartCoroutine (startMilkSPoring ());
		}
	}
	IEnumerator startMilkSPoring(){
		AudioScript.instance.playMusic (17);
		// Each step adds 0.05, so from 0 the stream takes 20 steps to reach full height.
		while (milk.transform.localScale.y < 1) {
			transform.localScale= new Vector3(transform.localScale.x-0.005f,1,1);
			milk.transform.localScale = new Vector3 (1,milk.transform.localScale.y + 0.05f, 1);
			yield return new WaitForSeconds (0.005f);
		}
		transform.localScale= new Vector3(1,1,1);
		milk.transform.localScale = new Vector3 (1, 0, 1);
		StaticVariables.milking = false;
	}
}
