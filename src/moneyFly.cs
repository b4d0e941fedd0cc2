using UnityEngine;

/// <summary>
/// Drifts toward a random point and picks a new one on arrival.
/// </summary>
public class moneyFly : MonoBehaviour {

	private Vector3 desPos;
	// Use this for initialization
	void Start () {
		RanPos ();
	}
	
	// Update is called once per frame
	void Update () {
		// Lerp by a fraction of the remaining distance each frame, so it slows near the target and
		// the 0.1 threshold is what ends each leg.
		transform.position = Vector3.Lerp (transform.position, desPos, Time.deltaTime*1.2f);
		if (Vector3.Distance (transform.position, desPos) <= 0.1f) {
			RanPos ();
		}
	}
	void RanPos(){
		float x = Random.Range (-3.35f,3.82f);
		float y = Random.Range (-3.92f,3.46f);

		desPos = new Vector3 (x, y, 0f);
	}
}
