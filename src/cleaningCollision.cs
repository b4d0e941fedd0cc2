/*
 * Steps a cleaning sequence in which each dragged tool, told apart by its own GameObject name,
 * reacts to overlapping trigger colliders named bodyCollider or faceCollider. While in contact,
 * the trigger callbacks step the alpha of sprite arrays on cleaningController.obj, fading dirt out
 * or lather in. Past a threshold, a step ends by hiding the Arrow hint, stopping particles,
 * removing the tool's drag and collider components and tweening it away with DOTween. Order is
 * kept by enabling and disabling the two area colliders, renaming the shower, and writing
 * StaticVariables.buttonRectNumber to choose which ScrollButtons entry animates next. Shampoo and
 * oil run coroutines instead.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One script serves every tool. Which branches run depends only on gameObject.name paired with the
/// other collider's name, so an object whose name matches none of the checks never reacts.
/// </summary>
public class cleaningCollision : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	/// <summary>
	/// Runs once when contact begins. Continuous tools start their loop sound and particles here
	/// and take one fade step, OnTriggerStay2D keeps fading on later steps, and OnTriggerExit2D
	/// stops the sound and particles. Tools that act in one go (mirror, shampo, oil) do all their
	/// work here.
	/// </summary>
	private void OnTriggerEnter2D(Collider2D other)
	{
		// Brushing removes dust: every dust sprite loses 0.003 alpha per callback. From full alpha
		// 1, an element reaches zero after 334 steps, since 333 steps leave about 0.001. Colors
		// are always rebuilt as white, so any tint on these sprites is replaced and only alpha
		// carries progress.
		if (gameObject.name == "brush" && other.name == "bodyCollider")
		{
			AudioScript.instance.playMusic(2);
			for (int i = 0; i < cleaningController.obj.dust.Length; i++)
			{
				GameObject.Find("DustStorm").GetComponent<ParticleSystem>().Play();
				cleaningController.obj.dust[i].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, cleaningController.obj.dust[i].GetComponent<SpriteRenderer>().color.a - 0.003f);
				// Completion: the tool can no longer be dragged or collide, spins a full turn
				// while moving to a fixed point over one second, and only after the move ends does
				// the next scroll button start animating.
				if (cleaningController.obj.dust[i].GetComponent<SpriteRenderer>().color.a <= 0f)
				{
					AudioScript.instance.playMusic(-2);
					// The arrow is hidden by alpha rather than SetActive(false), because
					// GameObject.Find only returns active objects and every later step looks the
					// arrow up by name. The area colliders are switched off through their enabled
					// flag for the same reason.
					GameObject.Find("Arrow").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
					GameObject.Find("DustStorm").GetComponent<ParticleSystem>().Stop();
					Destroy(gameObject.GetComponent<cleaningDrag>());
					Destroy(gameObject.GetComponent<BoxCollider2D>());
					gameObject.transform.DORotate(new Vector3(0f, 0f, 360f), 1f, RotateMode.WorldAxisAdd);
					gameObject.transform.DOMove(new Vector3(-7.83f, -0.48f, 0f), 1f, false).OnComplete(() => {
                        // The index is written before it is read here. Across this script, indexes
                        // 1, 2, 4 and 5 are used, so ScrollButtons needs at least six entries.
                        StaticVariables.buttonRectNumber = 2;
                        cleaningController.obj.ScrollButtons[StaticVariables.buttonRectNumber].GetComponent<Animator>().enabled = true;
                        GameObject.Find("bodyCollider").GetComponent<BoxCollider2D>().enabled = false;
                    }
					);
				}
			}
		}
		// The shower first clears mud from the face. When a mud sprite reaches zero alpha, the
		// face area closes and the body area opens, the arrow points at (0.77, -0.8), and
		// StaticVariables.waterNumber is set to 1. The shower keeps its drag and collider so it
		// can move on to the body.
		if (gameObject.name == "shower" && other.name == "faceCollider")
		{
			AudioScript.instance.playMusic(14);
			for (int i = 0; i < cleaningController.obj.mud.Length; i++)
			{
				GameObject.Find("waterp").GetComponent<ParticleSystem>().Play();
				cleaningController.obj.mud[i].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, cleaningController.obj.mud[i].GetComponent<SpriteRenderer>().color.a - 0.003f);
				if (cleaningController.obj.mud[i].GetComponent<SpriteRenderer>().color.a <= 0f)
				{
					GameObject.Find("Arrow").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
					GameObject.Find("waterp").GetComponent<ParticleSystem>().Stop();
					GameObject.Find("bodyCollider").GetComponent<BoxCollider2D>().enabled = true;
					GameObject.Find("faceCollider").GetComponent<BoxCollider2D>().enabled = false;
					downArrow(0.77f, -0.8f);
					StaticVariables.waterNumber = 1;
				}
			}
		}
		// Second shower step: clears mudBody. The shower keeps its name until the tween ends. It
		// is then renamed showerbubbles, so from that point name checks match the showerbubbles
		// branches instead of these, and bodyCollider is re-enabled.
		if (gameObject.name == "shower" && other.name == "bodyCollider")
		{
			AudioScript.instance.playMusic(14);
			for (int i = 0; i < cleaningController.obj.mudBody.Length; i++)
			{
				GameObject.Find("waterp").GetComponent<ParticleSystem>().Play();
				cleaningController.obj.mudBody[i].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, cleaningController.obj.mudBody[i].GetComponent<SpriteRenderer>().color.a - 0.003f);
				if (cleaningController.obj.mudBody[i].GetComponent<SpriteRenderer>().color.a <= 0f)
				{
					AudioScript.instance.playMusic(-14);
					GameObject.Find("Arrow").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
					GameObject.Find("waterp").GetComponent<ParticleSystem>().Stop();
					Destroy(gameObject.GetComponent<cleaningDrag>());
					Destroy(gameObject.GetComponent<BoxCollider2D>());
					gameObject.transform.DORotate(new Vector3(0f, 0f, 360f), 1f, RotateMode.WorldAxisAdd);
					gameObject.transform.DOMove(new Vector3(-12.83f, -0.48f, 0f), 1f, false).OnComplete(() => {
                        StaticVariables.buttonRectNumber = 1;
						cleaningController.obj.ScrollButtons[StaticVariables.buttonRectNumber].GetComponent<Animator>().enabled = true;
                        gameObject.name = "showerbubbles";
                        // Sets rotation back to zero after the spin, so the renamed tool sits
                        // upright.
                        gameObject.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                        GameObject.Find("bodyCollider").GetComponent<BoxCollider2D>().enabled = true;
                    }
					);
				}
			}
		}
		// The mirror hands off to miniGame. Deactivating the mirror's own GameObject also stops
		// this script's callbacks on it.
		if (gameObject.name == "mirror" && other.name == "bodyCollider")
		{
			Destroy(gameObject.GetComponent<cleaningDrag>());
			Destroy(gameObject.GetComponent<BoxCollider2D>());
			cleaningController.obj.miniGame.SetActive(true);
			gameObject.SetActive(false);
			GameObject.Find("Arrow").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
		}
		// Shampoo is placed at the fixed spot (-0.17, -1) instead of where it was dropped, tilted
		// by a further -45 degrees over one second, and only then starts pouring. The drop
		// coroutine runs on this component, so the object must stay active until it finishes.
		if (gameObject.name == "shampo" && other.name == "bodyCollider")
		{
			Destroy(gameObject.GetComponent<cleaningDrag>());
			Destroy(gameObject.GetComponent<BoxCollider2D>());
			gameObject.transform.position = new Vector3(-0.17f, -1f, 0f);
			gameObject.transform.DORotate(new Vector3(0f, 0f, -45f), 1f, RotateMode.WorldAxisAdd).OnComplete(() => {
				GameObject.Find("shampoop").GetComponent<ParticleSystem>().Play();
				AudioScript.instance.playMusic(10);
                StartCoroutine(wiatForDropToShow());
                GameObject.Find("Arrow").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
            }
			);
		}
		// Oil uses the same placement and tilt as shampoo, but hands off to a coroutine driven by
		// fixed waits rather than by drop alpha.
		if (gameObject.name == "oil" && other.name == "bodyCollider")
		{
			Destroy(gameObject.GetComponent<cleaningDrag>());
			Destroy(gameObject.GetComponent<BoxCollider2D>());
			gameObject.transform.position = new Vector3(-0.17f, -1f, 0f);
			gameObject.transform.DORotate(new Vector3(0f, 0f, -45f), 1f, RotateMode.WorldAxisAdd).OnComplete(() => {
				GameObject.Find("oilp").GetComponent<ParticleSystem>().Play();
				AudioScript.instance.playMusic(10);
                StartCoroutine(wiatForOilDropToShow());
                GameObject.Find("Arrow").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
            }
			);
		}
		// The sponge spreads lather on the body. Each bubble gains 0.003 alpha per callback, and
		// for each bubble every shampoo drop loses 0.01. With 3 bubbles, drops lose 0.03 per
		// callback, so a drop at alpha 0.51 is gone after about 17 callbacks.
		if (gameObject.name == "spong" && other.name == "bodyCollider")
		{
			AudioScript.instance.playMusic(2);
			for (int i = 0; i < cleaningController.obj.bubbles.Length; i++)
			{
				cleaningController.obj.bubbles[i].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, cleaningController.obj.bubbles[i].GetComponent<SpriteRenderer>().color.a + 0.003f);
				for (int j = 0; j < cleaningController.obj.drop.Length; j++)
				{
					cleaningController.obj.drop[j].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, cleaningController.obj.drop[j].GetComponent<SpriteRenderer>().color.a - 0.01f);
				}
				// Only bubbles[0] is tested, so the step ends when that first bubble reaches full
				// alpha; from 0 this takes 334 callbacks. The sponge is kept and sent to the face,
				// with the arrow at (-0.74, 2.08), and spongNumber is set to 1.
				if (cleaningController.obj.bubbles[0].GetComponent<SpriteRenderer>().color.a >= 1f)
				{
					downArrow(-0.74f, 2.08f);
					AudioScript.instance.playMusic(-2);
					GameObject.Find("faceCollider").GetComponent<BoxCollider2D>().enabled = true;
					GameObject.Find("bodyCollider").GetComponent<BoxCollider2D>().enabled = false;
					StaticVariables.spongNumber = 1;
				}
			}
		}
		// Face lather works the same way: faceBubbles rise while dropFace fades. When
		// faceBubbles[0] is full, the sponge is retired. After its tween, the face area closes and
		// the body area reopens.
		if (gameObject.name == "spong" && other.name == "faceCollider")
		{
			AudioScript.instance.playMusic(2);
			for (int i = 0; i < cleaningController.obj.faceBubbles.Length; i++)
			{
				cleaningController.obj.faceBubbles[i].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, cleaningController.obj.faceBubbles[i].GetComponent<SpriteRenderer>().color.a + 0.003f);
				for (int j = 0; j < cleaningController.obj.dropFace.Length; j++)
				{
					cleaningController.obj.dropFace[j].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, cleaningController.obj.dropFace[j].GetComponent<SpriteRenderer>().color.a - 0.01f);
				}
				if (cleaningController.obj.faceBubbles[0].GetComponent<SpriteRenderer>().color.a >= 1f)
				{
					AudioScript.instance.playMusic(-2);
					GameObject.Find("Arrow").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
					Destroy(gameObject.GetComponent<cleaningDrag>());
					Destroy(gameObject.GetComponent<BoxCollider2D>());
					gameObject.transform.DORotate(new Vector3(0f, 0f, 360f), 1f, RotateMode.WorldAxisAdd);
					gameObject.transform.DOMove(new Vector3(-7.83f, -0.48f, 0f), 1f, false).OnComplete(() => {
                        StaticVariables.buttonRectNumber = 2;
                        cleaningController.obj.ScrollButtons[StaticVariables.buttonRectNumber].GetComponent<Animator>().enabled = true;
                        GameObject.Find("faceCollider").GetComponent<BoxCollider2D>().enabled = false;
                        GameObject.Find("bodyCollider").GetComponent<BoxCollider2D>().enabled = true;
                    }
					);
				}
			}
		}
		// Rinsing lather off the body: bubbles fade by 0.003 per callback while water particles
		// run. When a bubble is gone, the arrow moves to the face and the areas swap, and the tool
		// stays in play.
		if (gameObject.name == "showerbubbles" && other.name == "bodyCollider")
		{
			AudioScript.instance.playMusic(14);
			for (int i = 0; i < cleaningController.obj.bubbles.Length; i++)
			{
				GameObject.Find("waterp").GetComponent<ParticleSystem>().Play();
				cleaningController.obj.bubbles[i].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, cleaningController.obj.bubbles[i].GetComponent<SpriteRenderer>().color.a - 0.003f);
				if (cleaningController.obj.bubbles[i].GetComponent<SpriteRenderer>().color.a <= 0f)
				{
					GameObject.Find("Arrow").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
					GameObject.Find("waterp").GetComponent<ParticleSystem>().Stop();
					downArrow(-0.74f, 2.08f);
					GameObject.Find("faceCollider").GetComponent<BoxCollider2D>().enabled = true;
					GameObject.Find("bodyCollider").GetComponent<BoxCollider2D>().enabled = false;
				}
			}
		}
		// Last rinse, on the face. Completion retires the tool and, after it moves away, animates
		// ScrollButtons[4] and reopens the body area.
		if (gameObject.name == "showerbubbles" && other.name == "faceCollider")
		{
			AudioScript.instance.playMusic(14);
			for (int i = 0; i < cleaningController.obj.faceBubbles.Length; i++)
			{
				GameObject.Find("waterp").GetComponent<ParticleSystem>().Play();
				cleaningController.obj.faceBubbles[i].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, cleaningController.obj.faceBubbles[i].GetComponent<SpriteRenderer>().color.a - 0.003f);
				if (cleaningController.obj.faceBubbles[i].GetComponent<SpriteRenderer>().color.a <= 0f)
				{
					GameObject.Find("Arrow").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
					GameObject.Find("waterp").GetComponent<ParticleSystem>().Stop();
					Destroy(gameObject.GetComponent<cleaningDrag>());
					Destroy(gameObject.GetComponent<BoxCollider2D>());
					gameObject.transform.DORotate(new Vector3(0f, 0f, 360f), 1f, RotateMode.WorldAxisAdd);
					gameObject.transform.DOMove(new Vector3(-10.83f, -0.48f, 0f), 1f, false).OnComplete(() => {
                        StaticVariables.buttonRectNumber = 4;
                        cleaningController.obj.ScrollButtons[StaticVariables.buttonRectNumber].GetComponent<Animator>().enabled = true;
                        GameObject.Find("Arrow").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
                        GameObject.Find("faceCollider").GetComponent<BoxCollider2D>().enabled = false;
                        GameObject.Find("bodyCollider").GetComponent<BoxCollider2D>().enabled = true;
                    }
					);
				}
			}
		}
	}

    /// <summary>
    /// The oil step runs on a fixed timeline rather than on alpha checks: 2 s of pouring on the
    /// body, then the stars appear and the bottle moves to the face.
    /// </summary>
    private IEnumerator wiatForOilDropToShow()
	{
		yield return new WaitForSeconds(2f);
		GameObject.Find("oilp").GetComponent<ParticleSystem>().Stop();
		for (int i = 0; i < cleaningController.obj.stars.Length; i++)
		{
			cleaningController.obj.stars[i].SetActive(true);
		}
		AudioScript.instance.playMusic(-10);
		gameObject.transform.DOMove(new Vector3(-1.59f, 1.22f, 0f), 1f, false).OnComplete(() => {
			GameObject.Find("oilp").GetComponent<ParticleSystem>().Play();
			AudioScript.instance.playMusic(10);
		}
		);
		// This wait starts when the move starts. With the 1 s move, pouring at the face lasts
		// about 2 s.
		yield return new WaitForSeconds(3f);
		GameObject.Find("oilp").GetComponent<ParticleSystem>().Stop();
		AudioScript.instance.playMusic(-10);
		// The starsFace reveal is followed by hiding Upbtn, Downbtn and scrollObj and showing
		// nextButton. No buttonRectNumber is written on this path.
		for (int i = 0; i < cleaningController.obj.starsFace.Length; i++)
		{
			cleaningController.obj.starsFace[i].SetActive(true);
		}
		AudioScript.instance.playMusic(8);
		GameObject.Find("Hit").GetComponent<ParticleSystem>().Play();
		gameObject.transform.DORotate(new Vector3(0f, 0f, 360f), 1f, RotateMode.WorldAxisAdd);
		gameObject.transform.DOMove(new Vector3(-7.83f, -0.48f, 0f), 1f, false).OnComplete(() => {
            cleaningController.obj.Upbtn.SetActive(false);
            cleaningController.obj.Downbtn.SetActive(false);
            cleaningController.obj.scrollObj.SetActive(false);
            cleaningController.obj.nextButton.SetActive(true);
        }
		);
	}

     /// <summary>
     /// Shampoo pour driven by drop alpha: every 0.05 s each drop gains 0.01 until drop[0] passes
     /// 0.5. From 0 this takes about 51 ticks, roughly 2.5 s. Only drop[0] is tested, so other
     /// drops stop at whatever alpha they have reached. If drop[0] is already above 0.5, the loop
     /// is skipped.
     /// </summary>
     private IEnumerator wiatForDropToShow()
	{
		while (cleaningController.obj.drop[0].GetComponent<SpriteRenderer>().color.a <= 0.5f)
		{
			for (int i = 0; i < cleaningController.obj.drop.Length; i++)
			{
				cleaningController.obj.drop[i].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, cleaningController.obj.drop[i].GetComponent<SpriteRenderer>().color.a + 0.01f);
			}
			yield return new WaitForSeconds(0.05f);
		}
		GameObject.Find("shampoop").GetComponent<ParticleSystem>().Stop();
		AudioScript.instance.playMusic(-10);
		// The one-second wait matches this tween, so pouring resumes once the bottle reaches the
		// face.
		gameObject.transform.DOMove(new Vector3(-1.59f, 1.22f, 0f), 1f, false);
		yield return new WaitForSeconds(1f);
		GameObject.Find("shampoop").GetComponent<ParticleSystem>().Play();
		AudioScript.instance.playMusic(10);
		// The same fill is applied to the face drops, tested only on dropFace[0].
		while (cleaningController.obj.dropFace[0].GetComponent<SpriteRenderer>().color.a <= 0.5f)
		{
			for (int i = 0; i < cleaningController.obj.dropFace.Length; i++)
			{
				cleaningController.obj.dropFace[i].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, cleaningController.obj.dropFace[i].GetComponent<SpriteRenderer>().color.a + 0.01f);
			}
			yield return new WaitForSeconds(0.05f);
		}
		GameObject.Find("shampoop").GetComponent<ParticleSystem>().Stop();
		AudioScript.instance.playMusic(-10);
		AudioScript.instance.playMusic(8);
		GameObject.Find("Hit").GetComponent<ParticleSystem>().Play();
		gameObject.transform.DORotate(new Vector3(0f, 0f, 360f), 1f, RotateMode.WorldAxisAdd);
		// ScrollButtons[5] is animated and TsAdsManager.ShowUnityAd is called only when the return
		// tween completes.
		gameObject.transform.DOMove(new Vector3(-7.83f, -0.48f, 0f), 1f, false).OnComplete(() => {
            StaticVariables.buttonRectNumber = 5;
            cleaningController.obj.ScrollButtons[StaticVariables.buttonRectNumber].GetComponent<Animator>().enabled = true;
            TsAdsManager.ShowUnityAd();
        }
		);
	}

    /// <summary>
    /// Called on each physics step while contact lasts. It repeats the fade of the matching enter
    /// branch, so most of the fading happens here. Completion blocks here also play the Hit
    /// particles and sound 8, and several stop particles or sounds inside the tween callback.
    /// </summary>
    private void OnTriggerStay2D(Collider2D other)
	{
		if (gameObject.name == "brush" && other.name == "bodyCollider")
		{
			for (int i = 0; i < cleaningController.obj.dust.Length; i++)
			{
				cleaningController.obj.dust[i].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, cleaningController.obj.dust[i].GetComponent<SpriteRenderer>().color.a - 0.003f);
				if (cleaningController.obj.dust[i].GetComponent<SpriteRenderer>().color.a <= 0f)
				{
					GameObject.Find("Arrow").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
					GameObject.Find("DustStorm").GetComponent<ParticleSystem>().Stop();
					Destroy(gameObject.GetComponent<cleaningDrag>());
					Destroy(gameObject.GetComponent<BoxCollider2D>());
					gameObject.transform.DORotate(new Vector3(0f, 0f, 360f), 1f, RotateMode.WorldAxisAdd);
					gameObject.transform.DOMove(new Vector3(-7.83f, -0.48f, 0f), 1f, false).OnComplete(() => {
						StaticVariables.buttonRectNumber = 2;
						cleaningController.obj.ScrollButtons[StaticVariables.buttonRectNumber].GetComponent<Animator>().enabled = true;
						GameObject.Find("Arrow").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
						GameObject.Find("bodyCollider").GetComponent<BoxCollider2D>().enabled = false;
						AudioScript.instance.playMusic(8);
						AudioScript.instance.playMusic(-2);
						GameObject.Find("Hit").GetComponent<ParticleSystem>().Play();
					}
					);
				}
			}
		}
		// Same face rinse as on entry; completion here also plays the Hit effect.
		if (gameObject.name == "shower" && other.name == "faceCollider")
		{
			for (int i = 0; i < cleaningController.obj.mud.Length; i++)
			{
				GameObject.Find("waterp").GetComponent<ParticleSystem>().Play();
				cleaningController.obj.mud[i].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, cleaningController.obj.mud[i].GetComponent<SpriteRenderer>().color.a - 0.003f);
				if (cleaningController.obj.mud[i].GetComponent<SpriteRenderer>().color.a <= 0f)
				{
					GameObject.Find("Arrow").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
					GameObject.Find("waterp").GetComponent<ParticleSystem>().Stop();
					GameObject.Find("bodyCollider").GetComponent<BoxCollider2D>().enabled = true;
					GameObject.Find("faceCollider").GetComponent<BoxCollider2D>().enabled = false;
					downArrow(0.77f, -0.8f);
					StaticVariables.waterNumber = 1;
					AudioScript.instance.playMusic(8);
					GameObject.Find("Hit").GetComponent<ParticleSystem>().Play();
				}
			}
		}
		if (gameObject.name == "shower" && other.name == "bodyCollider")
		{
			for (int i = 0; i < cleaningController.obj.mudBody.Length; i++)
			{
				GameObject.Find("waterp").GetComponent<ParticleSystem>().Play();
				cleaningController.obj.mudBody[i].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, cleaningController.obj.mudBody[i].GetComponent<SpriteRenderer>().color.a - 0.003f);
				if (cleaningController.obj.mudBody[i].GetComponent<SpriteRenderer>().color.a <= 0f)
				{
					GameObject.Find("Arrow").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
					Destroy(gameObject.GetComponent<cleaningDrag>());
					Destroy(gameObject.GetComponent<BoxCollider2D>());
					gameObject.transform.DORotate(new Vector3(0f, 0f, 360f), 1f, RotateMode.WorldAxisAdd);
					gameObject.transform.DOMove(new Vector3(-12.83f, -0.48f, 0f), 1f, false).OnComplete(() => {
						StaticVariables.buttonRectNumber = 1;
						cleaningController.obj.ScrollButtons[StaticVariables.buttonRectNumber].GetComponent<Animator>().enabled = true;
						gameObject.name = "showerbubbles";
						gameObject.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
						GameObject.Find("bodyCollider").GetComponent<BoxCollider2D>().enabled = true;
						GameObject.Find("waterp").GetComponent<ParticleSystem>().Stop();
						AudioScript.instance.playMusic(-14);
						AudioScript.instance.playMusic(8);
						GameObject.Find("Hit").GetComponent<ParticleSystem>().Play();
					}
					);
				}
			}
		}
		// Same body lather as on entry, tested on bubbles[0]; completion also plays the Hit
		// effect.
		if (gameObject.name == "spong" && other.name == "bodyCollider")
		{
			for (int i = 0; i < cleaningController.obj.bubbles.Length; i++)
			{
				cleaningController.obj.bubbles[i].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, cleaningController.obj.bubbles[i].GetComponent<SpriteRenderer>().color.a + 0.003f);
				for (int j = 0; j < cleaningController.obj.drop.Length; j++)
				{
					cleaningController.obj.drop[j].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, cleaningController.obj.drop[j].GetComponent<SpriteRenderer>().color.a - 0.01f);
				}
				if (cleaningController.obj.bubbles[0].GetComponent<SpriteRenderer>().color.a >= 1f)
				{
					AudioScript.instance.playMusic(-2);
					downArrow(-0.74f, 2.08f);
					GameObject.Find("faceCollider").GetComponent<BoxCollider2D>().enabled = true;
					GameObject.Find("bodyCollider").GetComponent<BoxCollider2D>().enabled = false;
					StaticVariables.spongNumber = 1;
					AudioScript.instance.playMusic(8);
					GameObject.Find("Hit").GetComponent<ParticleSystem>().Play();
				}
			}
		}
		if (gameObject.name == "spong" && other.name == "faceCollider")
		{
			for (int i = 0; i < cleaningController.obj.faceBubbles.Length; i++)
			{
				cleaningController.obj.faceBubbles[i].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, cleaningController.obj.faceBubbles[i].GetComponent<SpriteRenderer>().color.a + 0.003f);
				for (int j = 0; j < cleaningController.obj.dropFace.Length; j++)
				{
					cleaningController.obj.dropFace[j].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, cleaningController.obj.dropFace[j].GetComponent<SpriteRenderer>().color.a - 0.01f);
				}
				if (cleaningController.obj.faceBubbles[0].GetComponent<SpriteRenderer>().color.a >= 1f)
				{
					AudioScript.instance.playMusic(-2);
					GameObject.Find("Arrow").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
					Destroy(gameObject.GetComponent<cleaningDrag>());
					Destroy(gameObject.GetComponent<BoxCollider2D>());
					gameObject.transform.DORotate(new Vector3(0f, 0f, 360f), 1f, RotateMode.WorldAxisAdd);
					gameObject.transform.DOMove(new Vector3(-7.83f, -0.48f, 0f), 1f, false).OnComplete(() => {
						StaticVariables.buttonRectNumber = 2;
						cleaningController.obj.ScrollButtons[StaticVariables.buttonRectNumber].GetComponent<Animator>().enabled = true;
						GameObject.Find("faceCollider").GetComponent<BoxCollider2D>().enabled = false;
						GameObject.Find("bodyCollider").GetComponent<BoxCollider2D>().enabled = true;
						AudioScript.instance.playMusic(8);
						GameObject.Find("Hit").GetComponent<ParticleSystem>().Play();
					}
					);
				}
			}
		}
		// Only this stay branch sets StaticVariables.waterBubbleNumber, so the flag is written
		// when the body rinse finishes during a later step, not on first contact.
		if (gameObject.name == "showerbubbles" && other.name == "bodyCollider")
		{
			for (int i = 0; i < cleaningController.obj.bubbles.Length; i++)
			{
				GameObject.Find("waterp").GetComponent<ParticleSystem>().Play();
				cleaningController.obj.bubbles[i].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, cleaningController.obj.bubbles[i].GetComponent<SpriteRenderer>().color.a - 0.003f);
				if (cleaningController.obj.bubbles[i].GetComponent<SpriteRenderer>().color.a <= 0f)
				{
					GameObject.Find("Arrow").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
					GameObject.Find("waterp").GetComponent<ParticleSystem>().Stop();
					downArrow(-0.74f, 2.08f);
					StaticVariables.waterBubbleNumber = 1;
					GameObject.Find("faceCollider").GetComponent<BoxCollider2D>().enabled = true;
					GameObject.Find("bodyCollider").GetComponent<BoxCollider2D>().enabled = false;
					AudioScript.instance.playMusic(8);
					GameObject.Find("Hit").GetComponent<ParticleSystem>().Play();
				}
			}
		}
		// Face rinse on later steps. Here the negated sound number is sent when the fade
		// completes, rather than inside the tween callback.
		if (gameObject.name == "showerbubbles" && other.name == "faceCollider")
		{
			for (int i = 0; i < cleaningController.obj.faceBubbles.Length; i++)
			{
				GameObject.Find("waterp").GetComponent<ParticleSystem>().Play();
				cleaningController.obj.faceBubbles[i].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, cleaningController.obj.faceBubbles[i].GetComponent<SpriteRenderer>().color.a - 0.003f);
				if (cleaningController.obj.faceBubbles[i].GetComponent<SpriteRenderer>().color.a <= 0f)
				{
					GameObject.Find("Arrow").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
					GameObject.Find("waterp").GetComponent<ParticleSystem>().Stop();
					AudioScript.instance.playMusic(-14);
					Destroy(gameObject.GetComponent<cleaningDrag>());
					Destroy(gameObject.GetComponent<BoxCollider2D>());
					gameObject.transform.DORotate(new Vector3(0f, 0f, 360f), 1f, RotateMode.WorldAxisAdd);
					gameObject.transform.DOMove(new Vector3(-10.83f, -0.48f, 0f), 1f, false).OnComplete(() => {
						StaticVariables.buttonRectNumber = 4;
						cleaningController.obj.ScrollButtons[StaticVariables.buttonRectNumber].GetComponent<Animator>().enabled = true;
						GameObject.Find("Arrow").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
						GameObject.Find("faceCollider").GetComponent<BoxCollider2D>().enabled = false;
						GameObject.Find("bodyCollider").GetComponent<BoxCollider2D>().enabled = true;
						GameObject.Find("waterp").GetComponent<ParticleSystem>().Stop();
						AudioScript.instance.playMusic(8);
						GameObject.Find("Hit").GetComponent<ParticleSystem>().Play();
					}
					);
				}
			}
		}
	}

	/// <summary>
	/// Undoes what the enter branches started for continuous tools: particles stop and the loop
	/// sound number is sent negated (2 for brush and sponge, 14 for the shower in both names).
	/// Mirror, shampo and oil have no branch here.
	/// </summary>
	private void OnTriggerExit2D(Collider2D other)
	{
		if (gameObject.name == "brush" && other.name == "bodyCollider")
		{
			GameObject.Find("DustStorm").GetComponent<ParticleSystem>().Stop();
			AudioScript.instance.playMusic(-2);
		}
		if (gameObject.name == "shower" && other.name == "faceCollider")
		{
			GameObject.Find("waterp").GetComponent<ParticleSystem>().Stop();
			AudioScript.instance.playMusic(-14);
		}
		if (gameObject.name == "shower" && other.name == "bodyCollider")
		{
			GameObject.Find("waterp").GetComponent<ParticleSystem>().Stop();
			AudioScript.instance.playMusic(-14);
		}
		if (gameObject.name == "showerbubbles" && other.name == "bodyCollider")
		{
			GameObject.Find("waterp").GetComponent<ParticleSystem>().Stop();
			AudioScript.instance.playMusic(-14);
		}
		if (gameObject.name == "showerbubbles" && other.name == "faceCollider")
		{
			GameObject.Find("waterp").GetComponent<ParticleSystem>().Stop();
			AudioScript.instance.playMusic(-14);
		}
		// The sponge starts no particles, so only its negated sound number is sent.
		if (gameObject.name == "spong" && other.name == "faceCollider")
		{
			AudioScript.instance.playMusic(-2);
		}
		if (gameObject.name == "spong" && other.name == "bodyCollider")
		{
			AudioScript.instance.playMusic(-2);
		}
	}

	/// <summary>
	/// Moves the shared Arrow hint to (pX, pY) and gives it a fresh DownArrowEffect. The alpha is
	/// set to 1 and then to 0 straight away, so the net effect is that the arrow is hidden until
	/// the last line shows it again. Any running iTween on the arrow is stopped first.
	/// </summary>
	public void downArrow(float pX, float pY)
	{
		GameObject.Find("Arrow").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
		GameObject.Find("Arrow").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
		iTween.Stop(GameObject.Find("Arrow"));
		// Either effect may be attached from an earlier hint. Removing both keeps at most one
		// effect driving the arrow; Destroy is deferred, so every down effect added earlier in
		// this step is removed too.
		foreach (DownArrowEffect effect in GameObject.Find("Arrow").GetComponents<DownArrowEffect>())
		{
			Destroy(effect);
		}
		if (GameObject.Find("Arrow").GetComponent<LeftArrowEffect>() != null)
		{
			Destroy(GameObject.Find("Arrow").GetComponent<LeftArrowEffect>());
		}
		// Assigning a Vector2 here sets z to 0.
		GameObject.Find("Arrow").transform.position = new Vector2(pX, pY);
		GameObject.Find("Arrow").AddComponent<DownArrowEffect>();
		GameObject.Find("Arrow").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
	}
}
