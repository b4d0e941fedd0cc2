/*
 * Handles the player car's triggers. At a parking spot it stops tapping and driving, slides the
 * car onto the spot, shows a boy and fills the milk slider until his animation ends. On traffic it
 * plays a hit cue and sends the car back to its previous lane. It reaches the car through
 * carMovement.obj and coordinates through stopCarTap and the StaticVariables flags milkSlider,
 * stopCarFormilk and isColllidedwithCar. Leaving traffic sets currentPoint back to previousPos.
 */
using UnityEngine; 
using System.Collections;
using DG.Tweening;
using DarkTonic.MasterAudio;

public class colliderDetector : MonoBehaviour {
	
	void Start () {
	
	}
	
	void Update () {
		print (StaticVariables.isColllidedwithCar);
		print ("previous "+carMovement.obj.previousPos);
		print ("current "+carMovement.obj.currentPoint);
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.name == "parkingLeft") {
			carMovement.obj.stopCarTap = true;
			// Disabling this spot's collider keeps it from triggering a second stop.
			other.gameObject.GetComponent<BoxCollider2D> ().enabled = false;
			AudioScript.instance.playMusic(-23);
			AudioScript.instance.playMusic(22);
			// This also makes the traffic branch below ignore hits until the boy's coroutine
			// clears it.
			StaticVariables.stopCarFormilk = true;
			gameObject.transform.DOPause ();
			// Moves onto the spot over 0.3 s; the boy and the slider start only once the car
			// arrives.
			carMovement.obj.gameObject.transform.DOMove (new Vector3 (other.transform.position.x, other.transform.position.y, 0), 0.3f, false).OnComplete (delegate {
				carMovement.obj.boy1.SetActive (true);
				StaticVariables.milkSlider = true;
				StartCoroutine(waitForBoy1ToComplete());

			});
			carMovement.obj.arrayOfPointsCovered [carMovement.obj.previousPos] = true;
			laneInfo ();

		} else if (other.name == "parkingRight") {
			carMovement.obj.stopCarTap = true;
			other.gameObject.GetComponent<BoxCollider2D> ().enabled = false;
			AudioScript.instance.playMusic(-23);
			AudioScript.instance.playMusic(22);
			StaticVariables.stopCarFormilk = true;
			gameObject.transform.DOPause ();
			carMovement.obj.gameObject.transform.DOMove (new Vector3 (other.transform.position.x, other.transform.position.y, 0), 0.3f, false).OnComplete (delegate { 
						carMovement.obj.boy2.SetActive (true);
						StaticVariables.milkSlider = true;
						StartCoroutine(waitForBoy2ToComplete());
			});
					carMovement.obj.arrayOfPointsCovered [carMovement.obj.previousPos] = true;
					laneInfo ();
		} else if (other.tag == "trafic") {
			// Traffic is ignored while the car is parked, so passing cars cannot push it off the
			// spot.
			if (!StaticVariables.stopCarFormilk) {
				AudioScript.instance.playMusic(23);
				StaticVariables.isColllidedwithCar = true;
				gameObject.transform.DOPause ();

				// The car bounces back to the lane it held before the last tap.
				carMovement.obj.gameObject.transform.DOMoveX (carMovement.obj.arrayOfPoints [carMovement.obj.previousPos].position.x, 0.3f, false);
				carMovement.obj.arrayOfPointsCovered [carMovement.obj.previousPos] = true;
				laneInfo ();

			}

		}
	}
	void OnTriggerExit2D(Collider2D other)
	{
		if (other.tag == "trafic") {
			StaticVariables.isColllidedwithCar = false;
			// Brings currentPoint back in line with the lane the car was returned to.
			carMovement.obj.currentPoint = carMovement.obj.previousPos;

		}


	}
	/// <summary>
	/// Works like carMovement.laneInfo but marks previousPos, since after a hit or a stop that is
	/// the lane the car occupies.
	/// </summary>
	public void laneInfo(){
		for (int i = 0; i < carMovement.obj.arrayOfPointsCovered.Length; i++) {
			carMovement.obj.arrayOfPointsCovered [i] = false;
		}
		carMovement.obj.arrayOfPointsCovered [carMovement.obj.previousPos] = true;
		carMovement.obj.arrayOfPointsCovered [0] = true;
		carMovement.obj.arrayOfPointsCovered [5] = true;
	}
	IEnumerator waitForBoy1ToComplete(){
		// Waits one length of the boy's current animator state on layer 0, read when the coroutine
		// starts.
		yield return new WaitForSeconds (carMovement.obj.boy1.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).length);
		AudioScript.instance.playMusic(-8);
		GameObject.Find ("Hit").GetComponent<ParticleSystem> ().Play ();
		// Clearing these flags resumes driving and tapping; the slider stops filling here, so
		// carMovement's full-slider check fires only if it filled during the wait.
		StaticVariables.milkSlider = false;
		StaticVariables.stopCarFormilk = false;
		carMovement.obj.boy1.SetActive (false);
		carMovement.obj.stopCarTap = false;
	}
	IEnumerator waitForBoy2ToComplete(){
		// This is the same sequence as the boy1 routine, run for boy2.
		yield return new WaitForSeconds (carMovement.obj.boy2.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).length);
		AudioScript.instance.playMusic(-8);
		GameObject.Find ("Hit").GetComponent<ParticleSystem> ().Play ();
		StaticVariables.milkSlider = false;
		StaticVariables.stopCarFormilk = false;
		carMovement.obj.boy2.SetActive (false);
		carMovement.obj.stopCarTap = false;
	}
}
