/*
 * Sets up the transport scene. It publishes itself as the static obj so transportCollision can
 * show nextButton, fixes the camera aspect and places the arrow hint at its starting spot.
 * nextScene stores the "lvl3" flag and loads the "Selection" scene.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class transportController : MonoBehaviour {

	public static transportController obj;
	public GameObject nextButton;
	// Use this for initialization
	void Start () {
		obj = this;
		Camera.main.aspect = 1.7708334f;
		downArrow (4.31f,0.67f);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void nextScene(){
		AudioScript.instance.playMusic(0);
		PlayerPrefs.SetString ("lvl3","true");
		Application.LoadLevel("Selection");
	}
	/// <summary>
	/// Same arrow reset as Drag.downArrow. It hides the arrow, stops its tween, destroys old effect
	/// components, moves it, adds a fresh DownArrowEffect and makes it visible.
	/// </summary>
	public void downArrow(float pX, float pY){

		GameObject.Find ("Arrow").GetComponent<SpriteRenderer> ().color = new Color (1f,1f,1f,1);
		GameObject.Find ("Arrow").GetComponent<SpriteRenderer> ().color = new Color (1f,1f,1f,0);
		iTween.Stop (GameObject.Find ("Arrow"));
		if (GameObject.Find ("Arrow").GetComponent<DownArrowEffect> () != null) {
			Destroy (GameObject.Find ("Arrow").GetComponent<DownArrowEffect> ());
		}
		if(GameObject.Find ("Arrow").GetComponent<LeftArrowEffect> () != null){
			Destroy (GameObject.Find ("Arrow").GetComponent<LeftArrowEffect> ());
		}
		GameObject.Find ("Arrow").transform.position = new Vector2 (pX, pY);
		GameObject.Find ("Arrow").AddComponent<DownArrowEffect> ();

		GameObject.Find ("Arrow").GetComponent<SpriteRenderer> ().color = new Color (1f,1f,1f,1);
	}
}
