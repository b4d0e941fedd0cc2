/*
 * Plays the Farming scene's four tasks in order: ploughing five rows with the race button, placing
 * four spray rods and pulling their levers, watering, sowing and watering again before a night
 * passes, and cutting the wheat. Each task opens through ButtonSelector, and the grid of task
 * buttons lets only the current one be pressed. The helpers replay earlier tasks so a test can
 * reach a later one; Harvestable goes through the first three up to the cutter.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FarmingTests : Play
{
	/// <summary>
	/// One flag per task button, where true marks a button that can be pressed.
	/// </summary>
	static bool[] Grid(farmingController c) => c.gridButtons.Select(b => b.interactable).ToArray();

	/// <summary>Holds the race button until the tractor has finished the row, for each row.</summary>
	static void Plough(farmingController c, int rows = 5)
	{
		// For each row, the 1.1 s wait lets the race button appear. Holding it runs the tractor,
		// and the row counts as done when the button hides again, capped at 200 frames.
		c.ButtonSelector(0);
		for (int row = 0; row < rows; row++)
		{
			Host.Seconds(1.1f);
			Assert.True(c.raceButton.activeSelf);
			c.raceDown();
			for (int i = 0; i < 200 && c.raceButton.activeSelf; i++) Host.Frames(1);
		}
	}

	static void Spray(farmingController c, bool select = true)
	{
		if (select) c.ButtonSelector(1);
		for (int k = 0; k < 4; k++)
		{
			Host.Seconds(1.1f);
			// The press point is 5.83 left of the rod's position. Rod k is dropped at y -2.19 +
			// 1.4k, so rod 3 (k = 2) goes to 0.61.
			Vector2 grip = At("spray-rod-" + (k + 1));
			grip.x -= 5.83f;
			Drag(grip, new Vector2(-5.81f, -2.19f + 1.4f * k));
		}
		// Two frames after the last rod, every lever is tapped to start the spray.
		Host.Frames(2);
		foreach (GameObject lever in c.livers) Tap(lever.transform.position);
	}

	static void WaterAndSow(farmingController c)
	{
		c.ButtonSelector(2);
		Host.Seconds(1.1f);
		// The pipe is held on the water until its Drag component is gone. The 3.2 s wait lets the
		// sack drop within reach before it is dragged to its collider, and after 3.5 s of sowing
		// the pipe waters again.
		Drag(At("waterpipe"), At("water"), () => GameObject.Find("waterpipe").GetComponent<Drag>() == null);
		Host.Seconds(3.2f);
		Drag(At("sack"), At("sackCollider"));
		Host.Seconds(3.5f);
		Drag(At("waterpipe"), At("water"), () => GameObject.Find("waterpipe").GetComponent<Drag>() == null);
	}

	/// <summary>
	/// Presses the cutter, moves it to x 6, then sweeps left at y -1 in steps of 0.25; from 5 to 3
	/// that makes 9 points.
	/// </summary>
	static void Cut(float from, float to)
	{
		Host.Press(At("cutter"));
		Host.Move(new Vector2(6, -1));
		for (float x = from; x >= to; x -= 0.25f) Host.Move(new Vector2(x, -1));
		Host.Release();
	}

	static farmingController Harvestable()
	{
		farmingController c = Open<farmingController>("Farming");
		Plough(c);
		Spray(c);
		// The 11 s after spraying and 12 s after sowing roughly match how long those tasks' own
		// tests wait for the next task to open.
		Host.Seconds(11);
		WaterAndSow(c);
		Host.Seconds(12);
		c.ButtonSelector(3);
		Host.Seconds(1.1f);
		return c;
	}

	[Fact]
	public void PloughingFillsFiveRowsThenOpensTask1()
	{
		farmingController c = Open<farmingController>("Farming");
		Plough(c, 1);
		// One row fills the first field image, leaves the second empty and brings the tractor to y
		// -0.77. After five rows the grid opens with only the second button pressable.
		Assert.Equal(1, c.ploughningField[0].fillAmount);
		Assert.Equal(0, c.ploughningField[1].fillAmount);
		Assert.Equal(1, StaticVariables.ploughLineNumber);
		Near(-0.77f, c.tractor.transform.position.y);
		Assert.False(c.buttonGrid.activeSelf);
		Plough(c, 4);
		Assert.True(c.ploughningField.All(r => r.fillAmount == 1));
		Assert.True(c.buttonGrid.activeSelf);
		Assert.Equal(new[] { false, true, false, false }, Grid(c));
		Assert.False(Sound(21));
	}

	[Fact]
	public void ReleasingTheRaceButtonStopsTheTractorMidRow()
	{
		farmingController c = Open<farmingController>("Farming");
		c.ButtonSelector(0);
		Host.Seconds(1.1f);
		c.raceDown();
		Assert.True(Sound(21));
		Assert.True(GameObject.Find("DustStormMobile").GetComponent<ParticleSystem>().isPlaying);
		Host.Frames(40);
		c.raceUp();
		// Forty frames of holding fill the row to 0.2–0.4. Releasing freezes the tractor and the
		// fill, stops sound 21 and disables the front tyre's animation.
		float x = c.tractor.transform.position.x, fill = c.ploughningField[0].fillAmount;
		Host.Frames(40);
		Assert.Equal(x, c.tractor.transform.position.x);
		Assert.Equal(fill, c.ploughningField[0].fillAmount);
		Assert.InRange(fill, 0.2f, 0.4f);
		Assert.False(Sound(21));
		Assert.True(GameObject.Find("front tyre").GetComponent<Animator>().enabled == false);
	}

	[Fact]
	public void SprayingPlacesTheRodsKillsTheInsectsThenOpensTask2()
	{
		farmingController c = Open<farmingController>("Farming");
		Plough(c);
		c.ButtonSelector(1);
		Host.Seconds(1.1f);
		// At first only rod 1 can be dragged.
		Assert.Null(GameObject.Find("spray-rod-2").GetComponent<Drag>());
		Vector2 grip = At("spray-rod-1");
		grip.x -= 5.83f;
		// Dropped at x -3 instead of -5.81, rod 1 is found at 6.15 afterwards, while a drop on the
		// place leaves rod 4 at 0.02.
		Drag(grip, new Vector2(-3, -2.19f));
		Near(6.15f, At("spray-rod-1").x, 0.01f);
		Spray(c, false);
		Near(0.02f, At("spray-rod-4").x, 0.01f);
		Assert.Equal(4, StaticVariables.waterRodNumberForSpray);
		Assert.True(c.livers.All(l => l.transform.parent.Find("white").GetComponent<ParticleSystem>().isPlaying));
		// The insects fade over several seconds: partly faded after 3 s and gone after 7 s. After
		// a further 4.2 s the rods move off, rod 1 to 8.66, and the third button opens.
		Host.Seconds(3);
		Assert.InRange(Alpha(c.insects[2]), 0.2f, 0.8f);
		Host.Seconds(4);
		Assert.True(c.insects.All(i => Alpha(i) <= 0));
		Assert.False(c.buttonGrid.activeSelf);
		Host.Seconds(4.2f);
		Near(13.66f - 5, At("spray-rod-1").x, 0.01f);
		Assert.True(c.buttonGrid.activeSelf);
		Assert.Equal(new[] { false, false, true, false }, Grid(c));
	}

	[Fact]
	public void WateringSowingAndTheNightRipenTheWheatThenOpenTask3()
	{
		farmingController c = Open<farmingController>("Farming");
		Plough(c);
		Spray(c);
		Host.Seconds(11);
		c.ButtonSelector(2);
		Host.Seconds(1.1f);
		GameObject water = GameObject.Find("water"), sack = GameObject.Find("sack");
		// The pipe and the arrow start within x 0 to 8.85.
		Assert.InRange(At("waterpipe").x + 0.5f, 0, 8.85f);
		Assert.InRange(At("Arrow").x, 0, 8.85f);
		Drag(At("waterpipe"), At("water"), () => Alpha(water) >= 1);
		// The first watering leaves the counter at 0. Only the watering after sowing sets it to 1
		// and grows the green wheat to 0.5–0.8 of its height.
		Assert.Equal(0, StaticVariables.wayteringNumber);
		Host.Seconds(1.1f);
		// The sack is still falling after 1.1 s and rests at y -3, draggable, 2.1 s later.
		Assert.InRange(sack.transform.position.y, -3.5f, 6);
		Host.Seconds(2.1f);
		Near(-3, sack.transform.position.y);
		Assert.True(sack.GetComponent<Drag>().enabled);
		Drag(At("sack"), At("sackCollider"));
		Assert.Null(GameObject.Find("sackCollider"));
		Assert.True(GameObject.Find("SackP").GetComponent<ParticleSystem>().isPlaying);
		Host.Seconds(3.5f);
		Assert.True(c.seeds.All(s => Alpha(s) >= 1));
		// After sowing, the water has faded to about half and the sack has moved to (8.9, -2.02).
		Assert.InRange(Alpha(water), 0.5f, 0.6f);
		Near(8.9f, sack.transform.position.x);
		Near(-2.02f, sack.transform.position.y);
		Assert.Equal(0, c.greenWheet[0].transform.localScale.y);
		Drag(At("waterpipe"), At("water"), () => Alpha(water) >= 1);
		Assert.Equal(1, StaticVariables.wayteringNumber);
		Assert.InRange(c.greenWheet[0].transform.localScale.y, 0.5f, 0.8f);
		Assert.True(c.seeds.All(s => Alpha(s) <= 0));
		Host.Seconds(5.4f);
		// About 5.4 s after the second watering it is night and the yellow wheat cannot be cut
		// yet. Six seconds later day returns and the yellow wheat shows with its colliders on.
		Assert.InRange(Alpha(c.nightSky), 0.95f, 1.01f);
		Assert.InRange(Alpha(c.Moon), 0.95f, 1.01f);
		Assert.False(c.yellowWheet[0].GetComponent<BoxCollider2D>().enabled);
		Host.Seconds(6);
		Assert.True(Alpha(c.nightSky) <= 0 && Alpha(water) <= 0);
		Assert.True(c.yellowWheet.All(w => Alpha(w) >= 1 && w.GetComponent<BoxCollider2D>().enabled));
		Assert.True(c.greenWheet.All(w => Alpha(w) <= 0));
		Assert.Equal(new[] { false, false, false, true }, Grid(c));
	}

	[Fact]
	public void HarvestingCutsTheWheatIntoBundlesAndNextSavesLvl2()
	{
		farmingController c = Harvestable();
		// The sweep from 5 to 3 hides three stalks. Bundle 1 shows after the sweep from 1.75 to
		// 0.75, bundle 0 and the next button after 0 to -5, and then the cutter leaves to x 14.98.
		Cut(5, 3);
		Assert.Equal(3, c.yellowWheet.Count(w => !w.GetComponent<SpriteRenderer>().enabled));
		Assert.True(Sound(9));
		Assert.False(c.wheetCollection[1].activeSelf);
		Cut(1.75f, 0.75f);
		Assert.True(c.wheetCollection[1].activeSelf);
		Assert.False(c.wheetCollection[0].activeSelf);
		Assert.False(c.nextButton.activeSelf);
		Cut(0, -5);
		Assert.True(c.wheetCollection[0].activeSelf);
		Assert.True(c.nextButton.activeSelf);
		Host.Seconds(1.1f);
		Near(14.98f, At("cutter").x);
		NextSaves(c.nextScene, "lvl2");
	}

	[Fact]
	public void ABundleShowsOnlyWhenAllFiveOfItsStalksAreCut()
	{
		farmingController c = Harvestable();
		// A single point at x 0 hides only stalk 4, so bundle 0 waits until the sweep from -1 to
		// -4 cuts the rest.
		Cut(0, 0);
		Assert.False(c.yellowWheet[4].GetComponent<SpriteRenderer>().enabled);
		Assert.True(c.yellowWheet[3].GetComponent<SpriteRenderer>().enabled);
		Assert.False(c.wheetCollection[0].activeSelf);
		Cut(-1, -4);
		Assert.True(c.wheetCollection[0].activeSelf);
		Assert.False(c.wheetCollection[1].activeSelf);
	}

	[Fact]
	public void OnlyTheCurrentTasksButtonIsInteractable()
	{
		farmingController c = Open<farmingController>("Farming");
		Assert.Equal(new[] { true, false, false, false }, Grid(c));
		// Setting taskNumber to 2 and calling taskButtonManager moves the single pressable button
		// to index 2.
		StaticVariables.taskNumber = 2;
		c.taskButtonManager();
		Assert.Equal(new[] { false, false, true, false }, Grid(c));
	}
}
