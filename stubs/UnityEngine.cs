// Stand-in for the Unity engine (not Unity's code): the objects, components and messages that the
// game's scripts call, written from those calls. Host.cs runs them frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		static int count;
		[NonSerialized] internal readonly int id = ++count;
		[NonSerialized] internal bool destroyed;

		public virtual string name { get; set; }

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => o != null;

		/// <summary>
		/// Takes effect at once here, whereas Unity destroys at the end of the frame. A Transform
		/// is silently skipped, where Unity refuses it with an error.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj == null) return;
			if (obj is GameObject g) Host.Remove(g);
			else if (obj is Component c && !(c is Transform))
			{
				c.gameObject.components.Remove(c);
				c.destroyed = true;
			}
		}

		/// <summary>
		/// Only a GameObject can be copied here, since any other original fails the cast; Unity
		/// also instantiates components.
		/// </summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject copy = Host.Clone((GameObject)(Object)original, position, rotation);
			return (T)(Object)copy;
		}
	}

	public sealed class GameObject : Object
	{
		string objectName;
		public override string name { get => objectName; set => objectName = value; }
		public string tag { get; set; } = "Untagged";
		public Transform transform { get; }
		public GameObject gameObject => this;
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, prefab;

		public GameObject(string name)
		{
			objectName = name;
			transform = new Transform { owner = this };
			components.Add(transform);
			Host.objects.Add(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		internal bool inScene
		{
			get
			{
				Transform t = transform;
				while (t.parent != null) t = t.parent;
				return !destroyed && !t.gameObject.prefab;
			}
		}

		/// <summary>
		/// Only sets the flag. Unlike Unity, it sends no OnEnable, OnDisable or Awake to the
		/// object's scripts.
		/// </summary>
		public void SetActive(bool value) => active = value;

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components)
				if (c is T t) return t;
			return null;
		}

		public T[] GetComponents<T>() where T : class => components.OfType<T>().ToArray();

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { owner = this };
			components.Add(c);
			if (c is MonoBehaviour mb && inScene && activeInHierarchy) Host.Send(mb, "Awake");
			return c;
		}

		public void SendMessage(string methodName)
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour mb && !mb.destroyed) Host.Send(mb, methodName);
		}

		public static GameObject Find(string name) =>
			Host.objects.Find(g => g.name == name && g.inScene && g.activeInHierarchy);
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject owner;
		public GameObject gameObject => owner;
		public Transform transform => owner.transform;
		public override string name { get => owner.name; set => owner.name = value; }
		public string tag { get => owner.tag; set => owner.tag = value; }
		public T GetComponent<T>() where T : class => owner.GetComponent<T>();
	}

	/// <summary>Position composes with the parent's position only (no parent rotation or scale).</summary>
	public class Transform : Component
	{
		internal Vector3 local;
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;

		public Vector3 localPosition { get => local; set => local = value; }
		public Vector3 position
		{
			get => parentTransform == null ? local : parentTransform.position + local;
			set => local = parentTransform == null ? value : value - parentTransform.position;
		}
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
			}
		}
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		/// <summary>
		/// Matches a direct child's name only, while Unity's Transform.Find also follows paths
		/// separated by slashes.
		/// </summary>
		public Transform Find(string n) => children.Find(c => c.name == n);
		public void Rotate(Vector3 eulers) => rotation = Quaternion.Euler(rotation.eulerAngles + eulers);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool started;

		public void StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);
		public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Host.Call(this, methodName));
		public void Invoke(string methodName, float time) => Host.invokes.Add(new Host.Invocation { target = this, method = methodName, due = Time.time + time, rate = -1 });
		public void InvokeRepeating(string methodName, float time, float repeatRate) =>
			Host.invokes.Add(new Host.Invocation { target = this, method = methodName, due = Time.time + time, rate = repeatRate });
		public static void print(object message) => Debug.Log(message);
	}

	public class SpriteRenderer : Behaviour
	{
		public Color color = new Color(1, 1, 1, 1);
		public int sortingOrder;
	}

	public class Collider2D : Behaviour { }

	/// <summary>Its box is size and offset scaled by the object's localScale, around its position.</summary>
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		public Vector2 offset;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Only sets the flag, whereas Unity's Play also starts child systems by default.
		/// </summary>
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public struct AnimatorStateInfo
	{
		public float length { get; internal set; }
	}

	public class Animator : Behaviour
	{
		/// <summary>The length of the current state's clip; the scene sets it.</summary>
		public float length = 1;
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { length = length };
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	/// <summary>Orthographic: the screen spans 2 * orthographicSize in height and aspect times that in width.</summary>
	public class Camera : Behaviour
	{
		public float aspect = 16f / 9f;
		public float orthographicSize = 5;

		public static Camera main =>
			Host.objects.Find(g => g.tag == "MainCamera" && g.inScene && g.activeInHierarchy)?.GetComponent<Camera>();

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * orthographicSize * aspect,
				c.y + (p.y / Screen.height * 2 - 1) * orthographicSize, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(((p.x - c.x) / (orthographicSize * aspect) + 1) / 2 * Screen.width,
				((p.y - c.y) / orthographicSize + 1) / 2 * Screen.height, p.z - c.z);
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }
}
