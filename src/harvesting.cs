using UnityEngine;
using DG.Tweening;


/// <summary>
/// Holds no behaviour.
/// </summary>
public class harvesting : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
