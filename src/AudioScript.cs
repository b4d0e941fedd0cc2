using UnityEngine;

/// <summary>
/// Plays the game's sounds by number; kept across scenes.
/// </summary>
public class AudioScript : MonoBehaviour {

	public static AudioScript instance;
	public AudioSource[] sounds;

	void Awake () {
		// The main menu builds it each time it loads; the first one stays.
		if (instance != null) {
			Destroy (gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad (gameObject);
	}

	/// <summary>
	/// Starts sound n; a negative n stops sound -n.
	/// </summary>
	public void playMusic (int n) {
		if (n < 0) {
			sounds [-n].Stop ();
		} else {
			sounds [n].Play ();
		}
	}
}
