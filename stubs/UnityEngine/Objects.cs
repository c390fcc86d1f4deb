// Stand-in for Unity's engine: objects, components, the frame loop and simple 2D physics.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Only whole objects can be destroyed here, as a component fails the cast to GameObject;
		/// Unity removes just that component.
		/// </summary>
		public static void Destroy(Object obj)
		{
			Engine.destroyed.Add((GameObject)obj);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original, clone = new GameObject(source.name + "(Clone)");
			clone.tag = source.tag;
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			// Each component is a shallow copy, so fields pointing at the original's objects still
			// point there; Unity remaps such references to the clone.
			foreach (Component component in source.components)
			{
				Component copy = (Component)component.MemberwiseClone();
				copy.gameObject = clone;
				clone.components.Add(copy);
			}
			return clone;
		}
	}

	public class GameObject : Object
	{
		public string tag;
		public Transform transform = new Transform();
		internal List<Component> components = new List<Component>();

		// A prefab is made with inScene false: only its clones join the scene.
		public GameObject(string name, bool inScene = true)
		{
			this.name = name;
			if (inScene)
				Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.Find(o => o.name == name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool started;

		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
	}

	public class Transform
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public void Translate(Vector3 translation)
		{
			position += rotation * translation;
		}
	}

	public class Rigidbody2D : Component
	{
		public float gravityScale = 1;
		internal float fallSpeed;
	}

	// A box of the given size around the object's position.
	public class Collider2D : Component
	{
		public Vector2 size;
		public bool isTrigger;

		public bool Overlaps(Collider2D other)
		{
			Vector3 a = transform.position, b = other.transform.position;
			return Math.Abs(a.x - b.x) * 2 < size.x + other.size.x && Math.Abs(a.y - b.y) * 2 < size.y + other.size.y;
		}
	}

	public class Collision2D
	{
		public GameObject gameObject;
	}

	// The host's side: the scene, the level builder and the frame loop.
	public static class Engine
	{
		public const float step = 1 / 60f;
		public static List<GameObject> objects = new List<GameObject>();
		public static Action<int> buildLevel;
		internal static HashSet<GameObject> destroyed = new HashSet<GameObject>();
		internal static int? levelToLoad;
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		public static void Load(int level)
		{
			objects.Clear();
			Application.loadedLevel = level;
			buildLevel(level);
		}

		public static void Frame()
		{
			GUI.lines.Clear();
			List<Component> scripts = objects.SelectMany(o => o.components).ToList();
			foreach (Component script in scripts.Where(s => !s.started))
			{
				script.started = true;
				Send(script, "Start");
			}
			Physics(scripts);
			foreach (Component script in scripts)
				Send(script, "Update");
			foreach (Component script in scripts)
				Send(script, "OnGUI");
			objects.RemoveAll(destroyed.Contains);
			destroyed.Clear();
			Input.down.Clear();
			GUI.click = null;
			if (levelToLoad != null)
				Load(levelToLoad.Value);
			levelToLoad = null;
		}

		static void Physics(List<Component> scripts)
		{
			foreach (Rigidbody2D body in scripts.OfType<Rigidbody2D>())
			{
				body.fallSpeed += 9.81f * body.gravityScale * Time.deltaTime;
				body.transform.position.y -= body.fallSpeed * Time.deltaTime;
			}
			List<Collider2D> colliders = scripts.OfType<Collider2D>().ToList();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					// Any two overlapping colliders are reported here; Unity sends these messages
					// only when at least one of the pair has a Rigidbody2D.
					if (a.Overlaps(b) && now.Add((a, b)) && !touching.Contains((a, b)))
					{
						Touch(a, b);
						Touch(b, a);
					}
				}
			touching = now;
		}

		// Tells the scripts of a's object that it touched b.
		static void Touch(Collider2D a, Collider2D b)
		{
			bool trigger = a.isTrigger || b.isTrigger;
			foreach (Component script in a.gameObject.components)
				Send(script, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", trigger ? b : new Collision2D { gameObject = b.gameObject });
		}

		// Calls a script message, a private method found by name.
		static void Send(Component script, string message, params object[] args)
		{
			script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);
		}
	}
}
