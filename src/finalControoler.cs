/*
 * Runs the menu screens: on the MainMenu scene it hides the exit dialog at start and opens it on
 * Escape. Its public methods are button handlers that play a click sound and then load the
 * Selection, MainMenu or Disassembling scene, call TsAdsManager for rating or ads, or quit.
 */
using UnityEngine; 
using UnityEngine.UI; 
using DarkTonic.MasterAudio;

public class finalControoler : MonoBehaviour {

	public GameObject canvas;
	public GameObject kids;
	public GameObject loadingScreen;
	public GameObject exitDialogPanel;

	 

	public int temp;

	public ParticleSystem celebrationParticles;

	public Slider loadingSilder;
	public bool playLoading;

	// Use this for initialization

	void Start () {	
		// Uses a 1.5 aspect, unlike the 1.7708334 that the gameplay controllers set.
		Camera.main.aspect = 1.5f;
		if (Application.loadedLevelName != "MainMenu") {
			print ("elribex");
		} else {
			exitDialogPanel.SetActive (false);

		}

	}
	
	// Update is called once per frame
	void Update () {
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		if (Application.loadedLevelName == "MainMenu") {
			if (Input.GetKeyUp (KeyCode.Escape)) {
				ShowExitBox ();
			}
		}
	}

	public void mainMenu(){
		AudioScript.instance.playMusic(0);
		// Static fields survive scene loads, so shared state is reset before leaving.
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
	public void ShowExitBox(){
		AudioScript.instance.playMusic(0);

		exitDialogPanel.SetActive (true);
	}
	public void YesQuit(){
		AudioScript.instance.playMusic(0);

		// Application.Quit has no effect in the editor.
		Application.Quit ();
	}
	public void NoQuit(){
		AudioScript.instance.playMusic(0);

		exitDialogPanel.SetActive (false);
	}
	public void Play(){
		TsAdsManager.InitializeAdmobInterstitial();

		AudioScript.instance.playMusic(0);
		Application.LoadLevel ("Selection");
	}
	public void playAfterLoading(){
		TsAdsManager.ShowAdmobInterstitial();

		Application.LoadLevel ("Disassembling");
	}

	
}
