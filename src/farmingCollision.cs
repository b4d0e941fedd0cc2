/*
 * Handles what the draggable farm tools do when they reach their targets, picking a branch from
 * this object's name or tag and the other collider's. A spray rod snaps into its slot and asks
 * farmingController for the next slot and rod; the water pipe raises the water sprite's alpha,
 * then leaves and may drop in the sack; the sack starts sackMovement; the cutter hides wheat
 * stalks until all are gone. Each finished step destroys the tool's Drag so it cannot be moved
 * again.
 */
using UnityEngine;
using DG.Tweening;

public class farmingCollision : MonoBehaviour {
	int fillNumber;
	public bool pipeCollision,cutterCollision;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void OnTriggerEnter2D(Collider2D other)
	{
		if(gameObject.tag=="sprayRods" && other.tag == "rodCollider" )
		{
			
			AudioScript.instance.playMusic(-8);
			GameObject.Find("Hit").GetComponent<ParticleSystem>().Play();
			GameObject.Find("Arrow").GetComponent<SpriteRenderer>().color = new Color(1,1,1,0);

			Destroy(GetComponent<Drag>());
			Destroy(other.GetComponent<BoxCollider2D>());
			// The snap height undoes the 1.4 that RodComeIn added after starting this rod's tween:
			// from -2.19, the rod tweens to -2.19, PositionForRod becomes -0.79, and the snap y is
			// -0.79 - 1.4 = -2.19. The calls below must come after this line, since RodComeIn
			// raises PositionForRod again.
			transform.position = new Vector3(0.02f, farmingController.obj.PositionForRod-1.4f, transform.position.z);
			// Enables the next slot, then brings in the next rod, or the levers once the rods run
			// out.
			farmingController.obj.RodCollidersList();
			farmingController.obj.RodComeIn();
			GetComponent<SpriteRenderer>().sortingOrder = 7;
		}
		if(gameObject.name == "waterpipe" && other.name=="water")
		{
			AudioScript.instance.playMusic(14);
			GameObject.Find("waterp").GetComponent<ParticleSystem>().Play();
			other.GetComponent<SpriteRenderer>().color = new Color(1,1,1,other.GetComponent<SpriteRenderer>().color.a+0.003f);

			if(StaticVariables.wayteringNumber==1 && pipeCollision)
			{
				for(int i=0; i<farmingController.obj.greenWheet.Length; i++)
				{
					farmingController.obj.greenWheet[i].transform.localScale = new Vector3(1,farmingController.obj.greenWheet[i].transform.localScale.y+0.001f,1);
				}
			}

			// If the water is already full on entry, the pipe is locked and slid out with no
			// completion callback.
			if(other.GetComponent<SpriteRenderer>().color.a >=1)
			{
				GameObject.Find("Arrow").GetComponent<SpriteRenderer>().color = new Color(1,1,1,0);
				GameObject.Find("waterp").GetComponent<ParticleSystem>().Stop();
				Destroy(GetComponent<Drag>());
				gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y,-0.01f);

				iTween.MoveTo(GameObject.Find("waterpipe"),iTween.Hash("x",14.98f,"y",-2.35f,"time",1.0f,"Islocal",true,"easetype",iTween.EaseType.easeOutCirc,"oncomplete","","oncompleteTarget",this.gameObject));
			}
		}
		if(gameObject.name == "sack" && other.name=="sackCollider")
		{
			AudioScript.instance.playMusic(-8);
			GameObject.Find("Hit").GetComponent<ParticleSystem>().Play();
			GameObject.Find("Arrow").GetComponent<SpriteRenderer>().color = new Color(1,1,1,0);
			// Removing the target and this sack's Drag and collider makes the drop happen once;
			// enabling sackMovement runs its Start.
			Destroy(other.gameObject);
			Destroy(gameObject.GetComponent<Drag>());
			Destroy(gameObject.GetComponent<BoxCollider2D>());
			GetComponent<sackMovement>().enabled = true;

		}

