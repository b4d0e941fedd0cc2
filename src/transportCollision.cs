/*
 * When an object named "cow" or "cow2" enters the "truck" trigger, its cowDrag is removed. It is
 * then parented to the truck at a fixed local seat and drawn at sorting order 6, and a shared
 * static counter goes up. The arrival that brings the counter to exactly 2 starts a coroutine.
 * After two seconds, that coroutine hides the arrow, starts the tyre animations and tweens the
 * truck to x 11.19. When the tween ends, StopSound plays sounds and a hit effect and shows
 * transportController's next button.
 */
using UnityEngine;
using System.Collections;

public class transportCollision : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter2D (Collider2D other){
		if (gameObject.name == "cow" && other.name == "truck") {
			AudioScript.instance.playMusic(5);
			Destroy (GetComponent<cowDrag> ());
			// Parenting makes the cow ride along when the truck is tweened away.
			transform.parent = other.gameObject.transform;
			transform.localPosition = new Vector3 (0.51f, 1.131684f, 0);
			GetComponent<SpriteRenderer> ().sortingOrder = 6;
			StaticVariables.cowTransportNumber += 1;
			// An exact match means only the arrival that brings the count to 2 starts the truck.
			if (StaticVariables.cowTransportNumber == 2){
				StartCoroutine(moveTruckOut());
			}
		}
		if (gameObject.name == "cow2" && other.name == "truck") {
			AudioScript.instance.playMusic(5);
			Destroy (GetComponent<cowDrag> ());
			transform.parent = other.gameObject.transform;
			transform.localPosition = new Vector3 (-1.85636f, 1.131684f, 0);
			GetComponent<SpriteRenderer> ().sortingOrder = 6;
			StaticVariables.cowTransportNumber += 1;
			if (StaticVariables.cowTransportNumber == 2){
				StartCoroutine(moveTruckOut());
			}
		}
	}
	IEnumerator moveTruckOut(){
		yield return new WaitForSeconds(2f);
		AudioScript.instance.playMusic(21);
		GameObject.Find ("Arrow").GetComponent<SpriteRenderer> ().color = new Color (1f,1f,1f,0F);
		GameObject.Find ("tyre").GetComponent<Animator>().enabled = true;
		GameObject.Find ("tyre1").GetComponent<Animator>().enabled = true;
		GameObject.Find ("tyre2").GetComponent<Animator>().enabled = true;
		// oncompleteTarget is this cow, so StopSound runs on the cow whose arrival started the
		// coroutine.
		iTween.MoveTo (GameObject.Find ("truck"), iTween.Hash ("x", 11.19f, "y", -1.747486f, "time", 1f, "Islocal", true, "easetype", iTween.EaseType.linear, 
			"oncomplete", "StopSound", "oncompleteTarget", gameObject));
	}
	public void StopSound(){
		AudioScript.instance.playMusic(8);
		AudioScript.instance.playMusic(-21);
		GameObject.Find ("Hit").GetComponent<ParticleSystem> ().Play ();
		transportController.obj.nextButton.SetActive (true);
	}

}
