/*
 * Runs the farming level as tasks picked from a button grid: ploughing five lines with the
 * tractor, placing spray rods, watering through the pipe, and cutting the wheat.
 * StaticVariables.taskNumber selects the one interactable grid button, and each task ends by
 * showing the grid, incrementing taskNumber and calling taskButtonManager. Steps chain through
 * iTween oncomplete callbacks, which name methods on this object, and other scripts reach the
 * controller through the static obj set in Start.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;


public class farmingController : MonoBehaviour {
	public static farmingController obj;
	public GameObject buttonGrid, raceButton, tractor,nightSky,Sun,Moon, nextButton;
	public List<GameObject> yellowWheet=new List<GameObject>();
	public bool race, moveleft, moveright;
	public Image[] ploughningField;
	public Button []gridButtons;
	public GameObject[] livers, insects, seeds, greenWheet, wheetCollection;
	public float initialTruckPos = -1.85f;


	/// <summary>
	/// rodColliderNumber indexes the active slot under collidersForRods, and rodNumber the next
	/// sprayRods child to get Drag; counter counts RodComeIn calls and later serves RodComeOut as
	/// the next rod to remove.
	/// </summary>
	int rodColliderNumber;
	int rodNumber=0;
	public int counter=0;
	[HideInInspector]
	public float PositionForRod = -2.19f;

	// Use this for initialization
	void Start () {
		obj = this;
		Camera.main.aspect = 1.7708334f;
		GameObject.Find("DustStormMobile").GetComponent<ParticleSystem>().Stop();
	}
	
	// Update is called once per frame
	void Update () {
		// The tractor only moves while race is set, which raceDown sets and raceUp clears.
		// Movement is per frame: from x -4.67 the tractor needs about 149 frames at 0.0995 to
		// reach 10.11, while the line's fill reaches 1 after about 134 frames at 0.0075.
		if(race == true)
		{
			tractor.transform.position = new Vector3(tractor.transform.position.x+0.0995f,tractor.transform.position.y,transform.position.z);
			ploughningField[StaticVariables.ploughLineNumber].GetComponent<Image>().fillAmount+=0.0075f;
			if(tractor.transform.position.x >= 10.11f)
			{
				AudioScript.instance.playMusic(-21);
				AudioScript.instance.playMusic(-8);
				GameObject.Find("Hit").GetComponent<ParticleSystem>().Play();
				GameObject.Find("DustStormMobile").GetComponent<ParticleSystem>().Stop();
				raceButton.SetActive(false);
				race = false;
				initialTruckPos = initialTruckPos+1.08f;
				tractor.transform.position = new Vector3(-8.26f,initialTruckPos,tractor.transform.position.z);
				StaticVariables.ploughLineNumber+=1;
				if(StaticVariables.ploughLineNumber<5)
				{
					moveTruckIn();
				}
				else{
					buttonGrid.SetActive(true);
					StaticVariables.taskNumber+=1;
					taskButtonManager();
				}
			}
		}
	}

	/// <summary>
	/// Only the button whose index equals taskNumber is enabled; past the last button, none is.
	/// </summary>
	public void taskButtonManager()
	{
	for(int i=0; i<gridButtons.Length; i++)
		{
			if(StaticVariables.taskNumber==i)
			{
				gridButtons[i].GetComponent<Button>().interactable = true;
			}
			else{
				gridButtons[i].GetComponent<Button>().interactable = false;
			}
		}		
	
	}

	/// <summary>
	/// Values other than 0 to 3 only hide the grid.
	/// </summary>
	public void ButtonSelector(int val)
	{
		AudioScript.instance.playMusic(0);
		buttonGrid.SetActive(false);
		if(val==0)
		{
			moveTruckIn();
		}
		else if(val==1)
		{
			RodComeIn();
		}
		else if(val==2)
		{
			WaterPipeComeIn();
		}
		else if(val ==3)
		{
			moveCutterIn();
		}
	}


	public void moveTruckIn()
	{

		GameObject.Find("front tyre").GetComponent<Animator>().enabled = true;
		GameObject.Find("back tyre").GetComponent<Animator>().enabled = true;
		iTween.MoveTo(GameObject.Find("tractor"),iTween.Hash("x",-4.67f,"y",initialTruckPos,"time",1.0f,"Islocal",true,"easetype",iTween.EaseType.easeOutCirc,"oncomplete","enableRaceButton","oncompleteTarget",this.gameObject));
	}

	public void enableRaceButton()
	{

		raceButton.SetActive(true);
		GameObject.Find("DustStormMobile").GetComponent<ParticleSystem>().Stop();
		GameObject.Find("front tyre").GetComponent<Animator>().enabled = false;
		GameObject.Find("back tyre").GetComponent<Animator>().enabled = false;
	}

	public void raceDown()
	{
		GameObject.Find("DustStormMobile").GetComponent<ParticleSystem>().Play();
		race=true;
		AudioScript.instance.playMusic(21);
		GameObject.Find("front tyre").GetComponent<Animator>().enabled = true;
		GameObject.Find("back tyre").GetComponent<Animator>().enabled = true;

	}

	public void raceUp()
	{
		race=false;
		AudioScript.instance.playMusic(-21);
		GameObject.Find("DustStormMobile").GetComponent<ParticleSystem>().Stop();
		GameObject.Find("front tyre").GetComponent<Animator>().enabled = false;
		GameObject.Find("back tyre").GetComponent<Animator>().enabled = false;
	}

	public void WaterPipeComeIn()
	{
		Debug.Log("welcome");
		// The pipe's collider is off during the tween so it cannot touch the water mid-flight.
		GameObject.Find("waterpipe").GetComponent<BoxCollider2D>().enabled = false;
		iTween.MoveTo(GameObject.Find("waterpipe"),iTween.Hash("x",9.98f,"y",0.8f,"time",1.0f,"Islocal",true,"easetype",iTween.EaseType.easeOutCirc,"oncomplete","enablewaterpipeComponents","oncompleteTarget",this.gameObject));
	}

	public void enablewaterpipeComponents()
	{
		// Each arrival counts one watering; farmingCollision grows wheat only when this is 1. Drag
		// is added anew because the last fill destroyed it, and the water collider turned off at
		// the end of that fill is switched back on.
		StaticVariables.wayteringNumber+=1;
		print("waterPipenumber"+StaticVariables.wayteringNumber);
		GameObject.Find("waterpipe").AddComponent<Drag>();
		GameObject.Find("waterpipe").GetComponent<BoxCollider2D>().enabled = true;
		if(!GameObject.Find("water").GetComponent<BoxCollider2D>().enabled)
			GameObject.Find("water").GetComponent<BoxCollider2D>().enabled = true;
	}

	public void RodComeIn()
	{
		int childrensForRods = GameObject.Find("sprayRods").transform.childCount;
		counter++;
		print(rodColliderNumber);

		// With N rod children, calls 1 to N bring rods in; call N+1, made after the last rod
		// snaps, gives every lever a liverController instead.
		if(childrensForRods>=counter)
		{

			// Uses rodNumber, not counter; rodNumber is only advanced when the tween completes in
			// EnableRodComponents.
			iTween.MoveTo(GameObject.Find("sprayRods").transform.GetChild(rodNumber).gameObject,iTween.Hash("x",11.15f,"y",PositionForRod,"time",1.0f,"Islocal",true,"easetype",iTween.EaseType.easeOutCirc,"oncomplete","EnableRodComponents","oncompleteTarget",this.gameObject));
			PositionForRod+=1.4f;
		}
		else
		{
			for(int i=0; i<livers.Length; i++)
			{
				livers[i].AddComponent<liverController>();
			}
		}
	}

	/// <summary>
	/// Runs itself again through each tween's completion: liverController sets counter to 4, so
	/// children 3, 2, 1 and 0 leave in turn, and the call that takes counter to -1 re-enables the
	/// water collider and ends the spraying task.
	/// </summary>
	public void RodComeOut()
	{
		counter--;
		print(rodColliderNumber);
		if(counter>=0)
		{
			GameObject.Find("sprayRods").transform.GetChild(counter).Find("white").GetComponent<ParticleSystem>().Stop();
			AudioScript.instance.playMusic(-8);
			GameObject.Find("Hit").GetComponent<ParticleSystem>().Play();
			iTween.MoveTo(GameObject.Find("sprayRods").transform.GetChild(counter).gameObject,iTween.Hash("x",13.66f,"y",GameObject.Find("sprayRods").transform.GetChild(counter).gameObject.transform.position.y,"time",1.0f,"Islocal",true,"easetype",iTween.EaseType.easeOutCirc,"oncomplete","RodComeOut","oncompleteTarget",this.gameObject));
		}
		else
		{
			print("ok done");
			GameObject.Find("water").GetComponent<BoxCollider2D>().enabled = true;
			buttonGrid.SetActive(true);
			StaticVariables.taskNumber+=1;
			taskButtonManager();	
		}
	}

	/// <summary>
	/// Drag comes only after arrival, so a rod cannot be grabbed mid-tween.
	/// </summary>
	public void EnableRodComponents()
	{
		GameObject.Find("sprayRods").transform.GetChild(rodNumber).gameObject.AddComponent<Drag>();
		rodNumber=rodNumber+1;
	}

	/// <summary>
	/// Slot 0 is never enabled here, and nothing changes once the index passes the last child.
	/// </summary>
	public void RodCollidersList()
	{

		int childrensForcollidersForRods = GameObject.Find("collidersForRods").transform.childCount;
		rodColliderNumber=rodColliderNumber+1;
		print(rodColliderNumber);

		if(childrensForcollidersForRods>rodColliderNumber)
		{
			GameObject.Find("collidersForRods").transform.GetChild(rodColliderNumber).gameObject.GetComponent<BoxCollider2D>().enabled = true;
		}
	}

	public void moveSunOutAndNight()
	{
		StartCoroutine("NightComeIn");
	}

	/// <summary>
	/// Each step waits at least 0.01 seconds. Night sky and moon gain 0.003 alpha per step until
	/// the sky is opaque, about 334 steps, while the sun drifts right; then the sun resets and the
	/// sky, moon and water fade back while green wheat fades out and yellow wheat fades in.
	/// </summary>
	IEnumerator NightComeIn()
	{
		while(nightSky.GetComponent<SpriteRenderer>().color.a<1)
		{
			Sun.transform.position = new Vector3(Sun.transform.position.x+0.03f,3.21f,1);
			nightSky.GetComponent<SpriteRenderer>().color = new Color(1,1,1,nightSky.GetComponent<SpriteRenderer>().color.a+0.003f);
			Moon.GetComponent<SpriteRenderer>().color = new Color(1,1,1,Moon.GetComponent<SpriteRenderer>().color.a+0.003f);
			yield return new WaitForSeconds(0.01f);
		}
		Sun.transform.position = new Vector3(-7.67f, 3.21f, 1);
		while(nightSky.GetComponent<SpriteRenderer>().color.a>0)
		{
			for(int i=0;i<farmingController.obj.greenWheet.Length;i++)
			{
				greenWheet[i].GetComponent<SpriteRenderer>().color = new Color(1,1,1,greenWheet[i].GetComponent<SpriteRenderer>().color.a-0.003f);
			}
			for(int i=0;i<farmingController.obj.yellowWheet.Count; i++)
			{
				yellowWheet[i].GetComponent<SpriteRenderer>().color = new Color(1,1,1,yellowWheet[i].GetComponent<SpriteRenderer>().color.a+0.003f);
			}
			Sun.transform.position = new Vector3(Sun.transform.position.x+0.03f,3.21f,1);
			nightSky.GetComponent<SpriteRenderer>().color = new Color(1,1,1,nightSky.GetComponent<SpriteRenderer>().color.a-0.003f);
			Moon.GetComponent<SpriteRenderer>().color = new Color(1,1,1,Moon.GetComponent<SpriteRenderer>().color.a-0.003f);
			GameObject.Find("water").GetComponent<SpriteRenderer>().color = new Color(1,1,1,GameObject.Find("water").GetComponent<SpriteRenderer>().color.a-0.003f);
			yield return new WaitForSeconds(0.01f);
		}

		// Yellow stalks become cuttable only after the night has faded; the harvest task follows.
		for(int i=0; i<obj.yellowWheet.Count; i++)
		{
			farmingController.obj.yellowWheet[i].GetComponent<BoxCollider2D>().enabled= true;
		}
		buttonGrid.SetActive(true);
		StaticVariables.taskNumber+=1;
		taskButtonManager();
	}
	
	public void moveCutterIn()
	{
		iTween.MoveTo(GameObject.Find("cutter"),iTween.Hash("x",5.86f,"y",-2.49f,"time",1.0f,"Islocal",true,"easetype",iTween.EaseType.easeOutCirc,"oncomplete","enableCutterComponents","oncompleteTarget",this.gameObject));
	}

	public void enableCutterComponents()
	{
		GameObject.Find("cutter").GetComponent<Drag>().enabled = true;
		GameObject.Find("cutter").GetComponent<BoxCollider2D>().enabled = true;

	}

	/// <summary>
	/// Records lvl2 in PlayerPrefs before loading the Selection scene.
	/// </summary>
	public void nextScene()
	{
		AudioScript.instance.playMusic(0);
		PlayerPrefs.SetString("lvl2","true");
		Application.LoadLevel("Selection");
	}


}
