using UnityEngine; 
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.UI;

public class ArrowEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Pulses the x scale back and forth at a constant speed, looping forever.
		iTween.ScaleTo(this.gameObject,iTween.Hash("x",0.98,  
			"loopType",iTween.LoopType.pingPong,  
			"speed",0.1f,  
			"easeType",iTween.EaseType.linear));
	}

	void Update () {

	}
	
}
public class BlinkEffect : MonoBehaviour {
	float time;
	// Use this for initialization
	void Start () {
		StartCoroutine (blinkEffect ());
	}

	// Update is called once per frame
	void Update () {

	}
	/// <summary>
	/// Hides the sprite, then shows it, each for a random 0 to 1 second, and starts itself again so
	/// the blinking never ends.
	/// </summary>
	IEnumerator blinkEffect()

	{

		gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1,0);
		time = UnityEngine.Random.Range (0f,1f);

		yield return new WaitForSeconds(time);
		gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1,1);
		time = UnityEngine.Random.Range (0f,1f);

		yield return new WaitForSeconds(time);
		StartCoroutine (blinkEffect ());


	}
}
public class ButtonEffect : MonoBehaviour {
	void Start () {
		// Starts at +5 degrees so the ping-pong swings between +5 and -5.
		gameObject.transform.Rotate(new Vector3(0,0,5));
		iTween.RotateTo(this.gameObject,iTween.Hash("z",-5f,  
			"loopType",iTween.LoopType.pingPong,  
			"speed",45f,  
			"easeType",iTween.EaseType.linear));
	}

	void Update () {

	}
}
public class DownArrowEffect : MonoBehaviour {
	void Start () {
		// Bobs the arrow down and back from where it was put, until iTween.Stop.
		iTween.MoveTo(this.gameObject,iTween.Hash("y",transform.position.y-0.3f,
			"loopType",iTween.LoopType.pingPong,
			"speed",1f,
			"easeType",iTween.EaseType.linear));
	}
}
public class LeftArrowEffect : MonoBehaviour {
	void Start () {
		// Bobs the arrow left and back from where it was put, until iTween.Stop.
		iTween.MoveTo(this.gameObject,iTween.Hash("x",transform.position.x-0.3f,
			"loopType",iTween.LoopType.pingPong,
			"speed",1f,
			"easeType",iTween.EaseType.linear));
	}
}
public class ScaleBtnEffect : MonoBehaviour {
	void Start () {
		// Pulses the whole scale back and forth, looping until its iTween is removed.
		iTween.ScaleTo(this.gameObject,iTween.Hash("x",1.1f,"y",1.1f,
			"loopType",iTween.LoopType.pingPong,
			"speed",0.5f,
			"easeType",iTween.EaseType.linear));
	}
}