		if(gameObject.name == "cutter" && other.tag=="wheet" && cutterCollision)
		{
			other.GetComponent<SpriteRenderer>().enabled = false;
			Destroy(other.GetComponent<BoxCollider2D>());
			AudioScript.instance.playMusic(9);

			// cutStalks counts, per block of five yellow wheat, how many lost their collider; five
			// shows that block's collected bundle wheetCollection[i/5].
			int cutStalks = 0;
			for(int i=0; i<farmingController.obj.yellowWheet.Count; i++)
			{
				if(i%5==4)
				{
					cutStalks = 0;
					for(int j=i-4; j<=i; j++)
					{
						if(farmingController.obj.yellowWheet[j].GetComponent<BoxCollider2D>() == null)
							{
								cutStalks++;
							}

					}
					if(cutStalks == 5)
					{
						// Blocks end at i = 4, 9, 14 and so on, so stalks 5 to 9 map to
						// wheetCollection[1]; stalks after the last full block of five are never
						// checked.
						farmingController.obj.wheetCollection[i/5].SetActive(true);
						cutStalks = 0;
					}
				}
			}

			// Counts hidden renderers over the whole list, the stalk hidden above included; the
			// harvest ends when every stalk is hidden, or at once if the list is empty.
			int cutWheet = 0;
			for(int i=0; i<farmingController.obj.yellowWheet.Count;i++)
			{
				GameObject wheet = farmingController.obj.yellowWheet[i];
				if(wheet.GetComponent<SpriteRenderer>().enabled == false)
				{
					cutWheet++;
				}

			}
			if(farmingController.obj.yellowWheet.Count==cutWheet)
			{

				GameObject.Find("Arrow").GetComponent<SpriteRenderer>().color = new Color(1,1,1,0);
				Destroy(gameObject.GetComponent<Drag>());
				Destroy(gameObject.GetComponent<BoxCollider2D>());
				
				
				iTween.MoveTo(GameObject.Find("cutter"),iTween.Hash("x",14.98f,"y",-2.35f,"time",1.0f,"Islocal",true,"easetype",iTween.EaseType.easeOutCirc,"oncomplete","","oncompleteTarget",this.gameObject));
				AudioScript.instance.playMusic(-8);
				GameObject.Find("Hit").GetComponent<ParticleSystem>().Play();


				farmingController.obj.nextButton.SetActive(true);

			}
		}
	}

	void OnTriggerStay2D(Collider2D other)
	{
		if(gameObject.name == "waterpipe" && other.name=="water" && StaticVariables.StopWaterCollider)
		{
			// The first watering fills more slowly: from alpha 0, 0.001 per physics step takes
			// about 1000 steps to reach 1, against about 334 at 0.003.
			if(StaticVariables.wayteringNumber==1)
			{
				other.GetComponent<SpriteRenderer>().color = new Color(1,1,1,other.GetComponent<SpriteRenderer>().color.a+0.001f);
			}
			else
			{
				other.GetComponent<SpriteRenderer>().color = new Color(1,1,1,other.GetComponent<SpriteRenderer>().color.a+0.003f);
			}

			if(StaticVariables.wayteringNumber==1 && pipeCollision)
			{
				for(int i=0; i<farmingController.obj.greenWheet.Length; i++)
				{
					farmingController.obj.greenWheet[i].transform.localScale = new Vector3(1,farmingController.obj.greenWheet[i].transform.localScale.y+0.0015f,1);
				}
				for (int i=0; i<farmingController.obj.seeds.Length; i++)
				{
					farmingController.obj.seeds[i].GetComponent<SpriteRenderer>().color = new Color(1,1,1,farmingController.obj.seeds[i].GetComponent<SpriteRenderer>().color.a-0.003f);
				}
			}
			if(other.GetComponent<SpriteRenderer>().color.a>=1)
			{
				GameObject.Find("Arrow").GetComponent<SpriteRenderer>().color = new Color(1,1,1,0);
				GameObject.Find("waterp").GetComponent<ParticleSystem>().Stop();
				AudioScript.instance.playMusic(-14);
				AudioScript.instance.playMusic(-8);
				GameObject.Find("Hit").GetComponent<ParticleSystem>().Play();

				Destroy(GetComponent<Drag>());
				gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y,-0.01f);
				// Turning off the water collider ends these stay calls until
				// enablewaterpipeComponents turns it back on; the pipe's tween then calls
				// SakeComeIn.
				GameObject.Find("water").GetComponent<BoxCollider2D>().enabled = false;
				iTween.MoveTo(GameObject.Find("waterpipe"),iTween.Hash("x",14.98f,"y",-2.35f,"time",1.0f,"Islocal",true,"easetype",iTween.EaseType.easeOutCirc,"oncomplete","SakeComeIn","oncompleteTarget",this.gameObject));

				// fillNumber counts completed fills; night starts on the second one.
				fillNumber++;
				if(fillNumber==2){
					farmingController.obj.moveSunOutAndNight();
				}

			}
		}
		
	}

	/// <summary>
	/// Acts only when wayteringNumber is 0: it clears StopWaterCollider so later overlaps stop
	/// filling through OnTriggerStay2D, removes the pipe's Drag, drops the sack to y -3.16, bounces
	/// it twice in place with jump power 0.6, and then calls checkSakeComponents.
	/// </summary>
	public void SakeComeIn()
	{
		if(StaticVariables.wayteringNumber==0)
		{
			AudioScript.instance.playMusic(-15);
			StaticVariables.StopWaterCollider = false;
			Destroy(GameObject.Find("waterpipe").GetComponent<Drag>());
			GameObject.Find("sack").transform.DOMoveY(-3.16f,1.0f,true).OnComplete(() => {
				GameObject.Find("sack").transform.DOJump(GameObject.Find("sack").transform.position,0.6f,2,1.0f).OnComplete(() => {
					checkSakeComponents();
				});
			});
		}
	}

	/// <summary>
	/// Makes the sack draggable again so it can be dropped on the sack target.
	/// </summary>
	public void checkSakeComponents()
	{
		if(StaticVariables.wayteringNumber==0)
		{
			AudioScript.instance.playMusic(-8);
			GameObject.Find("Hit").GetComponent<ParticleSystem>().Play();

			GameObject.Find("sack").GetComponent<Drag>().enabled = true;
			GameObject.Find("sack").GetComponent<BoxCollider2D>().enabled = true;
		}
	}

	public void moveCutterOut()
	{
		iTween.MoveTo(GameObject.Find("cutter"),iTween.Hash("x",8.09f,"y",-2.49f,"time",1.0f,"Islocal",true,"easetype",iTween.EaseType.easeOutCirc,"oncomplete","","oncompleteTarget",this.gameObject));
	}

}
