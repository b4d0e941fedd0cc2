/*
 * When the dragged food touches the cow's mouth, hides every option and removes the drag, collider
 * and iTween components so the food can't be moved or hit again, then parks it at the dummy point.
 * It jumps, spins and shrinks over two seconds, and once its scale reaches zero it asks
 * feedingController for the next option and stops the mouth animation.
 */
using UnityEngine; 
using DG.Tweening;

public class feedingCollision : MonoBehaviour { 

	void Start () {
	
	}
	
	void Update () {
	


	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.name == "cowMouth") {
			GameObject.Find ("Arrow").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);	
			for(int i =0 ; i < 4 ;i++)
				feedingController.obj.feedingOption [i].SetActive (false);
			Destroy (GetComponent<feedingDrag>());
			Destroy (GetComponent<BoxCollider2D>());
			Destroy (GetComponent<iTween>());
			transform.position = GameObject.Find("dummy").transform.position;
			AudioScript.instance.playMusic (16);
			GameObject.Find ("cowMouth").GetComponent<Animator> ().enabled = true;
			this.gameObject.transform.DOJump (transform.position,0.1f,3,2f,false);
			this.gameObject.transform.DORotate (new Vector3 (0, 0, 360), 2f, RotateMode.WorldAxisAdd);
			this.gameObject.transform.DOScale(0,2).OnComplete(delegate 
				{ 
					feedingController.obj.callEatingOption();
					AudioScript.instance.playMusic(-16);
					AudioScript.instance.playMusic(-8);
					GameObject.Find ("Hit").GetComponent<ParticleSystem> ().Play ();
					GameObject.Find ("cowMouth").GetComponent<Animator> ().enabled = false;
				});
		}
	}

}
