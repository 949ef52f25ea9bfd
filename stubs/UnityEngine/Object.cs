// Stand-in for the Unity engine: objects, components, scripts and the transform hierarchy.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		// An object counts as true while it is there.
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null); }

		// Copies a GameObject's own components (not its children) into a new object of the scene.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied here, while Unity's Instantiate also takes a
			// component and copies its whole object.
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			foreach (Component c in source.components.Where(c => !(c is Transform)))
				copy.components.Add(c.CopyTo(copy));
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		// Active GameObjects, or the components of the type on active objects, in scene order.
		public static Object[] FindObjectsOfType(System.Type type)
		{
			return GameObject.scene.Where(g => g.activeInHierarchy)
				.SelectMany(g => new Object[] { g }.Concat(g.components)).Where(type.IsInstanceOfType).ToArray();
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		internal bool activeInHierarchy
		{
			get { return active && scene.Contains(this) && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) { active = value; }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public T AddComponent<T>() where T : Component, new()
		{
			// Unity calls Awake and OnEnable on a new script at once; here nothing is called until
			// Start in a later frame.
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(System.Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }

		// This object's own components first, then its children's.
		public Component[] GetComponentsInChildren(System.Type type)
		{
			// Components of inactive children are included here, unlike Unity, whose
			// GetComponentsInChildren skips inactive children by default.
			return components.Where(type.IsInstanceOfType)
				.Concat(transform.children.SelectMany(t => t.gameObject.GetComponentsInChildren(type))).ToArray();
		}

		/// <summary>
		/// Only exact names match here, while Unity's Find also takes a slash-separated path.
		/// </summary>
		public static GameObject Find(string name) { return scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
		/// <summary>
		/// A tag that is not defined gives null here, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) { return scene.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }

		public void SendMessage(string methodName, object value)
		{
			// A message no script receives is dropped silently here, while Unity by default logs
			// an error.
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
				script.Call(methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }
		public Transform transform { get { return gameObject.transform; } }
		public GUITexture guiTexture { get { return gameObject.GetComponent<GUITexture>(); } }
		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
		public Collider collider { get { return gameObject.GetComponent<Collider>(); } }
		public Renderer renderer { get { return gameObject.GetComponent<Renderer>(); } }

		internal Component CopyTo(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool running { get { return enabled && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		// Messages are found by name, as the scripts' methods are private.
		internal object Call(string methodName, params object[] args)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return null;
			try
			{
				return method.Invoke(this, method.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		// Runs to the first yield now; the frame loop resumes it when it is due.
		public Coroutine StartCoroutine(IEnumerator routine) { return Coroutine.Start(this, routine, null); }
		public Coroutine StartCoroutine(string methodName, object value) { return StartCoroutine((IEnumerator)Call(methodName, value)); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Coroutine.Start(this, Repeat(methodName, time, repeatRate), methodName);
		}

		public void CancelInvoke(string methodName)
		{
			Application.coroutines.RemoveAll(c => c.owner == this && c.invoke == methodName);
		}

		IEnumerator Repeat(string methodName, float time, float repeatRate)
		{
			yield return new WaitForSeconds(time);
			while (true)
			{
				Call(methodName);
				yield return new WaitForSeconds(repeatRate);
			}
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal string invoke;
		IEnumerator routine;
		internal int due;

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string invoke)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine, invoke = invoke };
			Application.coroutines.Add(c);
			c.Resume();
			return c;
		}

		internal void Resume()
		{
			if (!routine.MoveNext())
			{
				Application.coroutines.Remove(this);
				return;
			}
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			int frames = wait == null ? 1 : (int)System.Math.Ceiling(wait.seconds / Time.deltaTime - 0.001);
			due = Time.frame + System.Math.Max(1, frames);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;

		// Setting the parent keeps the local values.
		public Transform parent
		{
			get { return parentTransform; }
			// Unity's parent setter keeps the world position instead and changes the local one.
			set
			{
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.TransformPoint(localPosition); }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 TransformPoint(Vector3 point) { return position + rotation * point; }
		public void Rotate(float xAngle, float yAngle, float zAngle) { localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle); }
	}
}
