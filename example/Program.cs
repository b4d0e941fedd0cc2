// The start: plays Unity's part for one path through the game. With progress saved up to the
// milking level, it opens the main menu, presses Play, opens the milking level from the selection
// screen, milks until the slider is full, presses Next and shows the selection screen again.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	static void Main()
	{
		Host.scenes = Scenes.build;
		Host.Reset("MainMenu");
		StaticVariables.ResetAll();
		for (int i = 2; i <= 6; i++) PlayerPrefs.SetString("lvl" + i, "true");
		Console.WriteLine("saved progress: lvl2 .. lvl6");

		finalControoler menu = (finalControoler)Load();
		Host.Frames(10);
		Console.WriteLine("exit panel shown: " + menu.exitDialogPanel.activeSelf);
		Console.WriteLine("press Play");
		menu.Play();
		Host.Frames(1);

		selectionController selection = (selectionController)Load();
		Host.Frames(1);
		Buttons(selection);
		int milking = Array.IndexOf(Scenes.build, "Milking");
		Console.WriteLine("press the milking level's button (build index " + milking + ")");
		selection.Play(milking);
		while (Application.loadedLevelName == "Selection")
		{
			Host.Frames(50);
			Console.WriteLine("loading bar: " + selection.loadingSilder.value.ToString("0.0") + " of " + selection.loadingSilder.maxValue);
		}

		milkingController level = (milkingController)Load();
		Host.Frames(1);
		Vector2 nipple = GameObject.Find("nipple").transform.position;
		for (int tap = 1; !level.nextButton.activeSelf; tap++)
		{
			Host.Press(nipple);
			Host.Release();
			Host.Frames(24);
			Console.WriteLine("tap " + tap + ": milk slider " + level.milkSlider.value.ToString("0.00") + Sounds());
		}
		Console.WriteLine("next button shown; press Next");
		level.nextScene();
		Host.Frames(1);
		Console.WriteLine("lvl7 saved: " + PlayerPrefs.GetString("lvl7"));

		selection = (selectionController)Load();
		Host.Frames(1);
		Buttons(selection);
		Console.WriteLine("milk delivery button open: " + selection.playButtons[6].GetComponent<Button>().interactable);
	}

	static MonoBehaviour Load()
	{
		Console.WriteLine("scene loaded: " + Application.loadedLevelName);
		return Scenes.Load();
	}

	static void Buttons(selectionController s) =>
		Console.WriteLine("level buttons open: " + string.Join(", ", s.playButtons.Where(b => b.GetComponent<Button>().interactable).Select(b => b.name)));

	static string Sounds()
	{
		var playing = AudioScript.instance.sounds.Where(a => a.isPlaying).Select(a => a.name).ToArray();
		return playing.Length == 0 ? "" : "; sounds playing: " + string.Join(", ", playing);
	}
}
