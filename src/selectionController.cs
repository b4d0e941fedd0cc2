/*
 * Runs level select. At start it enables button 0, each of buttons 1 to 6 whose PlayerPrefs lvl2
 * to lvl7 key is "true", and buttons 0 through the stored unlock index. A press records its build
 * index and shows a loading slider that advances 0.05 per frame; at 10 it shows an interstitial,
 * resets shared state and loads that scene. When not loading, Escape returns to the main menu.
 */
using UnityEngine; 
using UnityEngine.UI;

public class selectionController : MonoBehaviour {
	public GameObject loadingScreen;
	public bool playLoading;
	public Slider loadingSilder;
	public int val;

	public GameObject[] playButtons;
	public string lvl2;
	public string lvl3;
	public string lvl4;
	public string lvl5;
	public string lvl6;
	public string lvl7;
	public string lvl8;
	public string lvl9;
	public string lvl10;

	// Use this for initialization
	void Start () {
		Camera.main.aspect = 1.7708334f;
		lvl2 = PlayerPrefs.GetString ("lvl2");
		lvl3 = PlayerPrefs.GetString ("lvl3");
		lvl4 = PlayerPrefs.GetString ("lvl4");
		lvl5 = PlayerPrefs.GetString ("lvl5");
		lvl6 = PlayerPrefs.GetString ("lvl6");
		lvl7 = PlayerPrefs.GetString ("lvl7");
		lvl8 = PlayerPrefs.GetString ("lvl8");
		lvl9 = PlayerPrefs.GetString ("lvl9");
		lvl10 = PlayerPrefs.GetString ("lvl10");

		playButtons [0].GetComponent<Button> ().interactable = true;



		if (lvl2 == "true") {
			playButtons[1].GetComponent<Button> ().interactable = true;

		}
		if(lvl3 == "true"){
			playButtons[2].GetComponent<Button> ().interactable = true;	

		}
		if(lvl4 == "true"){
			playButtons[3].GetComponent<Button> ().interactable = true;

		}
		if(lvl5 == "true"){
			playButtons[4].GetComponent<Button> ().interactable = true;

		}
		if(lvl6 == "true"){
			playButtons[5].GetComponent<Button> ().interactable = true;

		}
		if(lvl7 == "true"){
			playButtons[6].GetComponent<Button> ().interactable = true;

		}
		// The bound is inclusive: an unset unlock (0) enables only button 0, while unlock 3
		// enables buttons 0 to 3.
		for (int i = 0; i <= PlayerPrefs.GetInt("unlock"); i++) {
			playButtons[i].GetComponent<Button> ().interactable = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		if (playLoading) {
			
			loadingSilder.value = loadingSilder.value + 0.05f;
			// This can only be reached if the slider's maxValue is 10 or more; from 0 it takes 200
			// frames.
			if (loadingSilder.value >= 10) {

				playAfterLoading ();
			}
		} else {
			if (Input.GetKeyUp (KeyCode.Escape)) {
				AudioScript.instance.playMusic(0);
				Application.LoadLevel ("MainMenu");
			}
		}
	}
	public void Play(int i)
	{	
		AudioScript.instance.playMusic(0);
		val = i;
		playLoading = true;
		loadingScreen.SetActive (true);
	}
	public void playAfterLoading(){
		TsAdsManager.ShowAdmobInterstitial();
		StaticVariables.ResetAll ();
		// val is a build index, not a scene name.
		Application.LoadLevel (val);
	}
}
