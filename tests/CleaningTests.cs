/*
 * Plays the Cleaning scene through its tool buttons and feeds pointer input through Host to check
 * each cleaning step in turn: dust and mud, shampoo, sponge and shower, the germ mini-game, then
 * oil and the next scene. A step opens only after the earlier ones are done. Dirt, Washing and
 * Germs therefore replay the finished steps, and Pass opens the scene and runs them in order
 * before a test checks its own step. Every helper reads the controller through c, which is
 * cleaningController.obj of the scene just opened.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CleaningTests : Play
{
	/// <summary>
	/// World points. spot is where a tool rests once its button is tapped, since the tests compare
	/// a tool's x with spot.x. body and face are where a tool is held to clean those parts.
	/// </summary>
	static readonly Vector2 spot = new Vector2(-5.42f, -0.48f), body = new Vector2(0.8f, -1), face = new Vector2(-1.5f, 1.5f);
	static cleaningController c => cleaningController.obj;

	/// <summary>
	/// The tests treat the button whose Animator is enabled as the next one in line; tapping it
	/// turns that animation off.
	/// </summary>
	static bool Animated(int button) => c.ScrollButtons[button].GetComponent<Animator>().enabled;
	static bool Playing(string particles) => GameObject.Find(particles).GetComponent<ParticleSystem>().isPlaying;

	/// <summary>Taps a tool's button and lets the tool come to the work spot.</summary>
	static GameObject Tool(int button)
	{
		// The 1.1 s wait lets the tool arrive: at 0.5 s the brush has no drag component yet, and
		// at 1.1 s it is at spot.x and draggable.
		c.CheckButonComponents(button);
		Host.Seconds(1.1f);
		return c.taskObject[button];
	}

	/// <summary>Holds the tool on the face, then on the body, then lets it go back.</summary>
	static void Rub(Vector2 first, GameObject[] firstSprites, float firstDone, Vector2 then, GameObject[] thenSprites, float thenDone)
	{
		// Presses where the tool rests, then moves to first in ten equal steps so the pointer
		// travels rather than jumps. For example, i = 5 toward face gives (-5.42 + 3.92 × 0.5,
		// -0.48 + 1.98 × 0.5) = (-3.46, 0.51).
		Host.Press(spot);
		for (int i = 1; i <= 10; i++) Host.Move(new Vector2(spot.x + (first.x - spot.x) * i / 10, spot.y + (first.y - spot.y) * i / 10));
		// Holds until the first sprite reaches the target alpha. The loop is capped at 400 moves
		// so a stuck step ends and the assertions that follow fail.
		for (int i = 0; i < 400 && Alpha(firstSprites[0]) != firstDone; i++) Host.Move(first);
		// A null thenSprites skips the second place, as with the brush, which only cleans the
		// body.
		if (thenSprites != null)
			for (int i = 0; i < 400 && Alpha(thenSprites[0]) != thenDone; i++) Host.Move(then);
		Host.Release();
		Host.Seconds(1.1f);
	}

	/// <summary>
	/// Brush (button 0) takes the dust off the body. The shower (button 2) then does the face mud
	/// and after it the body mud, because the body's collider only turns on once the face is clean.
	/// </summary>
	static void Dirt()
	{
		Tool(0);
		Rub(body, c.dust, 0, body, null, 0);
		Tool(2);
		Rub(face, c.mud, 0, body, c.mudBody, 0);
	}

	/// <summary>
	/// Shampoo (button 1) is dragged to the body and left for 9 s, which covers the 8.7 s the
	/// shampoo test waits for drops on body and face. The sponge (button 5) then lathers to alpha 1
	/// and the shower rinses to 0.
	/// </summary>
	static void Washing()
	{
		Tool(1);
		Drag(At("shampo"), body);
		Host.Seconds(9);
		Tool(5);
		Rub(body, c.bubbles, 1, face, c.faceBubbles, 1);
		Tool(2);
		Rub(body, c.bubbles, 0, face, c.faceBubbles, 0);
	}

	/// <summary>
	/// The mirror (button 4) dragged onto the body opens the mini-game, and every germ child in it
	/// is tapped once.
	/// </summary>
	static void Germs()
	{
		Tool(4);
		Drag(spot, body);
		foreach (Transform germ in c.miniGame.transform.children.ToArray()) Tap(germ.position);
		Host.Seconds(1.1f);
	}

	static void Pass(params System.Action[] steps)
	{
		Open<cleaningController>("Cleaning");
		foreach (System.Action step in steps) step();
	}

	[Fact]
	public void OnlyTheAnimatedButtonSendsItsToolAndTheListScrolls()
	{
		Open<cleaningController>("Cleaning");
		Assert.True(Animated(0));
		Vector2 oil = At("oil");
		// Oil (button 3) is not the animated button yet, so this tap must leave oil in place and
		// give it no drag component.
		c.CheckButonComponents(3);
		Host.Seconds(1.1f);
		Assert.Equal(oil, At("oil"));
		Assert.Null(GameObject.Find("oil").GetComponent<cleaningDrag>());
		c.CheckButonComponents(0);
		Assert.False(Animated(0));
		Assert.Equal(0, c.ScrollButtons[0].GetComponent<Outline>().effectDistance.x);
		Host.Seconds(0.5f);
		Assert.Null(GameObject.Find("brush").GetComponent<cleaningDrag>());
		Host.Seconds(0.6f);
		Near(spot.x, At("brush").x);
		// The brush arrives turned to 360 degrees about z, within 0.1.
		Near(360, GameObject.Find("brush").transform.rotation.eulerAngles.z, 0.1f);
		Assert.NotNull(GameObject.Find("brush").GetComponent<cleaningDrag>());

		ScrollRect list = GameObject.Find("Scroll View").GetComponent<ScrollRect>();
		// Each held frame moves the list by 0.025. Ten frames down give 0.25, and the ten frames
		// after release add nothing. Four frames up take off 0.1, leaving 0.15. A full second down
		// is clamped at 1, and one frame up then leaves 0.975.
		c.buttonDown_down();
		Host.Frames(10);
		c.buttonDown_up();
		Host.Frames(10);
		Near(0.25f, list.verticalNormalizedPosition, 0.001f);
		c.buttonUp_down();
		Host.Frames(4);
		c.buttonUp_up();
		Near(0.15f, list.verticalNormalizedPosition, 0.001f);
		c.buttonDown_down();
		Host.Seconds(1);
		c.buttonDown_up();
		Assert.Equal(1, list.verticalNormalizedPosition);
		c.buttonUp_down();
		Host.Frames(1);
		c.buttonUp_up();
		Near(0.975f, list.verticalNormalizedPosition, 0.001f);
	}

	[Fact]
	public void BrushTakesTheDustAndShowerTheMudFaceThenBody()
	{
		Open<cleaningController>("Cleaning");
		Tool(0);
		Rub(body, c.dust, 0, body, null, 0);
		Assert.True(c.dust.All(d => Alpha(d) <= 0));
		// With the dust gone, the dust particles and sound 2 stop, and the brush is parked at x
		// -7.83 with no collider.
		Assert.False(Playing("DustStorm") || Sound(2));
		Near(-7.83f, At("brush").x);
		Assert.Null(GameObject.Find("brush").GetComponent<BoxCollider2D>());
		Assert.True(Animated(2));
		// The body collider stays off until the face mud is gone. Rubbing the face a second time
		// leaves the body mud at alpha 1, and only a rub on the body clears it.
		Assert.False(GameObject.Find("bodyCollider").GetComponent<BoxCollider2D>().enabled);
		GameObject shower = Tool(2);
		Rub(face, c.mud, 0, body, null, 0);
		Assert.Equal(1, StaticVariables.waterNumber);
		Assert.True(GameObject.Find("bodyCollider").GetComponent<BoxCollider2D>().enabled);
		Assert.Equal(1, Alpha(c.mudBody[0]));
		Rub(face, c.mudBody, 0, body, null, 0);
		Assert.Equal(1, Alpha(c.mudBody[0]));
		Rub(body, c.mudBody, 0, body, null, 0);
		Assert.True(c.mudBody.All(d => Alpha(d) <= 0));
		Assert.Equal("showerbubbles", shower.name);
		Near(-12.83f, shower.transform.position.x);
		Assert.False(Playing("waterp") || Sound(14));
		Assert.True(Animated(1));
	}

	[Fact]
	public void ShampooSpongeAndShowerWashBodyThenFace()
	{
		Pass(Dirt);
		GameObject shampoo = Tool(1);
		Drag(At("shampo"), body);
		// The shampoo stands over the body at x -0.17, then moves to the face at -1.59. Each time
		// it pours after 1.1 s, and its drops show 2.7 s later.
		Near(-0.17f, shampoo.transform.position.x);
		Host.Seconds(1.1f);
		Assert.True(Playing("shampoop") && Sound(10));
		Host.Seconds(2.7f);
		Assert.True(Alpha(c.drop[0]) > 0.5f);
		Host.Seconds(1.1f);
		Near(-1.59f, shampoo.transform.position.x);
		Host.Seconds(2.7f);
		Assert.True(Alpha(c.dropFace[1]) > 0.5f);
		Host.Seconds(1.1f);
		Assert.True(Animated(5));
		// The video ad is expected once the shampoo step ends and the sponge button is animated.
		Assert.True(Logged("Unity video ad"));
		Tool(5);
		Rub(body, c.bubbles, 1, face, null, 0);
		Assert.True(c.drop.All(d => Alpha(d) <= 0));
		Assert.Equal(1, StaticVariables.spongNumber);
		// Sponging the body leaves the face bubbles at 0; they only rise when the sponge is held
		// on the face.
		Assert.Equal(0, Alpha(c.faceBubbles[0]));
		Rub(face, c.faceBubbles, 1, face, null, 0);
		Assert.True(c.dropFace.All(d => Alpha(d) <= 0));
		Assert.True(Animated(2));
		GameObject shower = Tool(2);
		Assert.NotNull(shower.GetComponent<BoxCollider2D>());
		Rub(body, c.bubbles, 0, face, c.faceBubbles, 0);
		Assert.True(c.bubbles.Concat(c.faceBubbles).All(b => Alpha(b) <= 0));
		Near(-10.83f, shower.transform.position.x);
		Assert.True(Animated(4));
	}

	[Fact]
	public void MirrorOpensTheGermGameAndElevenTapsEndIt()
	{
		Pass(Dirt, Washing);
		Tool(4);
		Drag(spot, body);
		Assert.True(c.miniGame.activeSelf);
		Assert.False(GameObject.Find("mirror") != null);
		Transform[] germs = c.miniGame.transform.children.ToArray();
		for (int i = 0; i < 10; i++) Tap(germs[i].position);
		// Each tapped germ hides its sprite and plays the particles of its first child. Ten taps
		// leave the game open, and the eleventh closes it with germsNumber at 11.
		Assert.True(germs[0].GetChild(0).GetComponent<ParticleSystem>().isPlaying);
		Assert.False(germs[0].GetComponent<SpriteRenderer>().enabled);
		Host.Seconds(1.1f);
		Assert.True(c.miniGame.activeSelf);
		Tap(germs[10].position);
		Assert.Equal(11, StaticVariables.germsNumber);
		Host.Seconds(1.1f);
		Assert.False(c.miniGame.activeSelf);
		Assert.True(Animated(3));
	}

	[Fact]
	public void OilShowsTheStarsHidesTheListAndNextSavesLvl4()
	{
		Pass(Dirt, Washing, Germs);
		GameObject oil = Tool(3);
		Host.Seconds(2);
		// After 2 s the oil's third child is at x -17.83.
		Near(-17.83f, oil.transform.GetChild(2).position.x);
		Drag(spot, body);
		Host.Seconds(1.1f);
		Assert.True(Playing("oilp"));
		Host.Seconds(2);
		// Stars appear on the body about 3 s after the oil is applied and on the face 3 s after
		// that. The oil particles then stop, and 1.1 s later the list and its arrows hide and the
		// next button shows.
		Assert.True(c.stars.All(s => s.activeSelf));
		Assert.False(c.starsFace[0].activeSelf);
		Host.Seconds(3);
		Assert.True(c.starsFace.All(s => s.activeSelf));
		Assert.False(Playing("oilp"));
		Host.Seconds(1.1f);
		Assert.False(c.scrollObj.activeSelf || c.Upbtn.activeSelf || c.Downbtn.activeSelf);
		Assert.True(c.nextButton.activeSelf);
		NextSaves(c.nextScene, "lvl4");
	}

	[Fact]
	public void LiftingAToolOffKeepsItsProgress()
	{
		Open<cleaningController>("Cleaning");
		Tool(0);
		Host.Press(spot);
		// Releasing after 100 moves leaves the dust at alpha 0.6 to 0.8. That value holds for 30
		// frames, so a later rub continues from it rather than starting over.
		for (int i = 0; i < 100; i++) Host.Move(body);
		Assert.True(Playing("DustStorm") && Sound(2));
		Host.Release();
		Host.Frames(1);
		float dust = Alpha(c.dust[0]);
		Assert.InRange(dust, 0.6f, 0.8f);
		Assert.False(Playing("DustStorm") || Sound(2));
		Near(spot.x, At("brush").x);
		Host.Frames(30);
		Assert.Equal(dust, Alpha(c.dust[0]));
		Rub(body, c.dust, 0, body, null, 0);
		Assert.True(Animated(2));
	}
}
