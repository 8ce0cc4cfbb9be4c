// Stand-in for Unity's engine (not Unity itself): the scene, its objects and components, and the
// frame loop. Engine is the host's side: it runs frames, clicks the screen and reads what was drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();

		private static readonly List<Tuple<double, MonoBehaviour, string>> invokes = new List<Tuple<double, MonoBehaviour, string>>();

		// What the last frame's OnGUI pass drew: a style's or texture's name, then any text.
		public static readonly List<string> drawn = new List<string>();

		internal static double time;

		internal static float clickX;

		internal static float clickY;

		internal static bool clicked;

		public static void RunFrame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Engine.time += deltaTime;
			MonoBehaviour[] behaviours = Engine.objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
			foreach (MonoBehaviour b in behaviours.Where(b => !b.started && Engine.IsLive(b)))
			{
				b.started = true;
				Engine.Call(b, "Start");
			}
			foreach (MonoBehaviour b in behaviours)
			{
				if (b.started && Engine.IsLive(b))
				{
					Engine.Call(b, "Update");
				}
			}
			Tuple<double, MonoBehaviour, string> due;
			while ((due = Engine.invokes.Where(i => i.Item1 <= Engine.time).OrderBy(i => i.Item1).FirstOrDefault()) != null)
			{
				Engine.invokes.Remove(due);
				if (!due.Item2.gameObject.removed)
				{
					Engine.Call(due.Item2, due.Item3);
				}
			}
			Engine.drawn.Clear();
			foreach (MonoBehaviour b in behaviours)
			{
				if (b.started && Engine.IsLive(b))
				{
					Engine.Call(b, "OnGUI");
				}
			}
			Engine.clicked = false;
		}

		// A click at a screen point, origin top left; the next OnGUI pass hands it to a button.
		public static void Click(float x, float y)
		{
			Engine.clickX = x;
			Engine.clickY = y;
			Engine.clicked = true;
		}

		// Empties the scene, the clock, the saved prefs and what the platform kept, for a clean start.
		public static void Reset()
		{
			Engine.Unload();
			Engine.invokes.Clear();
			Engine.drawn.Clear();
			Engine.time = 0.0;
			Engine.clicked = false;
			SceneManagement.SceneManager.Reset();
			PlayerPrefs.DeleteAll();
			Handheld.vibrations = 0;
			Application.quitRequested = false;
			Application.openedURL = null;
		}

		internal static void Unload()
		{
			foreach (GameObject o in Engine.objects)
			{
				o.removed = true;
			}
			Engine.objects.Clear();
		}

		internal static void Queue(MonoBehaviour target, string methodName, float delay)
		{
			Engine.invokes.Add(Tuple.Create(Engine.time + delay, target, methodName));
		}

		internal static void Call(Component target, string methodName, params object[] args)
		{
			MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
		}

		private static bool IsLive(MonoBehaviour b)
		{
			return b.enabled && b.gameObject.activeSelf && !b.gameObject.removed;
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public class Object
	{
		public string name;

		public static T FindObjectOfType<T>() where T : Object
		{
			return Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";

		public int layer;

		public Transform transform;

		internal readonly List<Component> components = new List<Component>();

		internal bool removed;

		public GameObject(string name)
		{
			this.name = name;
			this.transform = this.AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get; private set; } = true;

		public void SetActive(bool value)
		{
			this.activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			component.name = this.name;
			this.components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			return this.components.OfType<T>().FirstOrDefault();
		}

		// Calls the method on each behaviour of this object, as the physics would for a collision.
		public void SendMessage(string methodName, object value)
		{
			foreach (MonoBehaviour b in this.components.OfType<MonoBehaviour>().ToArray())
			{
				Engine.Call(b, methodName, value);
			}
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
		}

		public static GameObject FindWithTag(string tag)
		{
			return Engine.objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return this.gameObject.transform; }
		}

		public T GetComponent<T>()
		{
			return this.gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			Engine.Queue(this, methodName, time);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;

		// Degrees about the vertical axis; the stand-in turns objects about that axis alone.
		public float yaw;

		// Moves along the object's own axes, as Unity's Translate does by default.
		public void Translate(Vector3 translation)
		{
			double angle = this.yaw * Math.PI / 180.0;
			float cos = (float)Math.Cos(angle);
			float sin = (float)Math.Sin(angle);
			this.position = new Vector3(this.position.x + translation.x * cos + translation.z * sin, this.position.y + translation.y, this.position.z - translation.x * sin + translation.z * cos);
		}
	}

	public struct Vector3
	{
		public float x;

		public float y;

		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward
		{
			get { return new Vector3(0f, 0f, 1f); }
		}

		public static Vector3 operator -(Vector3 a)
		{
			return new Vector3(-a.x, -a.y, -a.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
	}
}
