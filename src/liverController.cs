/*
 * Turns each lever into a one-time button that starts its rod spraying; the fourth press across
 * all levers fades out the insects and then sends the rods away through
 * farmingController.RodComeOut.
 */
using UnityEngine;
using System.Collections;

public class liverController : MonoBehaviour {
	public GameObject insect;
	// Use this for initialization
	void Start () {
		gameObject.AddComponent<ScaleBtnEffect>();
		insect = GameObject.Find("verm");
	}

	void OnMouseDown()
	{
		Destroy(GetComponent<BoxCollider2D>());
		AudioScript.instance.playMusic(-14);
		AudioScript.instance.playMusic(14);
		AudioScript.instance.playMusic(0);
		StaticVariables.waterRodNumberForSpray+=1;
		Destroy(gameObject.GetComponent<iTween>());
		transform.parent.Find("white").GetComponent<ParticleSystem>().Play();
		// waterRodNumberForSpray is shared, so this runs on whichever lever is pressed fourth.
		// Insects lose 0.008 alpha every 0.05 seconds until the verm sprite is clear, about 125
		// steps from full.
		if(StaticVariables.waterRodNumberForSpray ==4)
		{
			StartCoroutine("waitForInsectKiller");
		}
	}

	IEnumerator waitForInsectKiller()
	{
		while(insect.GetComponent<SpriteRenderer>().color.a >0)
		{
			
			for(int i=0; i<farmingController.obj.insects.Length; i++)
			{
				farmingController.obj.insects[i].GetComponent<SpriteRenderer>().color = new Color(1,1,1,farmingController.obj.insects[i].GetComponent<SpriteRenderer>().color.a-0.008f);
			}
			yield return new WaitForSeconds(0.05f);
		}
		AudioScript.instance.playMusic(-14);
		AudioScript.instance.playMusic(-8);
		GameObject.Find("Hit").GetComponent<ParticleSystem>().Play();
		farmingController.obj.counter=4;
		farmingController.obj.RodComeOut();
		yield return null;
	}
}
