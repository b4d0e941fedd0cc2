/*
 * Plays the sowing run once this component is enabled: the sack zigzags across the field while a
 * coroutine fades the seeds in and the water out, and then farmingController brings the water pipe
 * back for the next watering.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class sackMovement : MonoBehaviour {


	// Use this for initialization
	void Start () {
		GameObject.Find("SackP").GetComponent<ParticleSystem>().Play();
		float angleToRotate = 360f;
		float yDis=2.02f;
		StartCoroutine("waitForSeedsShow");

		transform.DORotate(new Vector3(0,0,angleToRotate), 1.0f, RotateMode.WorldAxisAdd);
		// Three one-second legs to (5.89, 2.02), (-3.62, 0) and (8.9, -2.02), each with a full
		// turn that alternates direction; each leg starts in the previous one's completion
		// callback.
		gameObject.transform.DOMove(new Vector3(5.89f, yDis, 0), 1.0f, false).OnComplete(() => {
			angleToRotate *= -1;
			yDis-=2.02f;
			transform.DORotate(new Vector3(0,0,angleToRotate), 1.0f, RotateMode.WorldAxisAdd);
			gameObject.transform.DOMove(new Vector3(-3.62f, yDis, 0), 1.0f, false).OnComplete(() => {
				angleToRotate *= -1;
				yDis-=2.02f;
				transform.DORotate(new Vector3(0,0,angleToRotate), 1.0f, RotateMode.WorldAxisAdd);
				gameObject.transform.DOMove(new Vector3(8.9f, yDis, 0), 1.0f, false).OnComplete(() => {
					angleToRotate *= -1;
					yDis -= 1.29f;
					GameObject.Find("SackP").GetComponent<ParticleSystem>().Stop();
					AudioScript.instance.playMusic(-8);
					GameObject.Find("Hit").GetComponent<ParticleSystem>().Play();
				});
			});
		});
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnMouseDown()
	{

	}

	IEnumerator waitForSeedsShow()
	{
		GameObject seed = GameObject.Find("seed");
		// Seeds gain 0.008 alpha per step while the water loses 0.00352, until the seed object is
		// opaque, about 125 steps from alpha 0.
		while(seed.GetComponent<SpriteRenderer>().color.a<1)
		{
			for(int i=0; i<farmingController.obj.seeds.Length;i++)
			{
				farmingController.obj.seeds[i].GetComponent<SpriteRenderer>().color = new Color(1,1,1,farmingController.obj.seeds[i].GetComponent<SpriteRenderer>().color.a+0.008f);
			}
			GameObject.Find("water").GetComponent<SpriteRenderer>().color = new Color(1,1,1,GameObject.Find("water").GetComponent<SpriteRenderer>().color.a-0.00352f);
			print(GameObject.Find("water").GetComponent<SpriteRenderer>().color.a);
			yield return new WaitForSeconds(0.01f);
		}
		farmingController.obj.WaterPipeComeIn();
	}



}
