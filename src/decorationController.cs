/*
 * Shows each chosen decoration and counts first-time choices. When every object in
 * DecorationObjects has been chosen at least once, the next button appears.
 */
using UnityEngine;

public class decorationController : MonoBehaviour {

	public bool[] info;
	public GameObject[] DecorationObjects;
	public int DecortationNum;
	public GameObject nextbutton;
	// Use this for initialization
	void Start () {
		Camera.main.aspect = 1.7708334f;
		DecortationNum = DecorationObjects.Length;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void ChooseItem(int val){
		AudioScript.instance.playMusic(-8);
		GameObject.Find ("Hit").GetComponent<ParticleSystem> ().Play ();
		DecorationObjects [val].SetActive (true);
		checkDecorObj (val);
		info [val] = true;
	}
	public void checkDecorObj(int val){
		// This must run before info[val] is set; otherwise even the first pick would count as a
		// repeat. Example with 3 objects and picks 0, 0, 2, 1: the count goes 2, 2, 1, 0.
		if (info [val] == false) {
			DecortationNum -= 1;
		}
		if (DecortationNum <= 0) {
			nextbutton.SetActive (true);
		}
	}
	public void nextScene(){
		PlayerPrefs.SetString ("lvl6","true");
		AudioScript.instance.playMusic(0);
		Application.LoadLevel("Selection");
	}
}
