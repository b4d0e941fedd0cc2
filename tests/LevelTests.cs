/*
 * Drives the milking, decoration, transport and feeding scenes through taps, drags and frame or
 * time steps on Host, then checks sliders, active objects, transforms and sound flags. Each scene
 * is opened fresh with Open, which also clears StaticVariables, so no test sees state left by
 * another. Every successful run ends in NextSaves, which requires the level's flag to be stored as
 * "true" and Selection to load.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Play
{
	[Fact]
	public void MilkingTapsFillTheSliderAndNextSavesLvl7()
	{
		milkingController c = Open<milkingController>("Milking");
		GameObject milk = GameObject.Find("milk");
		// One tap starts a pour: the milking flag turns on and sound 17 plays. By 25 frames the
		// pour has ended and the milk's height is back near zero.
		Tap(At("nipple"));
		Assert.True(StaticVariables.milking);
		Assert.True(Sound(17));
		Host.Frames(5);
		Assert.True(milk.transform.localScale.y > 0);
		Host.Frames(20);
		Assert.False(StaticVariables.milking);
		Near(0, milk.transform.localScale.y);
		float afterOne = c.milkSlider.value;
		// One finished pour adds about a tenth to the slider, so ten pours should fill it. The
		// loop allows up to 12 taps and stops as soon as Next appears.
		Assert.InRange(afterOne, 0.08f, 0.12f);
		for (int i = 0; i < 12 && !c.nextButton.activeSelf; i++)
		{
			Tap(At("nipple"));
			Host.Frames(25);
		}
		// The slider ends at exactly 1, not above it, once Next is shown.
		Assert.Equal(1, c.milkSlider.value);
		Assert.True(c.nextButton.activeSelf);
		Assert.True(GameObject.Find("Hit").GetComponent<ParticleSystem>().isPlaying);
		NextSaves(c.nextScene, "lvl7");
	}

	[Fact]
	public void ATapWhileMilkPoursIsIgnored()
	{
		milkingController c = Open<milkingController>("Milking");
		Tap(At("nipple"));
		Host.Frames(3);
		// This second tap lands at frame 3, while the first pour is still running. After 33 frames
		// the slider holds only one pour's worth, so the tap was not counted.
		Tap(At("nipple"));
		Host.Frames(30);
		Assert.InRange(c.milkSlider.value, 0.08f, 0.12f);
	}

	[Fact]
	public void DecorationShowsEachItemAndNextAfterTheLast()
	{
		decorationController c = Open<decorationController>("Decoration");
		c.ChooseItem(1);
		Assert.True(c.DecorationObjects[1].activeSelf);
		Assert.True(GameObject.Find("Hit").GetComponent<ParticleSystem>().isPlaying);
		c.ChooseItem(0);
		// Choosing item 0 again still leaves Next hidden, so a repeated choice does not bring it
		// up. The third distinct item, 2, does.
		c.ChooseItem(0);
		Assert.True(c.DecorationObjects[0].activeSelf);
		Assert.False(c.nextbutton.activeSelf);
		c.ChooseItem(2);
		Assert.True(c.nextbutton.activeSelf);
		NextSaves(c.nextScene, "lvl6");
	}

	[Fact]
	public void TransportLoadsBothCowsAndTheTruckDrivesOff()
	{
		transportController c = Open<transportController>("Transport");
		// One frame lets the hint arrow settle at about x 4.31 before it is read.
		Host.Frames(1);
		Vector2 arrow = At("Arrow");
		Assert.InRange(arrow.x, 4.3f, 4.32f);
		GameObject truck = GameObject.Find("truck"), cow = GameObject.Find("cow"), cow2 = GameObject.Find("cow2");
		// A cow dropped on the truck becomes the truck's child at local x 0.51 with sorting order
		// 6. Its cowDrag is removed, so it cannot be dragged again.
		Drag(cow.transform.position, truck.transform.position);
		Assert.Equal(truck.transform, cow.transform.parent);
		Near(0.51f, cow.transform.localPosition.x);
		Assert.Equal(6, cow.GetComponent<SpriteRenderer>().sortingOrder);
		Assert.Null(cow.GetComponent<cowDrag>());
		Drag(cow2.transform.position, truck.transform.position);
		Assert.Equal(truck.transform, cow2.transform.parent);
		Near(-1.85636f, cow2.transform.localPosition.x);
		// With both cows loaded, the tyres animate and sound 21 plays by 2.1 s. By 3.2 s the truck
		// is at x 11.19 and the sound has stopped. The cow is still 0.51 ahead because it moves as
		// the truck's child.
		Host.Seconds(2.1f);
		Assert.True(GameObject.Find("tyre1").GetComponent<Animator>().enabled);
		Assert.True(Sound(21));
		Host.Seconds(1.1f);
		Near(11.19f, truck.transform.position.x);
		Near(11.19f + 0.51f, cow.transform.position.x);
		Assert.True(c.nextButton.activeSelf);
		Assert.False(Sound(21));
		NextSaves(c.nextScene, "lvl3");
	}

	[Fact]
	public void CowOrFoodDroppedAwayFromItsTargetGoesBack()
	{
		Open<transportController>("Transport");
		GameObject cow = GameObject.Find("cow");
		Vector2 home = cow.transform.position;
		// A drop at (0, 2.5), away from the truck, sends the cow back to its start. It has no
		// parent, keeps cowDrag and leaves the transport count at 0.
		Drag(home, new Vector2(0, 2.5f));
		Near(home.x, cow.transform.position.x);
		Assert.Null(cow.transform.parent);
		Assert.NotNull(cow.GetComponent<cowDrag>());
		Assert.Equal(0, StaticVariables.cowTransportNumber);

		feedingController f = Open<feedingController>("Feeding");
		// The first food is offered only after about a second. RoadPoints[0] picks which eatable
		// that is.
		Host.Seconds(1.1f);
		GameObject food = f.eatables[f.RoadPoints[0]];
		home = food.transform.position;
		Drag(home, new Vector2(-2, 2.5f));
		Near(home.x, food.transform.position.x);
		Assert.NotNull(food.GetComponent<feedingDrag>());
		Assert.Equal(1, f.index);
	}

	[Fact]
	public void FeedingOffersTheFoodsOneAtATimeUntilTheCowGrows()
	{
		feedingController c = Open<feedingController>("Feeding");
		// RoadPoints holds each of the four foods exactly once, in some order.
		Assert.Equal(new[] { 0, 1, 2, 3 }, c.RoadPoints.OrderBy(i => i));
		Assert.True(Sound(5));
		for (int k = 0; k < 4; k++)
		{
			int food = c.RoadPoints[k];
			Host.Seconds(1.1f);
			Assert.True(c.feedingOption[food].activeSelf);
			// Only one feeding option is visible at a time.
			Assert.Equal(1, c.feedingOption.Count(o => o.activeSelf));
			Assert.True(c.eatables[food].GetComponent<ScaleBtnEffect>().enabled);
			Drag(c.eatables[food].transform.position, At("cowMouth"));
			Assert.False(c.feedingOption[food].activeSelf);
			Assert.True(GameObject.Find("cowMouth").GetComponent<Animator>().enabled);
			Assert.Null(c.eatables[food].GetComponent<feedingDrag>());
			// Within 2.1 s the eaten food shrinks to zero width and the mouth animation turns off.
			Host.Seconds(2.1f);
			Near(0, c.eatables[food].transform.localScale.x);
			Assert.False(GameObject.Find("cowMouth").GetComponent<Animator>().enabled);
		}
		Assert.False(c.nexButton.activeSelf);
		// After the fourth food, Next appears only after a further 3.2 s, and by then the cow has
		// grown to scale 1.1.
		Host.Seconds(3.2f);
		Assert.True(c.nexButton.activeSelf);
		Near(1.1f, GameObject.Find("cow").transform.localScale.x);
		NextSaves(c.nextScene, "lvl5");
	}
}
