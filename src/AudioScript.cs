using UnityEngine;

/// <summary>
/// Plays the game's sounds by number; each scene gives it its sounds.
/// </summary>
public class AudioScript : MonoBehaviour {

	public static AudioScript instance;
	public AudioSource[] sounds;

	void Awake () {
		instance = this;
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
