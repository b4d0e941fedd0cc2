/*
 * Each click on a germ plays a particle burst, hides the sprite and destroys its collider so it
 * cannot be clicked again. It also raises a shared static counter. Once the counter reaches 11,
 * after one second the object "mini" is hidden and scroll button 3 is highlighted through
 * cleaningController.obj.
 */
using UnityEngine;
using System.Collections;

public class killingGerms : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown () {
		AudioScript.instance.playMusic(4);
		StaticVariables.germsNumber 	+= 1;
		gameObject.transform.GetChild (0).gameObject.GetComponent<ParticleSystem> ().Play ();
		GetComponent<SpriteRenderer> ().enabled = false;
		Destroy(gameObject.GetComponent<BoxCollider2D> () );
		// The counter is static and is not reset here, so any click at or past 11 starts the
		// coroutine again.
		if(StaticVariables.germsNumber>=11){
			StartCoroutine (waitForLastGermKilling ());
		}
	}
	IEnumerator waitForLastGermKilling(){
		AudioScript.instance.playMusic(8);
		GameObject.Find ("Hit").GetComponent<ParticleSystem> ().Play ();
		yield return new WaitForSeconds(1f);
		GameObject.Find ("mini").gameObject.SetActive(false);
		StaticVariables.buttonRectNumber = 3;
		cleaningController.obj.ScrollButtons [StaticVariables.buttonRectNumber].GetComponent<Animator> ().enabled = true;
	}
}
