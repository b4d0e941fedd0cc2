using UnityEngine;

/// <summary>
/// Drag for the cleaning tools. A tool loses its collider with this script when a task ends, so a
/// tool sent in again gets a collider back here.
/// </summary>
public class cleaningDrag : Drag {

	void Awake () {
		if (GetComponent<BoxCollider2D> () == null) {
			gameObject.AddComponent<BoxCollider2D> ();
		}
	}
}
