/*
 * Runs the feeding step: it first draws the four options in a random order without repeats, then
 * shows one at a time, one second after each callEatingOption. The shown item gets a feedingDrag
 * and its pulsing ScaleBtnEffect, and feedingCollision calls callEatingOption when that item is
 * eaten. After the fourth item the cow grows and the next button appears.
 */
using UnityEngine; 
using System.Collections.Generic;
using DG.Tweening;
public class feedingController : MonoBehaviour {

	public static feedingController obj;
	public GameObject[] feedingOption;
	public GameObject[] eatables;
	public int[] RoadPoints;
	public int index;
	public List<int> generatedPoints =  new List<int>();
	public GameObject nexButton;
	void Start () {
		Camera.main.aspect = 1.7708334f;
		obj = this;
		for (int i = 0; i < 4; i++)
		{
			RoadPoints[i] = GenerateRandomIndexAll();
			print(RoadPoints[i]);
		}
		callEatingOption ();
	}
	public void callEatingOption (){
		AudioScript.instance.playMusic (5);
		Invoke ("showEatingOption", 1);
	}
	public void showEatingOption(){
		for (int i = 0; i < 4; i++) {

			feedingOption [i].SetActive (false);

		}
		if (index < 4) {
			feedingOption [RoadPoints [index]].SetActive (true);
			eatables [RoadPoints [index]].AddComponent<feedingDrag> ();
			eatables [RoadPoints [index]].GetComponent<ScaleBtnEffect> ().enabled = true;
		} else {
			GameObject.Find ("cow").transform.DOScale (1.1f, 2f);
			nexButton.SetActive (true);
		}
		index++;
	}
	public void nextScene(){
		AudioScript.instance.playMusic (0);
		PlayerPrefs.SetString ("lvl5", "true");
		Application.LoadLevel ("Selection");
	}
	void Update () {

	}
	public int GenerateRandomIndexAll()
	{
		int point = Random.Range(0, 4); 
		// Redraws until it gets an unused value; with only four values, at most four calls can
		// ever return.
		while(generatedPoints.Contains(point))
			
		{
			point = Random.Range(0, 4); 
		}
		generatedPoints.Add(point);
		return point;
	}
}
