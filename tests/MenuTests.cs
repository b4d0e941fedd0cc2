/*
 * Checks menu flows: the main menu's exit dialog, rate, play and delayed play; the menu and
 * restart buttons inside levels; the selection loading bar and unlock rules; the sound on/off
 * convention; and the hint arrow and effect components. Each scene load is checked only after
 * advancing at least one frame. Scene names are read from Application.loadedLevelName.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void MainMenuExitBoxRatePlayAndTheLevelMenuButtons()
	{
		finalControoler menu = Open<finalControoler>("MainMenu");
		Assert.False(menu.exitDialogPanel.activeSelf);
		// Escape opens the exit panel and plays sound 0. NoQuit hides the panel again, and YesQuit
		// sets Host.quit.
		Host.Key(KeyCode.Escape);
		Assert.True(menu.exitDialogPanel.activeSelf);
		Assert.True(Sound(0));
		menu.NoQuit();
		Assert.False(menu.exitDialogPanel.activeSelf);
		menu.ShowExitBox();
		menu.YesQuit();
		Assert.True(Host.quit);
		menu.Rate();
		Assert.True(Logged("rate page"));
		// Play goes to Selection and logs an interstitial. playAfterLoading goes straight to
		// Disassembling instead.
		menu.Play();
		Host.Frames(1);
		Assert.Equal("Selection", Application.loadedLevelName);
		Assert.True(Logged("interstitial"));

		menu = Open<finalControoler>("MainMenu");
		menu.playAfterLoading();
		Host.Frames(1);
		Assert.Equal("Disassembling", Application.loadedLevelName);

		// Each case gives a level scene, a press on the "menu" object's finalControoler, and the
		// scene it should lead to. The flags are set just before the press, so checking them
		// afterwards shows that both mainMenu and Restart clear milking and taskNumber. A missing
		// "nipple" shows the level itself was unloaded.
		foreach (var (scene, press, target) in new (string, System.Action<finalControoler>, string)[] {
			("Milking", m => m.mainMenu(), "MainMenu"), ("Decoration", m => m.Restart(), "Selection") })
		{
			Open<MonoBehaviour>(scene);
			StaticVariables.milking = true;
			StaticVariables.taskNumber = 3;
			press(GameObject.Find("menu").GetComponent<finalControoler>());
			Host.Frames(1);
			Assert.Equal(target, Application.loadedLevelName);
			Assert.False(StaticVariables.milking);
			Assert.Equal(0, StaticVariables.taskNumber);
			Assert.Null(GameObject.Find("nipple"));
		}
	}

	[Fact]
	public void OffTheMainMenuStartLeavesThePanelAndEscapeDoesNothing()
	{
		Open<milkingController>("Milking");
		finalControoler menu = GameObject.Find("menu").GetComponent<finalControoler>();
		// The exit panel is replaced with a new object. After a frame it is still active and
		// Escape changes nothing, so off the main menu the controller leaves the panel alone and
		// stays in Milking.
		menu.exitDialogPanel = Scenes.Obj("panel");
		Host.Frames(1);
		Host.Key(KeyCode.Escape);
		Assert.True(menu.exitDialogPanel.activeSelf);
		menu.exitDialogPanel.SetActive(false);
		Host.Key(KeyCode.Escape);
		Assert.False(menu.exitDialogPanel.activeSelf);
		Assert.Equal("Milking", Application.loadedLevelName);
	}

	[Fact]
	public void SelectionLoadsTheChosenLevelWhenTheBarIsFull()
	{
		selectionController s = Open<selectionController>("Selection");
		// taskNumber is set here to show that the load clears it. While loading, Escape is
		// ignored. After 150 frames the bar reads 7.5–9.9 and the scene is still Selection; 60
		// more frames bring up build index 3, Transport.
		StaticVariables.taskNumber = 2;
		s.Play(3);
		Assert.True(s.loadingScreen.activeSelf);
		Assert.True(Sound(0));
		Host.Key(KeyCode.Escape);
		Assert.Equal("Selection", Application.loadedLevelName);
		Host.Frames(150);
		Assert.Equal("Selection", Application.loadedLevelName);
		Assert.InRange(s.loadingSilder.value, 7.5f, 9.9f);
		Host.Frames(60);
		Assert.Equal("Transport", Application.loadedLevelName);
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal(0, StaticVariables.taskNumber);
		Assert.True(Logged("AdMob interstitial"));

		Open<selectionController>("Selection");
		// On an idle Selection screen, Escape returns to MainMenu.
		Host.Key(KeyCode.Escape);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void SelectionOpensButtonsFromSavedProgress()
	{
		// Resets to Selection, writes the given prefs, loads the screen, and returns whether each
		// of the seven play buttons is clickable.
		bool[] Open(params (string key, object value)[] saved)
		{
			Host.Reset("Selection");
			foreach (var (key, value) in saved)
				if (value is int i) PlayerPrefs.SetInt(key, i); else PlayerPrefs.SetString(key, (string)value);
			selectionController s = Scenes.Selection();
			Host.Frames(1);
			return s.playButtons.Select(b => b.GetComponent<Button>().interactable).ToArray();
		}
		// With nothing saved, only the first button opens. A string "true" opens its level's
		// button (lvl3 opens index 2, lvl7 opens index 6), while "false" does not. An int "unlock"
		// of 3 opens the first four.
		Assert.Equal(new[] { true, false, false, false, false, false, false }, Open());
		Assert.Equal(new[] { true, false, true, false, false, false, true }, Open(("lvl3", "true"), ("lvl7", "true"), ("lvl4", "false")));
		Assert.Equal(new[] { true, true, true, true, false, false, false }, Open(("unlock", 3)));
	}

	[Fact]
	public void SoundStartsAndANegativeNumberStopsIt()
	{
		Open<finalControoler>("MainMenu");
		// A positive number plays that sound and its negative stops it. Other sounds are left
		// untouched.
		AudioScript.instance.playMusic(14);
		Assert.True(Sound(14));
		AudioScript.instance.playMusic(-14);
		Assert.False(Sound(14));
		Assert.False(Sound(13));
	}

	[Fact]
	public void HintArrowMovesAndBobsWithOneEffect()
	{
		transportController c = Open<transportController>("Transport");
		GameObject arrow = GameObject.Find("Arrow");
		// downArrow removes an existing LeftArrowEffect and sets the alpha to 1. After one frame
		// there is exactly one DownArrowEffect and one iTween.
		arrow.AddComponent<LeftArrowEffect>();
		c.downArrow(1, 2);
		Assert.Null(arrow.GetComponent<LeftArrowEffect>());
		Assert.Equal(1, arrow.GetComponent<SpriteRenderer>().color.a);
		Host.Frames(1);
		Assert.Equal(1, Count<DownArrowEffect>(arrow));
		Assert.Equal(1, Count<iTween>(arrow));
		float low = 2;
		// Tracks the lowest y over 30 frames. From 2 the arrow bobs down to 1.65–1.9 while staying
		// at x 1.
		for (int i = 0; i < 30; i++, Host.Frames(1)) low = System.Math.Min(low, arrow.transform.position.y);
		Assert.InRange(low, 1.65f, 1.9f);
		Near(1, arrow.transform.position.x);
		// Moving the arrow to (-3, 0) still leaves a single iTween, so tweens do not stack.
		c.downArrow(-3, 0);
		Host.Frames(40);
		Assert.Equal(1, Count<iTween>(arrow));
		Assert.InRange(arrow.transform.position.y, -0.31f, 0);
		Near(-3, arrow.transform.position.x);
	}

	[Fact]
	public void EffectsAnimateWhatTheySitOn()
	{
		Open<transportController>("Transport");
		GameObject g = Scenes.Obj("effects");
		SpriteRenderer sprite = g.AddComponent<SpriteRenderer>();
		g.AddComponent<ArrowEffect>();
		g.AddComponent<BlinkEffect>();
		g.AddComponent<ButtonEffect>();
		GameObject scale = Scenes.Obj("scale");
		scale.AddComponent<ScaleBtnEffect>();
		GameObject money = Scenes.Obj("money");
		money.AddComponent<moneyFly>();
		// Each starting value lies past its expected extreme, so the frames replace it. minAngle
		// starts at 9 and maxAngle at -9.
		float minWidth = 1, minAngle = 9, maxAngle = -9, maxScale = 0;
		bool hidden = false, shown = false;
		for (int i = 0; i < 300; i++)
		{
			Host.Frames(1);
			minWidth = System.Math.Min(minWidth, g.transform.localScale.x);
			minAngle = System.Math.Min(minAngle, g.transform.rotation.eulerAngles.z);
			maxAngle = System.Math.Max(maxAngle, g.transform.rotation.eulerAngles.z);
			maxScale = System.Math.Max(maxScale, scale.transform.localScale.y);
			hidden |= sprite.color.a == 0;
			// shown turns true only once the sprite is fully opaque again after having been fully
			// transparent.
			shown |= hidden && sprite.color.a == 1;
			Vector3 p = money.transform.position;
			Assert.InRange(p.x, -3.35f, 3.82f);
			Assert.InRange(p.y, -3.92f, 3.46f);
		}
		// Over the frames, width dips to 0.97–0.99 with height left at 1, and rotation swings from
		// -5 to 5. The other object's scale peaks at 1.05–1.1, and the money stays inside its
		// bounds but moves off the origin.
		Assert.InRange(minWidth, 0.97f, 0.99f);
		Assert.Equal(1, g.transform.localScale.y);
		Near(-5, minAngle, 0.5f);
		Near(5, maxAngle, 0.01f);
		Assert.InRange(maxScale, 1.05f, 1.1f);
		Assert.True(hidden && shown);
		Assert.NotEqual(new Vector3(0, 0, 0), money.transform.position);
	}
}
