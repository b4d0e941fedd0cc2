/*
 * Drives the player car up the road each frame, keeps the camera 1.89 units above it, and moves it
 * one lane left or right per tap with DOTween. It publishes itself through the static obj so
 * colliderDetector and carGeneration can read its lane indices and covered-lane flags, which means
 * its Start must run before they use it. Driving and tapping stop while stopVoice, stopCarTap or
 * StaticVariables.stopCarFormilk is set, and colliderDetector sets the last two at a parking stop.
 * When the milk slider fills, it plays a cue, hides the slider and shows the end buttons.
 */
using UnityEngine; 
using DG.Tweening;
using DarkTonic.MasterAudio;
using UnityEngine.UI;

public class carMovement : MonoBehaviour {
	public static carMovement obj;
	public Transform[] arrayOfPoints = new Transform[0];
	/// <summary>
	/// Marks lanes where carGeneration must not spawn traffic: the car's own lane plus edge lanes 0
	/// and 5, which every lane refresh marks again.
	/// </summary>
	public bool[] arrayOfPointsCovered;
	/// <summary>
	/// This is an index into arrayOfPoints for the lane the car is in or moving to; it starts at
	/// lane 2.
	/// </summary>
	public int currentPoint = 2;

	public GameObject boy1;
	public GameObject boy2;

	float timeRemaining;

	bool isStart;
	bool dragged;

	public bool isNormalMovement = true ;
	float timeDelay = 60;

	/// <summary>
	/// Holds the lane from before the last tap; colliderDetector sends the car back here after it
	/// hits traffic.
	/// </summary>
	public int previousPos;

	public Slider milkSlider;


	public GameObject CanvasButton;

	public bool stopVoice;

	public bool stopCarTap;
	void Start () {
		Camera.main.aspect = 1.7708334f;
		obj = this;
		TsAdsManager.ShowChartboost();

		previousPos = currentPoint;
		AudioScript.instance.playMusic(6);


		// Indices 0, 2 and 5 are written directly, so at least six lane points are required.
		arrayOfPointsCovered = new bool[arrayOfPoints.Length];
		arrayOfPointsCovered [2] = true;
		arrayOfPointsCovered [0] = true;
		arrayOfPointsCovered [5] = true;

		timeRemaining = timeDelay;
	}

	void Update () {
		Screen.orientation = ScreenOrientation.LandscapeLeft;

		 
		if (StaticVariables.milkSlider) {
			
			milkSlider.value = milkSlider.value + 0.002f;
		}
		// Setting stopVoice makes this fire only once, and it also halts all movement below.
		if (milkSlider.value >= 1 && !stopVoice) {
			AudioScript.instance.playMusic (-8);
			GameObject.Find ("Hit").GetComponent<ParticleSystem> ().Play ();
			stopVoice = true;
			milkSlider.gameObject.SetActive (false);
			CanvasButton.SetActive (true);

		}
		Camera.main.transform.position = new Vector3 (Camera.main.transform.position.x, gameObject.transform.position.y + 1.89f, Camera.main.transform.position.z);
		if (!stopVoice && !stopCarTap && !StaticVariables.stopCarFormilk) {
			// The car climbs 0.05 units per frame, so its speed depends on the frame rate.
			gameObject.transform.position = new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y + 0.05f, gameObject.transform.position.z);

			if (Input.GetMouseButtonDown (0)) {
				isNormalMovement = false;

				Vector3 mousePosition = Camera.main.ScreenToWorldPoint (Input.mousePosition);
				mousePosition.z = 0;


				// Only a tap more than 0.3 units right of the car counts as right; any other tap
				// moves left. For example, with the car at x=1, a tap at x=1.2 moves left.
				if ((mousePosition.x - transform.position.x) > 0.3f) {
					Debug.Log ("Right");
					// At the edge lane it returns early, so no tween or lane refresh happens.
					if (currentPoint == 5) {
						return;
					} else {
						previousPos = currentPoint;
						currentPoint += 1;
					}



				} else {	
					Debug.Log ("Left");

					if (currentPoint == 0) {

						return;
					} else {
						previousPos = currentPoint;
						currentPoint -= 1;
					}




				}
				currentPoint = Mathf.Clamp (currentPoint, 0, arrayOfPoints.Length);

				// Only x is tweened over 0.3 s, while the per-frame upward y step keeps running.
				transform.DOMoveX (arrayOfPoints [currentPoint].position.x, 0.3f, false);
				// Refreshes the covered lanes so new traffic avoids the lane being entered.
				laneInfo ();
				isStart = true;
				return;




			} else {
				if (isStart) {
					// timeRemaining starts at 60 and drops by the full 60 here, so it reaches 0
					// and clears isStart on the first frame without a new press after a tap.
					timeRemaining -= timeDelay;
					if (timeRemaining <= 0) {
						timeRemaining = timeDelay;
						dragged = true;
						isStart = false;
					}
				}

			}
			if (Input.GetMouseButtonUp (0)) {


				dragged = false;

				isNormalMovement = true;
				// If the car is still overlapping traffic when the press ends, it slides back to
				// previousPos.
				if (StaticVariables.isColllidedwithCar) {
					transform.DOMoveX (arrayOfPoints [previousPos].position.x, 0.3f, false); 
				}
		
			
			}

		}

	}
	/// <summary>
	/// Clears every flag, then marks the current lane and edge lanes 0 and 5.
	/// </summary>
	public void laneInfo(){
		for (int i = 0; i < arrayOfPointsCovered.Length; i++) {
			arrayOfPointsCovered [i] = false;
		}
		arrayOfPointsCovered [currentPoint] = true;
		arrayOfPointsCovered [0] = true;
		arrayOfPointsCovered [5] = true;
	}


	public void nextScene(){
		PlayerPrefs.SetInt ("unlock", PlayerPrefs.GetInt("unlock"));
		Application.LoadLevel ("Selection");
	}

	public void mainMenu(){
		AudioScript.instance.playMusic(0);
		// Static fields survive scene loads, so the shared flags are reset before leaving.
		StaticVariables.ResetAll();
		Application.LoadLevel ("MainMenu");




	}
	public void Restart() {
		AudioScript.instance.playMusic(0);
		StaticVariables.ResetAll ();
		Application.LoadLevel ("Selection");
	}
	public void Rate() { 
		AudioScript.instance.playMusic(0);
		TsAdsManager.RateUs ();
	}
}
