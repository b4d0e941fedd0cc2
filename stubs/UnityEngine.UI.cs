// Stand-in for Unity's UI components (not Unity's code): the values the game reads and sets.
using System;

namespace UnityEngine.UI
{
	/// <summary>Its value stays between minValue and maxValue, as in Unity.</summary>
	public class Slider : Behaviour
	{
		float current;
		public float minValue = 0, maxValue = 1;
		public float value { get => current; set => current = Math.Clamp(value, minValue, maxValue); }
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}

	public class Image : Behaviour
	{
		float fill = 1;
		public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0f, 1f); }
	}

	/// <summary>The list stays within its ends: the position is kept between 0 and 1.</summary>
	public class ScrollRect : Behaviour
	{
		float position;
		public float verticalNormalizedPosition { get => position; set => position = Math.Clamp(value, 0f, 1f); }
	}

	public class Outline : Behaviour
	{
		public Vector2 effectDistance;
	}
}
