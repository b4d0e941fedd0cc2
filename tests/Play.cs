using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>What the tests share: open a scene afresh, drag with the pointer, look at the sounds.</summary>
public abstract class Play
{
	protected static T Open<T>(string scene) where T : MonoBehaviour
	{
		Host.scenes = Scenes.build;
		Host.Reset(scene);
		StaticVariables.ResetAll();
		T c = (T)Scenes.Load();
		Host.Frames(1);
		return c;
	}

	/// <summary>Presses at from, moves to to in steps, then holds there until done (or max frames) and releases.</summary>
	protected static void Drag(Vector2 from, Vector2 to, Func<bool> done = null, int max = 900)
	{
		Host.Press(from);
		for (int i = 1; i <= 20; i++) Host.Move(new Vector2(from.x + (to.x - from.x) * i / 20, from.y + (to.y - from.y) * i / 20));
		for (int i = 0; done != null && !done() && i < max; i++) Host.Move(to);
		Host.Release();
	}

	protected static void Tap(Vector2 at)
	{
		Host.Press(at);
		Host.Release();
	}

	protected static Vector2 At(string name) => GameObject.Find(name).transform.position;
	protected static float Alpha(GameObject g) => g.GetComponent<SpriteRenderer>().color.a;
	protected static bool Sound(int n) => AudioScript.instance.sounds[n].isPlaying;
	protected static int Count<T>(GameObject g) => g.components.OfType<T>().Count();
	protected static bool Logged(string text) => Host.log.Any(l => l.Contains(text));

	protected static void Near(float expected, float actual, float within = 0.02f) =>
		Assert.True(Math.Abs(expected - actual) <= within, $"expected {expected}, got {actual}");

	/// <summary>A level's Next button: the given level flag is saved and Selection loads.</summary>
	protected static void NextSaves(Action next, string flag)
	{
		next();
		Host.Frames(1);
		Assert.Equal("true", PlayerPrefs.GetString(flag));
		Assert.Equal("Selection", Application.loadedLevelName);
	}
}
