/*
 * Every two seconds picks a random lane point and traffic prefab, then spawns that prefab 1.54
 * units below the player car unless carMovement marks the lane as covered.
 */
using UnityEngine; 

public class carGeneration : MonoBehaviour {
	public Transform[] arrayOfPoints = new Transform[0];
	public GameObject[] trafic;

	void Start () {
		InvokeRepeating ("generateCars", 0f, 2f);
	}
	public void generateCars (){
		int randomPoints = Random.Range (0, arrayOfPoints.Length);
		int randomTrafic = Random.Range (0, trafic.Length);
		// The index is checked against carMovement's covered array, so both point arrays must be
		// the same length.
		if (!carMovement.obj.arrayOfPointsCovered[randomPoints]) {
			Instantiate (trafic [randomTrafic],  new Vector3 (arrayOfPoints [randomPoints].transform.position.x, carMovement.obj.gameObject.transform.position.y -1.54f , 0), transform.rotation);
		}
	}
	void Update () {
	
	
	}
}
