/*
 * Runs the cleaning scene's task list. The scroll button whose index is in
 * StaticVariables.buttonRectNumber is highlighted by enabling its Animator. Clicking a highlighted
 * button turns off its highlight and tweens its task object to a work spot, where it becomes
 * draggable. Hold-to-scroll buttons set flags that Update acts on each frame. The static obj lets
 * other scripts, such as killingGerms, highlight the next button.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;


public class cleaningController : MonoBehaviour {

	public static cleaningController obj;
	public GameObject[] ScrollButtons;
	public GameObject[] taskObject;
	public GameObject[] mud; public GameObject[] mudBody; public GameObject[] dust;
	public GameObject[] drop; public GameObject[] dropFace; public GameObject[] bubbles; public GameObject[] faceBubbles;
	public GameObject[] stars; public GameObject[] starsFace;

	public bool
	moveDown,
	moveUp;

	public GameObject miniGame, nextButton,scrollObj, Upbtn, Downbtn;

	// Use this for initialization
	void Start () {
		Camera.main.aspect = 1.7708334f;
		obj = this;
		// An enabled Animator marks the button for the current step; CheckButonComponents acts
		// only on such buttons.
		ScrollButtons [StaticVariables.buttonRectNumber].GetComponent<Animator> ().enabled = true;
	}
	
	// Update is called once per frame
	void Update () {
		Screen.orientation = ScreenOrientation.LandscapeLeft;

		// These flags stay set between a button's press and release handlers, so scrolling repeats
		// on every frame while the button is held.
		if (moveDown) {
			moveScrollerDown ();
		}
		if (moveUp) {
			moveScrollerUp ();
		}
	}
	public void CheckButonComponents(int val){
		AudioScript.instance.playMusic(0);
		// Disabling the Animator and zeroing the outline makes a second click on the same button
		// do nothing.
		if (ScrollButtons [val].GetComponent<Animator> ().enabled == true) {
			ScrollButtons [val].GetComponent<Animator> ().enabled = false;
			ScrollButtons [val].GetComponent<Outline> ().effectDistance = new Vector2 (0f,0f)
				;
			taskObject [val].transform.DORotate (new Vector3 (0f, 0f, 360f), 1f, RotateMode.WorldAxisAdd);
			// cleaningDrag is added only when the move ends, so the object cannot be dragged while
			// it is still flying. For "oil", its third child then spins and moves further left.
			taskObject [val].transform.DOMove (new Vector3 (-5.42f, -0.48f, 0f), 1f).OnComplete (() => {
				taskObject [val].AddComponent<cleaningDrag> ();
				if (taskObject [val].name == "oil") {
					taskObject [val].transform.GetChild (2).transform.DORotate (new Vector3 (0f, 0f, 360f), 2f, RotateMode.WorldAxisAdd);
					taskObject [val].transform.GetChild (2).transform.DOMove (new Vector3 (-17.83f, -0.48f, 0f), 2f);
				}
			});
		}
	}
	public void buttonDown_down () {
		AudioScript.instance.playMusic(0);
		moveDown = true;
	}
	public void buttonDown_up () {
		moveDown = false;
	}
	public void buttonUp_down () {
		AudioScript.instance.playMusic(0);
		moveUp  = true;
	}
	public void buttonUp_up () {
		moveUp  = false;
	}
	public void moveScrollerUp () {
		// The change is a fixed 0.025 per frame, so scroll speed depends on frame rate.
		GameObject.Find ("Scroll View").GetComponent<ScrollRect> ().verticalNormalizedPosition-=0.025f;
	}
	public void moveScrollerDown () {
		GameObject.Find ("Scroll View").GetComponent<ScrollRect> ().verticalNormalizedPosition+=0.025f;
	}
	public void nextScene(){
		AudioScript.instance.playMusic(0);
		// Marks this level done before returning to the selection scene.
		PlayerPrefs.SetString ("lvl4","true");
		Application.LoadLevel("Selection");
	}

}
