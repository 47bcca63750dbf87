// Stand-in for the Unity engine (4.x API), not the engine itself: objects, components, behaviours
// and coroutines, as the game's scripts use them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		public static implicit operator bool(Object o) => (object)o != null && !o.destroyed;

		// Gone at the end of the frame once t seconds of scaled time have passed.
		public static void Destroy(Object obj, float t = 0) => Engine.destroys.Add((obj, Time.now + t));

		// Copies the hierarchy with its components' public fields; references into the original point at the copy.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			var copy = Clone(original as GameObject ?? ((Component)original).gameObject, null, map);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// Only public fields not marked NonSerialized are copied, and each Material value is
			// cloned for the copy; Unity also copies private fields marked SerializeField and
			// leaves a Material field pointing at the same material.
			foreach (var pair in map)
				if (pair.Key is Component from && !(from is Transform))
					foreach (var f in from.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
						if (!f.IsNotSerialized)
						{
							var v = f.GetValue(from);
							if (v is Object o && map.TryGetValue(o, out var inCopy)) v = inCopy;
							else if (v is Material m) v = m.Clone();
							f.SetValue(pair.Value, v);
						}
			return map[original];
		}

		static GameObject Clone(GameObject from, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(parent == null ? from.name + "(Clone)" : from.name) { tag = from.tag, activeSelf = from.activeSelf };
			map[from] = go;
			map[from.transform] = go.transform;
			go.transform.localPosition = from.transform.localPosition;
			go.transform.localRotation = from.transform.localRotation;
			go.transform.Attach(parent);
			foreach (var c in from.components.Where(c => !(c is Transform)))
				map[c] = go.AddComponent(c.GetType());
			foreach (var child in from.transform.children)
				Clone(child.gameObject, go.transform, map);
			return go;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; } = true;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		// Deactivating stops the coroutines of this object's behaviours and of its children's.
		public void SetActive(bool value)
		{
			if (!value) Engine.StopCoroutines(this);
			activeSelf = value;
		}

		/// <summary>
		/// Matches the whole name only; Unity's Find also reads a name containing slashes as a path
		/// through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		/// <summary>
		/// A tag no object carries gives an empty array; Unity throws for a tag that is not defined
		/// in its tag list.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();

		public void SendMessage(string methodName)
		{
			bool received = false;
			foreach (var b in components.OfType<MonoBehaviour>().ToList())
				received |= Engine.Call(b, methodName);
			if (!received) Engine.Log.WriteLine("SendMessage " + methodName + " has no receiver!");
		}

		public AudioSource audio => GetComponent<AudioSource>();
		public Animation animation => GetComponent<Animation>();
		public Collider collider => GetComponent<Collider>();
		public Renderer renderer => GetComponent<Renderer>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Camera camera => GetComponent<Camera>();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public bool enabled = true;
		// Unity 4's old flag: here this component's own enabled flag.
		public bool active { get => enabled; set => enabled = value; }

		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public void SendMessage(string methodName) => gameObject.SendMessage(methodName);

		public AudioSource audio => gameObject.audio;
		public Animation animation => gameObject.animation;
		public Collider collider => gameObject.collider;
		public Renderer renderer => gameObject.renderer;
		public Rigidbody rigidbody => gameObject.rigidbody;
		public Camera camera => gameObject.camera;
	}

	public enum Space { World, Self }

	public class Transform : Component
	{
		internal Vector3 localPosition;
		internal Quaternion localRotation = Quaternion.identity;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		internal void Attach(Transform parent)
		{
			parentTransform?.children.Remove(this);
			parentTransform = parent;
			parent?.children.Add(this);
		}

		// Keeps the world pose.
		public Transform parent
		{
			get => parentTransform;
			set { var p = position; var r = rotation; Attach(value); position = p; rotation = r; }
		}

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }

		public void Rotate(float x, float y, float z) => localRotation = localRotation * Quaternion.Euler(x, y, z);

		public void Rotate(Vector3 eulerAngles, Space relativeTo)
		{
			if (relativeTo == Space.World) rotation = Quaternion.Euler(eulerAngles) * rotation;
			else Rotate(eulerAngles.x, eulerAngles.y, eulerAngles.z);
		}

		internal bool IsChildOf(Transform t) => this == t || (parent != null && parent.IsChildOf(t));
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		// Runs at once to its first yield, as Unity does.
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add(c);
			c.Step();
			return c;
		}

		public void StopCoroutine(Coroutine routine) => routine.done = true;

		public static void print(object message) => Engine.Log.WriteLine(message);
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		object wait;
		double until;
		int frame;

		internal bool Ready => wait switch
		{
			WaitForSeconds _ => Time.now + 1e-6 >= until,
			WWW www => www.Finish(),
			Coroutine c => c.done,
			_ => Engine.frameCount > frame,
		};

		internal void Step()
		{
			try
			{
				if (!routine.MoveNext()) { done = true; return; }
			}
			catch (Exception e) { Engine.LogException(e); done = true; return; }
			wait = routine.Current;
			frame = Engine.frameCount;
			if (wait is WaitForSeconds w) until = Time.now + w.seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored, so AddComponent never adds the required component as Unity does.
		/// </summary>
		public RequireComponent(Type type) { }
	}
}
