using UnityEngine;

/// <summary>
/// Reacts to insects only on exit, showing their sprite again.
/// </summary>
public class tractorInsectsCollision : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag=="insect")
		{
		}
	}

	void OnTriggerExit2D(Collider2D other)
	{
		if(other.tag=="insect")
		{
			other.GetComponent<SpriteRenderer>().enabled = true;
		}
	}
}
