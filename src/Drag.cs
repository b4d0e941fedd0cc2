/*
 * Lets the player drag a sprite with the mouse, then snaps it back to where it started on release,
 * and moves a shared "Arrow" hint object to match. On press it stores the gap between the object
 * and the cursor, raises the sorting order, moves the arrow to a spot picked by the object's name
 * and fires ActionDownEvent. While dragging it keeps that gap, pins z to 0 and fires
 * ActionMoveEvent. On release it fires ActionUpEvent, restores the sorting order and the position
 * saved in Start, and puts the arrow back above the first child. For "waterpipe" and "cutter",
 * flags on farmingCollision (and StopWaterCollider for the pipe) are true only during a drag.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// Dragging action. Generic script for simple drag actions.
/// In order to do some magic, add these components on the objects that you wanna drag:
/// 1 - BoxCollider2D
/// </summary>
public class Drag : MonoBehaviour
{

    //mathf calc
    private Vector3 screenPoint;
    /// <summary>
    /// World-space gap between the object and the cursor at press time; it is added back during the
    /// drag so the object does not jump onto the cursor.
    /// </summary>
    private Vector3 offset;

    //position for arrow sprite
    //for disableing effect
    public Vector3 MousePosition;
    /// <summary>
    /// Taken from the first child in Start; when idle, the arrow rests 0.5 units above it.
    /// </summary>
    public Transform PositionForArrow;

    //events triggered by the mouse actions bellow
    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;

    //fo layer
    public int Sort;

    // Use this for initialization
    void Start()
    {
        PositionForArrow = transform.GetChild(0);

        // Cached so OnMouseUp can restore the order after OnMouseDown raises it to 12.
        Sort = GetComponent<SpriteRenderer>().sortingOrder;
        // Despite its name, this holds the object's starting world position, which OnMouseUp snaps
        // back to.
        MousePosition = transform.position;

        downArrow(PositionForArrow.transform.position.x, PositionForArrow.transform.position.y + 0.5f);
    }

    void OnMouseDown()
    {

        AudioScript.instance.playMusic(0);

        if (gameObject.name == "waterpipe")
        {
            // These flags are cleared on press, set on every drag frame and cleared again on
            // release, so they are true only while the object is moving.
            gameObject.GetComponent<farmingCollision>().pipeCollision = false;

            StaticVariables.StopWaterCollider = false;
        }

        if (gameObject.name == "cutter")
        {
            gameObject.GetComponent<farmingCollision>().cutterCollision = false;
        }

        //calc
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

        //gui
        GetComponent<SpriteRenderer>().sortingOrder = 12;

        // The object's name picks the arrow's target; any name not listed below uses (-0.68,
        // 0.39).
        if (gameObject.name == "sack")
        {
            downArrow(-6.19f, 1.79f);
        }

        else if (gameObject.name == "spray-rod-1")
        {
            downArrow(-5.81f, -1.84f);
        }
        else if (gameObject.name == "spray-rod-2")
        {
            downArrow(-5.81f, -0.31f);
        }
        else if (gameObject.name == "spray-rod-3")
        {
            downArrow(-5.81f, 1.08f);
        }
        else if (gameObject.name == "spray-rod-4")
        {
            downArrow(-5.81f, 2.34f);
        }
        else {
            downArrow(-0.68f, 0.39f);

        }



		// An event with no subscribers is null, so invoking it unchecked would throw.
		if(ActionDownEvent != null){
			ActionDownEvent();
		}
    }


    void OnMouseDrag()
    {
        //calc
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        // Example: with offset (0.3, -0.2) and the cursor at world (1, 1), the object moves to
        // (1.3, 0.8, 0).
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        gameObject.transform.position = new Vector3(curPosition.x, curPosition.y, 0f);

        if (gameObject.name == "waterpipe")
        {
            gameObject.GetComponent<farmingCollision>().pipeCollision = true;

            StaticVariables.StopWaterCollider = true;
        }

        if (gameObject.name == "cutter")
        {
            gameObject.GetComponent<farmingCollision>().cutterCollision = true;
        }
		//event trigger
		if(ActionMoveEvent != null){
			ActionMoveEvent();
		}
    }

    /// <summary>
    /// ActionUpEvent fires before the position is reset, so its handlers still see the object where
    /// it was dropped.
    /// </summary>
    void OnMouseUp()
    {
        Cursor.visible = true;

        if (gameObject.name == "waterpipe")
        {
            gameObject.GetComponent<farmingCollision>().pipeCollision = false;

            StaticVariables.StopWaterCollider = false;
        }

        if (gameObject.name == "cutter")
        {
            gameObject.GetComponent<farmingCollision>().cutterCollision = false;
        }

		//event trigger
		if(ActionUpEvent != null){
			ActionUpEvent();
		}

        //gui
        GetComponent<SpriteRenderer>().sortingOrder = Sort;
        // Returns the object to the position captured in Start.
        gameObject.transform.position = MousePosition;

        downArrow(PositionForArrow.transform.position.x, PositionForArrow.transform.position.y + 0.5f);
    }
    /// <summary>
    /// Resets the scene object named "Arrow": hides it, stops its iTween, destroys any
    /// DownArrowEffect or LeftArrowEffect, moves it to (pX, pY), adds a new DownArrowEffect and
    /// shows it again.
    /// </summary>
    public void downArrow(float pX, float pY)
    {
        // The second assignment leaves the arrow transparent while it is moved; the last line of
        // the method makes it opaque again.
        GameObject.Find("Arrow").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1);
        GameObject.Find("Arrow").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0);
        iTween.Stop(GameObject.Find("Arrow"));
        if (GameObject.Find("Arrow").GetComponent<DownArrowEffect>() != null)
        {
            Destroy(GameObject.Find("Arrow").GetComponent<DownArrowEffect>());
        }
        if (GameObject.Find("Arrow").GetComponent<LeftArrowEffect>() != null)
        {
            Destroy(GameObject.Find("Arrow").GetComponent<LeftArrowEffect>());
        }
        GameObject.Find("Arrow").transform.position = new Vector2(pX, pY);
        GameObject.Find("Arrow").AddComponent<DownArrowEffect>();

        GameObject.Find("Arrow").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1);
    }

}
