/*
 * Fills the milk slider by 0.005 per frame while StaticVariables.milking is set. When it is full,
 * it plays a cue and hit particles once and shows the next button, whose handler stores lvl7 as
 * unlocked.
 */
using UnityEngine; 
using UnityEngine.UI;

public class milkingController : MonoBehaviour {

	public Slider milkSlider;
	public GameObject nextButton;
	bool stopVoice;
	void Start () {
		Camera.main.aspect = 1.7708334f;
	}
	
	void Update () {
		if (StaticVariables.milking) {

			milkSlider.value = milkSlider.value + 0.005f;
		}
		if (milkSlider.value >= 1 && !stopVoice) {
			stopVoice = true;
			AudioScript.instance.playMusic (-8);
			GameObject.Find ("Hit").GetComponent<ParticleSystem> ().Play ();
			nextButton.SetActive (true);
		}
	}
	public void nextScene(){
		AudioScript.instance.playMusic (0);
		PlayerPrefs.SetString ("lvl7", "true");
		Application.LoadLevel("Selection");
	}
}
