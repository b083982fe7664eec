//... Stand-in for the game engine (UnityEngine): its objects, components and player loop, so that the
//... scripts run here as the engine runs them. Engine is the host's side: scenes, frames and contacts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static implicit operator bool(Object o)
		{
			// Only a null reference is false in this stub; in Unity a destroyed object also
			// converts to false.
			return !ReferenceEquals(o, null);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public T GetComponent<T>() where T : class
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(type.IsInstanceOfType);
		}

		public T[] GetComponents<T>() where T : class
		{
			return components.OfType<T>().ToArray();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public void SetActive(bool value)
		{
			// Only Awake runs on activation here; Unity also calls OnEnable, and OnDisable on
			// deactivation.
			activeSelf = value;
			//... Awake when first active; a deactivated object's coroutines stop
			if (value)
				Engine.Awake(this);
			else
				Engine.StopCoroutines(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : class
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localEulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		//... along the object's own axes
		public void Translate(Vector3 translation)
		{
			position = position + rotation * translation;
		}

		public void Translate(float x, float y, float z)
		{
			Translate(new Vector3(x, y, z));
		}

		//... turns forward to the target, keeping the world's up (the scripts pass Vector3.up)
		public void LookAt(Transform target, Vector3 worldUp)
		{
			// worldUp is ignored and the roll is always 0, which matches Unity only for an up of
			// Vector3.up.
			Vector3 d = target.position - position;
			double pitch = -Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)), yaw = Math.Atan2(d.x, d.z);
			rotation = Quaternion.Euler((float)(pitch * 180 / Math.PI), (float)(yaw * 180 / Math.PI), 0);
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public void SetParent(Transform parent)
		{
			// This stub only lists the child: unlike in Unity, the child's position does not
			// follow the parent, and a former parent keeps it listed.
			parent.children.Add(this);
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add((Engine.clock + time, this, methodName));
		}

		public void StartCoroutine(IEnumerator routine)
		{
			// Returns nothing here; Unity's StartCoroutine returns a Coroutine.
			Engine.Step(this, routine);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// The player loop. The host registers each scene's builder by name; a scene is the GameObjects
	/// made while it is built.
	/// </summary>
	public static class Engine
	{
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static List<GameObject> objects = new List<GameObject>();
		public static string scene;
		internal static double clock, fixedTime;
		internal static List<(double due, MonoBehaviour behaviour, string method)> invokes = new List<(double, MonoBehaviour, string)>();
		static List<(double due, MonoBehaviour behaviour, IEnumerator routine)> coroutines = new List<(double, MonoBehaviour, IEnumerator)>();
		static List<(GameObject trigger, GameObject other)> contacts = new List<(GameObject, GameObject)>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static bool building, inFrame;
		static string pending;
		const float fixedStep = 0.02f;

		//... builds the named scene in place of the current one; from inside a frame, at its end
		public static void LoadLevel(string name)
		{
			if (!scenes.ContainsKey(name))
				throw new ArgumentException("no scene named " + name);
			if (inFrame)
			{
				pending = name;
				return;
			}
			objects = new List<GameObject>();
			invokes.Clear();
			coroutines.Clear();
			contacts.Clear();
			scene = name;
			building = true;
			scenes[name]();
			building = false;
			foreach (GameObject o in objects.ToList())
				if (o.activeSelf)
					Awake(o);
		}

		//... one frame of that much time, scaled by Time.timeScale: Start for new scripts, the physics
		//... steps due (FixedUpdate, OnTriggerStay), Update, then the Invokes and coroutines due
		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			clock += Time.deltaTime;
			Time.time = (float)clock;
			inFrame = true;
			Call(null);
			while (fixedTime + fixedStep <= clock + 1e-6)
			{
				fixedTime += fixedStep;
				Call("FixedUpdate");
				foreach (var contact in contacts.ToList())
					Send(contact.trigger, "OnTriggerStay", contact.other);
			}
			Call("Update");
			for (var due = Due(invokes); due.behaviour != null; due = Due(invokes))
			{
				invokes.Remove(due);
				Run(due.behaviour, due.method);
			}
			for (var due = Due(coroutines); due.behaviour != null; due = Due(coroutines))
			{
				coroutines.Remove(due);
				Step(due.behaviour, due.routine);
			}
			inFrame = false;
			if (pending != null)
			{
				string name = pending;
				pending = null;
				LoadLevel(name);
			}
		}

		//... OTHER's collider enters or leaves TRIGGER; while they touch, each physics step is a stay
		public static void Contact(GameObject trigger, GameObject other, bool begins)
		{
			if (begins)
				contacts.Add((trigger, other));
			else
				contacts.Remove((trigger, other));
			Send(trigger, begins ? "OnTriggerEnter" : "OnTriggerExit", other);
		}

		static object Run(object target, string method, params object[] args)
		{
			if (!methods.TryGetValue((target.GetType(), method), out MethodInfo m))
				methods[(target.GetType(), method)] = m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return null;
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
				return null;
			}
		}

		internal static void Awake(GameObject o)
		{
			if (building)
				return;
			foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList())
			{
				b.awoken = true;
				Run(b, "Awake");
			}
		}

		internal static void StopCoroutines(GameObject o)
		{
			coroutines.RemoveAll(c => c.behaviour.gameObject == o);
		}

		internal static void Step(MonoBehaviour behaviour, IEnumerator routine)
		{
			try
			{
				if (!routine.MoveNext())
					return;
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				return;
			}
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			coroutines.Add((clock + (wait != null ? wait.seconds : 1e-9), behaviour, routine));
		}

		static T Due<T>(List<T> list) where T : ITuple
		{
			return list.Where(t => (double)t[0] <= clock).OrderBy(t => (double)t[0]).FirstOrDefault();
		}

		//... Start before a script's first Update, then the method, on active objects only
		static void Call(string method)
		{
			foreach (GameObject o in objects.ToList())
				foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList())
				{
					if (!o.activeSelf)
						break;
					if (!b.started)
					{
						b.started = true;
						Run(b, "Start");
					}
					if (method != null)
						Run(b, method);
				}
		}

		static void Send(GameObject trigger, string method, GameObject other)
		{
			if (!trigger.activeSelf || !other.activeSelf)
				return;
			// A missing Collider is added to the other object here; Unity sends trigger messages
			// only between objects that already have colliders.
			Collider collider = other.GetComponent<Collider>() ?? other.AddComponent<Collider>();
			foreach (MonoBehaviour b in trigger.components.OfType<MonoBehaviour>().ToList())
				Run(b, method, collider);
		}
	}
}
