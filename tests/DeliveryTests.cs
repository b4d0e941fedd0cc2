/*
 * Plays the Delivery scene. The car climbs a road of six lanes, moves lanes when the player taps
 * beside it, and stops at parking spots to hand over milk; traffic spawns in lanes the car does
 * not cover. Steer taps only once the target lane is clear, and Park waits up to 900 frames for
 * the car to stop. One test removes traffic to check both deliveries, one watches the spawned
 * traffic, and one drives into a car to check the crash, lane cover and menu buttons.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class DeliveryTests : Play
{
	static carMovement m => carMovement.obj;
	static Vector3 Car => m.transform.position;
	static float LaneX(int lane) => m.arrayOfPoints[lane].position.x;
	static List<GameObject> Named(string prefix) => Host.objects.Where(g => g.inScene && g.name.StartsWith(prefix)).ToList();

	/// <summary>Taps beside the car once the next lane is clear of traffic near it, as a player would,
	/// and again if a car that spawned meanwhile sent it back.</summary>
	static void Steer(int dir)
	{
		// Lanes run 0 to 5. A step past an edge targets the lane the car is already on, so that
		// tap must leave the car where it is.
		int lane = System.Math.Clamp(m.currentPoint + dir, 0, 5);
		// tries == 0 forces one tap even when the car already sits on the clamped lane. Up to 6
		// tries cover a crash that sent the car back.
		for (int tries = 0; tries < 6 && (tries == 0 || m.currentPoint != lane); tries++)
		{
			// Waits, up to 600 frames, while a crash is in progress or a trafic copy lies within
			// 0.9 of the lane's x and 2.5 of the car's y.
			for (int i = 0; i < 600 && (StaticVariables.isColllidedwithCar || Named("trafic").Any(t =>
				System.Math.Abs(t.transform.position.x - LaneX(lane)) < 0.9f && System.Math.Abs(t.transform.position.y - Car.y) < 2.5f)); i++)
				Host.Frames(1);
			Tap(new Vector2(Car.x + dir, Car.y));
			Host.Frames(20);
		}
	}

	static void Park()
	{
		for (int i = 0; i < 900 && !StaticVariables.stopCarFormilk; i++) Host.Frames(1);
		Assert.True(StaticVariables.stopCarFormilk);
	}

	/// <summary>
	/// Copies the first traffic prefab of the carGeneration on the traffic object to the given
	/// point, with the car's rotation.
	/// </summary>
	static GameObject Traffic(float x, float y) =>
		Object.Instantiate(GameObject.Find("traffic").GetComponent<carGeneration>().trafic[0], new Vector3(x, y, 0), m.transform.rotation);

	[Fact]
	public void TheCarDeliversAtTwoParkingSpotsUntilTheSliderIsFull()
	{
		Open<carMovement>("Delivery");
		// No traffic here (the test below plays it), so that the car reaches each spot's lane in time.
		Object.Destroy(GameObject.Find("traffic"));
		Named("trafic").ForEach(Object.Destroy);
		PlayerPrefs.SetInt("unlock", 4);
		Host.Frames(60);
		// After 60 frames the car is at y 3 and the camera leads it by 1.89.
		Near(3, Car.y, 0.1f);
		Near(Car.y + 1.89f, Camera.main.transform.position.y, 0.06f);
		Assert.True(Sound(6));
		Steer(-1);
		Steer(-1);
		Assert.Equal(0, m.currentPoint);
		Near(LaneX(0), Car.x);
		Park();
		Host.Seconds(0.4f);
		GameObject spot = GameObject.Find("parkingLeft");
		Near(spot.transform.position.y, Car.y);
		Assert.True(m.boy1.activeSelf && StaticVariables.milkSlider && Sound(22));
		Assert.False(spot.GetComponent<BoxCollider2D>().enabled);
		Host.Seconds(5);
		Assert.False(m.boy1.activeSelf);
		// One delivery leaves the milk slider at about 0.6. Ten frames later the car has driven on
		// past the spot.
		Assert.InRange(m.milkSlider.value, 0.55f, 0.65f);
		Host.Frames(10);
		Assert.True(Car.y > spot.transform.position.y + 0.4f);
		for (int i = 0; i < 5; i++) Steer(1);
		Assert.Equal(5, m.currentPoint);
		Park();
		Host.Seconds(4);
		Assert.True(m.boy2.activeSelf);
		// The second delivery ends the task: the button canvas shows, the slider hides, the Hit
		// particles play, and the car no longer moves.
		Assert.True(m.CanvasButton.activeSelf);
		Assert.False(m.milkSlider.gameObject.activeSelf);
		Assert.True(GameObject.Find("Hit").GetComponent<ParticleSystem>().isPlaying);
		Host.Seconds(2);
		float y = Car.y;
		Host.Frames(30);
		Assert.Equal(y, Car.y);

		// Background pieces roll with the car: 3 to 5 exist, none lies more than 10 below it, and
		// at least one lies over 6 above it.
		Assert.InRange(Named("background ").Count, 3, 5);
		Assert.InRange(StaticVariables.bgCounter, 3, 5);
		Assert.True(Named("background ").All(b => b.transform.position.y > Car.y - 10));
		Assert.Contains(Named("background "), b => b.transform.position.y > Car.y + 6);

		m.nextScene();
		Host.Frames(1);
		// unlock was set to 4 beforehand, and nextScene keeps it at 4 while loading Selection.
		Assert.Equal(4, PlayerPrefs.GetInt("unlock"));
		Assert.Equal("Selection", Application.loadedLevelName);
	}

	[Fact]
	public void TrafficKeepsOutOfCoveredLanesSlowsBehindTheCarAndIsRemoved()
	{
		Open<carMovement>("Delivery");
		// Lanes 0, 2 and 5 start covered. Each traffic car seen for the first time must be on the
		// x of lane 1, 3 or 4.
		Assert.Equal(new[] { true, false, true, false, false, true }, m.arrayOfPointsCovered);
		HashSet<GameObject> seen = new HashSet<GameObject>();
		for (int i = 0; i < 2400; i++)
		{
			Host.Frames(1);
			foreach (GameObject t in Named("trafic").Where(seen.Add))
				Assert.Contains(t.transform.position.x, new[] { LaneX(1), LaneX(3), LaneX(4) });
		}
		// Over 2400 frames, between 1 and 20 cars spawn, and at most 4 are left at the end.
		Assert.InRange(seen.Count, 1, 20);
		Assert.True(Named("trafic").Count <= 4);

		// A car placed 2.3 behind in the car's own lane must fall back past 1.6 behind without a
		// crash. It is gone between 6 and 12 s later.
		GameObject behind = Traffic(LaneX(2), Car.y - 2.3f);
		Host.Frames(120);
		Assert.True(behind != null && behind.transform.position.y < Car.y - 1.6f);
		Assert.False(StaticVariables.isColllidedwithCar);
		Host.Seconds(6);
		Assert.True(behind != null);
		Host.Seconds(6);
		Assert.True(behind == null);

		StaticVariables.bgCounter = 9;
		m.Restart();
		Host.Frames(1);
		Assert.Equal("Selection", Application.loadedLevelName);
		Assert.Equal(0, StaticVariables.bgCounter);
	}

	[Fact]
	public void EdgeLanesHoldACrashSendsTheCarBack()
	{
		Open<carMovement>("Delivery");
		// A car half a unit ahead in lane 3 makes the steer into lane 3 crash within 18 frames,
		// with sound 23 and the crash flag, while the lane cover stays unchanged. Sixty frames
		// later the car is back on lane 2 with the flag cleared.
		Traffic(LaneX(3), Car.y + 0.5f);
		Tap(new Vector2(Car.x + 1, Car.y));
		for (int i = 0; i < 18 && !Sound(23); i++) Host.Frames(1);
		Assert.True(Sound(23));
		Assert.True(StaticVariables.isColllidedwithCar);
		Assert.Equal(new[] { true, false, true, false, false, true }, m.arrayOfPointsCovered);
		Host.Frames(60);
		Near(LaneX(2), Car.x);
		Assert.False(StaticVariables.isColllidedwithCar);
		Assert.Equal(2, m.currentPoint);

		Steer(1);
		// Once the car reaches lane 3, the cover moves with it: lane 2 frees and lane 3 becomes
		// covered.
		Assert.Equal(new[] { true, false, false, true, false, true }, m.arrayOfPointsCovered);
		Steer(1);
		Steer(1);
		Steer(1);
		Assert.Equal(5, m.currentPoint);
		Near(LaneX(5), Car.x);
		Steer(-1);
		for (int i = 0; i < 5; i++) Steer(-1);
		Assert.Equal(0, m.currentPoint);
		Near(LaneX(0), Car.x);

		m.Rate();
		Assert.True(Logged("rate page"));
		// mainMenu must clear a set crash flag as it loads MainMenu.
		StaticVariables.isColllidedwithCar = true;
		m.mainMenu();
		Host.Frames(1);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.False(StaticVariables.isColllidedwithCar);
	}
}
