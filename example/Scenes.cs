// The host's part that Unity's scene files would play: each method builds the objects of one scene
// (names, tags, places, colliders, the scripts' fields) and adds the game's scripts to them. No
// art: sprites are plain SpriteRenderers.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every builder calls Common first, so each scene has one Main Camera, the 24 sounds, Hit, Arrow
/// and a menu script. The builders only add to that.
/// </summary>
public static class Scenes
{
	/// <summary>The build order; a level button passes its scene's index here.</summary>
	public static readonly string[] build = { "MainMenu", "Selection", "Farming", "Transport", "Cleaning", "Feeding", "Decoration", "Milking", "Delivery" };

	/// <summary>Builds the scene that Application.loadedLevelName names.</summary>
	public static MonoBehaviour Load()
	{
		switch (Application.loadedLevelName)
		{
			case "MainMenu": return MainMenu();
			case "Selection": return Selection();
			case "Farming": return Farming();
			case "Transport": return Transport();
			case "Cleaning": return Cleaning();
			case "Feeding": return Feeding();
			case "Decoration": return Decoration();
			case "Milking": return Milking();
			case "Delivery": return Delivery();
		}
		// A name outside the switch builds nothing and gives null.
		return null;
	}

	public static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null, bool active = true)
	{
		GameObject g = new GameObject(name);
		// The parent is set before the position, so x and y are world coordinates, not offsets
		// from the parent.
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.position = new Vector3(x, y, 0);
		// Deactivating comes last, after the object has its parent and place.
		g.SetActive(active);
		return g;
	}

	/// <summary>A sprite of the given alpha, with a w by h box collider unless w is 0.</summary>
	static GameObject Sprite(string name, float x, float y, float alpha = 1, float w = 0, float h = 0, GameObject parent = null, bool boxOn = true)
	{
		GameObject g = Obj(name, x, y, parent);
		g.AddComponent<SpriteRenderer>().color = new Color(1, 1, 1, alpha);
		// A w of 0 means no collider at all. boxOn false keeps the collider on the object but
		// disabled, so it can still be found and switched on later.
		if (w > 0)
		{
			BoxCollider2D box = g.AddComponent<BoxCollider2D>();
			box.size = new Vector2(w, h);
			box.enabled = boxOn;
		}
		return g;
	}

	static T Add<T>(GameObject g, bool enabled = true) where T : Behaviour, new()
	{
		T c = g.AddComponent<T>();
		// A false leaves the component on the object but off. The tests read such flags, such as a
		// scroll button's Animator.enabled.
		c.enabled = enabled;
		return c;
	}

	static ParticleSystem Particles(string name, GameObject parent = null) => Obj(name, 0, 0, parent).AddComponent<ParticleSystem>();

	/// <summary>
	/// make gets 0 to count - 1 in order, so element i is the one built from i.
	/// </summary>
	static GameObject[] Many(int count, System.Func<int, GameObject> make) => Enumerable.Range(0, count).Select(make).ToArray();

	/// <summary>What every scene holds: the camera, the sounds, the Hit particles, the hint arrow and the menu script.</summary>
	static finalControoler Common()
	{
		GameObject cam = Obj("Main Camera");
		cam.tag = "MainCamera";
		// A z of -10 puts the camera in front of the sprites, which sit at z 0.
		cam.transform.position = new Vector3(0, 0, -10);
		cam.AddComponent<Camera>();
		GameObject audio = Obj("Audio");
		// AudioScript gets the 24 sources in index order, from sound 0 to sound 23.
		AudioSource[] sounds = Many(24, i => Obj("sound " + i, 0, 0, audio)).Select(g => g.AddComponent<AudioSource>()).ToArray();
		audio.AddComponent<AudioScript>().sounds = sounds;
		// Hit and Arrow are kept in no field, so they can only be reached by name.
		Particles("Hit");
		Sprite("Arrow", 0, 0);
		return Obj("menu").AddComponent<finalControoler>();
	}

	public static finalControoler MainMenu()
	{
		finalControoler menu = Common();
		menu.exitDialogPanel = Obj("exitDialogPanel");
		return menu;
	}

	public static selectionController Selection()
	{
		Common();
		selectionController s = Obj("selection").AddComponent<selectionController>();
		// The loading screen is made inactive, and its slider is created under it, so the slider
		// is hidden too.
		s.loadingScreen = Obj("loadingScreen", active: false);
		s.loadingSilder = Obj("loadingBar", 0, 0, s.loadingScreen).AddComponent<Slider>();
		s.loadingSilder.maxValue = 10;
		// There are seven buttons, one per level scene after MainMenu and Selection in build
		// (indexes 2 to 8). All of them start locked.
		s.playButtons = Many(7, i => Obj("level " + (i + 1)));
		foreach (GameObject b in s.playButtons) b.AddComponent<Button>().interactable = false;
		return s;
	}

	public static milkingController Milking()
	{
		Common();
		GameObject milk = Obj("milk", 1, -2);
		// A y scale of 0 makes the milk start empty.
		milk.transform.localScale = new Vector3(1, 0, 1);
		Add<nipleTap>(Sprite("nipple", 1, -1, 1, 0.6f, 0.6f)).milk = milk;
		milkingController c = Obj("milking").AddComponent<milkingController>();
		c.milkSlider = Obj("milkSlider").AddComponent<Slider>();
		c.nextButton = Obj("nextButton", active: false);
		return c;
	}

	public static decorationController Decoration()
	{
		Common();
		decorationController c = Obj("decoration").AddComponent<decorationController>();
		// The three decorations sit at x -2, 0 and 2 and start hidden. info holds one false per
		// decoration.
		c.DecorationObjects = Many(3, i => Sprite("decoration " + i, i * 2 - 2, 1)).Select(g => { g.SetActive(false); return g; }).ToArray();
		c.info = new bool[3];
		c.nextbutton = Obj("nextButton", active: false);
		return c;
	}

	public static transportController Transport()
	{
		Common();
		GameObject truck = Sprite("truck", 5, -1.747486f, 1, 4, 2);
		// The tyres' Animators start disabled.
		foreach (string tyre in new[] { "tyre", "tyre1", "tyre2" }) Add<Animator>(Obj(tyre, 5, -2.5f, truck), false);
		foreach (var (name, x) in new[] { ("cow", -5f), ("cow2", -2f) })
		{
			GameObject cow = Sprite(name, x, -1.5f, 1, 1.5f, 1);
			// The head sits 0.5 left of and 0.5 above its cow: the cow is at (x, -1.5) and the
			// head at (x - 0.5, -1).
			Obj("head", x - 0.5f, -1, cow);
			cow.AddComponent<cowDrag>();
			cow.AddComponent<transportCollision>();
		}
		transportController c = Obj("transport").AddComponent<transportController>();
		c.nextButton = Obj("nextButton", active: false);
		return c;
	}

	public static feedingController Feeding()
	{
		Common();
		Sprite("cow", 2, 0);
		Add<Animator>(Sprite("cowMouth", 3, 1, 1, 1, 1), false);
		Obj("dummy", 3, 1);
		feedingController c = Obj("feeding").AddComponent<feedingController>();
		// The foods sit at x -6, -4, -2 and 0. Each gets a "top" child 0.5 above it and a disabled
		// ScaleBtnEffect.
		c.eatables = Many(4, i => Sprite("food " + i, -6 + 2 * i, -3, 1, 1, 1));
		foreach (GameObject food in c.eatables)
		{
			Obj("top", food.transform.position.x, -2.5f, food);
			food.AddComponent<feedingCollision>();
			Add<ScaleBtnEffect>(food, false);
		}
		c.feedingOption = Many(4, i => Obj("option " + i, active: false));
		c.RoadPoints = new int[4];
		c.nexButton = Obj("nextButton", active: false);
		return c;
	}

	public static cleaningController Cleaning()
	{
		Common();
		// The tests find these four particle systems by name.
		foreach (string p in new[] { "DustStorm", "waterp", "shampoop", "oilp" }) Particles(p);
		Sprite("bodyCollider", 0.8f, -1, 1, 3, 2);
		Sprite("faceCollider", -1.5f, 1.5f, 1, 1.5f, 1.5f);
		cleaningController c = Obj("cleaning").AddComponent<cleaningController>();
		// Each set has two sprites, the second 0.5 to the right of the first.
		GameObject[] Sprites(string name, float x, float y, float alpha) => Many(2, i => Sprite(name + " " + i, x + i * 0.5f, y, alpha));
		c.dust = Sprites("dust", 0.5f, -1, 1);
		c.mud = Sprites("mud", -1.7f, 1.5f, 1);
		c.mudBody = Sprites("mudBody", 0.5f, -0.8f, 1);
		// Drops and bubbles start at alpha 0, while dust and mud start at 1. The tests rub each
		// set until its alpha reaches 0 or 1.
		c.drop = Sprites("drop", 0.5f, -1.2f, 0);
		c.dropFace = Sprites("dropFace", -1.7f, 1.3f, 0);
		c.bubbles = Sprites("bubble", 0.5f, -1.1f, 0);
		c.faceBubbles = Sprites("faceBubble", -1.7f, 1.4f, 0);
		c.stars = Sprites("star", 0.5f, -0.5f, 1).Select(g => { g.SetActive(false); return g; }).ToArray();
		c.starsFace = Sprites("faceStar", -1.7f, 2, 1).Select(g => { g.SetActive(false); return g; }).ToArray();
		c.scrollObj = Obj("Scroll View", -8, 0);
		c.scrollObj.AddComponent<ScrollRect>();
		// Button i sits at y 3 - 1.2i, from 3 down to -3, level with tool i.
		c.ScrollButtons = Many(6, i => Obj("ScrollButton " + i, -8, 3 - i * 1.2f, c.scrollObj));
		foreach (GameObject b in c.ScrollButtons)
		{
			Add<Animator>(b, false);
			b.AddComponent<Outline>().effectDistance = new Vector2(2, 2);
		}
		// The order of the tools gives each its button index: brush 0, shampo 1, shower 2, oil 3,
		// mirror 4, spong 5.
		c.taskObject = new[] { "brush", "shampo", "shower", "oil", "mirror", "spong" }.Select((name, i) =>
		{
			GameObject tool = Sprite(name, -8, 3 - i * 1.2f, 1, 1, 1);
			// Oil gets three parts and every other tool one, each 0.3 above its tool.
			for (int k = 0; k < (name == "oil" ? 3 : 1); k++) Obj("part " + k, -8, 3.3f - i * 1.2f, tool);
			tool.AddComponent<cleaningCollision>();
			return tool;
		}).ToArray();
		c.miniGame = Obj("mini", active: false);
		// There are eleven germs at x -5 to 5, with y alternating between 2 and 0, all under the
		// inactive mini game.
		for (int i = 0; i < 11; i++)
		{
			GameObject germ = Sprite("germ " + i, -5 + i, 2 - (i % 2) * 2, 1, 0.8f, 0.8f, c.miniGame);
			// z is moved to -1 after Sprite has set it to 0, which puts the germs nearer the
			// camera than the other sprites.
			germ.transform.position = new Vector3(-5 + i, 2 - (i % 2) * 2, -1);
			Particles("burst", germ);
			germ.AddComponent<killingGerms>();
		}
		c.Upbtn = Obj("Upbtn");
		c.Downbtn = Obj("Downbtn");
		c.nextButton = Obj("nextButton", active: false);
		return c;
	}

	public static farmingController Farming()
	{
		Common();
		Particles("DustStormMobile");
		Particles("waterp");
		Particles("SackP");
		farmingController c = Obj("farming").AddComponent<farmingController>();
		c.tractor = Sprite("tractor", -8.26f, -1.85f);
		foreach (string tyre in new[] { "front tyre", "back tyre" }) Add<Animator>(Obj(tyre, -8, -2.3f, c.tractor), false);
		c.buttonGrid = Obj("taskGrid");
		c.gridButtons = Many(4, i => Obj("task " + i, 0, 0, c.buttonGrid)).Select(g => g.AddComponent<Button>()).ToArray();
		// Only the first task button starts usable.
		for (int i = 1; i < 4; i++) c.gridButtons[i].interactable = false;
		c.raceButton = Obj("raceButton", active: false);
		// The rows sit at y -1.85 + 1.08i, from -1.85 to 2.47, and all start unfilled.
		c.ploughningField = Many(5, i => Obj("plough row " + i, 1, -1.85f + 1.08f * i)).Select(g => g.AddComponent<Image>()).ToArray();
		foreach (Image row in c.ploughningField) row.fillAmount = 0;
		// Rods come in to local x 11.15 (world 6.15); each one's box sits 5.83 to its left, and is
		// dragged onto its slot at x -5.81, where the rod snaps to x 0.02.
		GameObject rods = Obj("sprayRods", -5, 0);
		GameObject slots = Obj("collidersForRods");
		c.livers = new GameObject[4];
		for (int k = 0; k < 4; k++)
		{
			// The rods sit at y -2.19, -0.79, 0.61 and 2.01, each with its lever 3 to the right.
			float y = -2.19f + 1.4f * k;
			GameObject rod = Sprite("spray-rod-" + (k + 1), 15, y, 1, 1, 1, rods);
			rod.tag = "sprayRods";
			rod.GetComponent<BoxCollider2D>().offset = new Vector2(-5.83f, 0);
			rod.AddComponent<farmingCollision>();
			Obj("white", 15, y + 0.5f, rod).AddComponent<ParticleSystem>();
			c.livers[k] = Sprite("lever", 18, y, 1, 0.6f, 0.6f, rod);
			// Only slot 0's collider starts enabled.
			Sprite("slot " + k, -5.81f, y, 1, 1, 1, slots, k == 0).tag = "rodCollider";
		}
		c.insects = Many(3, i => Sprite(i == 0 ? "verm" : "insect " + i, -2 + 2 * i, 0.5f));
		// The pipe comes in to local x 9.98 as the rods do; under a parent at x -5 it lands at world
		// x 4.98, inside the view (which ends at x 8.85), and leaves to local x 14.98, off screen.
		GameObject pipe = Sprite("waterpipe", 16, 0.8f, 1, 1, 1, Obj("waterpipeHolder", -5, 0), false);
		Obj("nozzle", 16, 1.3f, pipe);
		pipe.AddComponent<farmingCollision>();
		Sprite("water", 2, -1, 0, 4, 3, null, false);
		// At y 7 the sack is above the view (the camera is at 0 with a half-height of 5), and its
		// collider stays off.
		GameObject sack = Sprite("sack", -6.19f, 7, 1, 1, 1, null, false);
		Obj("mouth", -6.19f, 7.3f, sack);
		Add<Drag>(sack, false);
		sack.AddComponent<farmingCollision>();
		Add<sackMovement>(sack, false);
		Sprite("sackCollider", -6.19f, 1.3f, 1, 1, 1);
		// The seeds sit at y 2.02, 0 and -2.02 and start invisible.
		c.seeds = Many(3, i => Sprite(i == 0 ? "seed" : "seed " + i, 0, 2.02f - 2.02f * i, 0));
		c.greenWheet = Many(3, i => Sprite("green wheat " + i, -3 + 3 * i, -1));
		// Green wheat starts with a y scale of 0.
		foreach (GameObject g in c.greenWheet) g.transform.localScale = new Vector3(1, 0, 1);
		// Ten yellow wheat sit at x -4 to 5. They start invisible with their colliders off and are
		// kept as a List.
		c.yellowWheet = Many(10, i => Sprite("yellow wheat " + i, -4 + i, -1, 0, 0.5f, 1, null, false)).ToList();
		foreach (GameObject g in c.yellowWheet) g.tag = "wheet";
		// The bundles sit at x -3 and 2 and start inactive.
		c.wheetCollection = Many(2, i => Obj("bundle " + i, -3 + 5 * i, -3, null, false));
		c.Sun = Sprite("Sun", -7.67f, 3.21f);
		c.Moon = Sprite("Moon", 6, 3.21f, 0);
		c.nightSky = Sprite("night sky", 0, 0, 0);
		// At x 12 the cutter is right of the view's edge.
		GameObject cutter = Sprite("cutter", 12, -2.49f, 1, 1, 1, null, false);
		Obj("blade", 12, -2, cutter);
		Add<Drag>(cutter, false);
		cutter.AddComponent<farmingCollision>();
		c.nextButton = Obj("nextButton", active: false);
		return c;
	}

	public static carMovement Delivery()
	{
		Common();
		// This is the camera Common has just made; the Destroyer below is hung on it.
		GameObject cam = GameObject.Find("Main Camera");
		// The lanes are 1.5 apart, from x -3.75 to 3.75. The car starts in lane 2, at x -0.75.
		Transform[] lanes = Many(6, i => Obj("lane " + i, -3.75f + 1.5f * i, 0)).Select(g => g.transform).ToArray();
		GameObject car = Sprite("car", lanes[2].position.x, 0, 1, 0.8f, 1.6f);
		// This second collider sits 1.3 below the car's centre.
		Sprite("carBackCollider", lanes[2].position.x, -1.3f, 1, 0.8f, 0.6f, car).tag = "carBackCollider";
		carMovement m = car.AddComponent<carMovement>();
		car.AddComponent<colliderDetector>();
		m.arrayOfPoints = lanes;
		// The boys stand 1.2 outside the outer lanes, at y 12 and 40, level with the two parking
		// sprites.
		m.boy1 = Obj("boy1", lanes[0].position.x - 1.2f, 12, null, false);
		m.boy2 = Obj("boy2", lanes[5].position.x + 1.2f, 40, null, false);
		m.boy1.AddComponent<Animator>().length = 5;
		m.boy2.AddComponent<Animator>().length = 5;
		m.milkSlider = Obj("deliverySlider").AddComponent<Slider>();
		m.CanvasButton = Obj("CanvasButton", active: false);
		Sprite("parkingLeft", lanes[0].position.x, 12, 1, 1, 1);
		Sprite("parkingRight", lanes[5].position.x, 40, 1, 1, 1);
		GameObject trafic = Host.Prefab("trafic car");
		trafic.tag = "trafic";
		trafic.AddComponent<SpriteRenderer>();
		trafic.AddComponent<BoxCollider2D>().size = new Vector2(0.8f, 1.6f);
		trafic.AddComponent<traficAI>();
		carGeneration gen = Obj("traffic").AddComponent<carGeneration>();
		gen.arrayOfPoints = lanes;
		gen.trafic = new[] { trafic };
		bgChanger bg = Obj("backgrounds").AddComponent<bgChanger>();
		bg.bgs = Many(4, i =>
		{
			GameObject b = Host.Prefab("background " + i);
			// Setting the parent after placing the edge keeps its world place at y 3.2, whatever
			// the prefab's position.
			GameObject edge = Obj("bgChanger", 0, 3.2f);
			edge.transform.parent = b.transform;
			edge.AddComponent<BoxCollider2D>().size = new Vector2(10, 0.2f);
			return b;
		});
		// The Destroyer is 20 wide and sits at y -7, 2 below the view's bottom edge. As a child of
		// the camera, it follows the camera.
		GameObject destroyer = Obj("Destroyer", 0, -7, cam);
		destroyer.AddComponent<BoxCollider2D>().size = new Vector2(20, 0.5f);
		destroyer.AddComponent<Destroyer>();
		return m;
	}
}
