using UnityEngine;

/// <summary>
/// State shared between the scripts of a level; ResetAll puts it back before a scene change.
/// </summary>
public class StaticVariables {

	public static int bgCounter;
	public static bool StopWaterCollider;
	public static bool isColllidedwithCar;
	public static bool milkSlider;
	public static bool stopCarFormilk;
	public static bool milking;
	public static int buttonRectNumber;
	public static int waterNumber;
	public static int spongNumber;
	public static int waterBubbleNumber;
	// -1 so that the first watering, counted before it starts, is number 0.
	public static int wayteringNumber = -1;
	public static int ploughLineNumber;
	public static int taskNumber;
	public static int germsNumber;
	public static int waterRodNumberForSpray;
	public static int cowTransportNumber;

	public static void ResetAll () {
		bgCounter = 0;
		StopWaterCollider = false;
		isColllidedwithCar = false;
		milkSlider = false;
		stopCarFormilk = false;
		milking = false;
		buttonRectNumber = 0;
		waterNumber = 0;
		spongNumber = 0;
		waterBubbleNumber = 0;
		wayteringNumber = -1;
		ploughLineNumber = 0;
		taskNumber = 0;
		germsNumber = 0;
		waterRodNumberForSpray = 0;
		cowTransportNumber = 0;
	}
}
