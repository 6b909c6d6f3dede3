/*
 * Engine stand-in (not Unity): the object model the scripts call. Objects, game objects with their
 * components, behaviours with Invoke and coroutines, and transforms whose children follow them.
 * Engine.cs runs the frames that drive them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		public static implicit operator bool (Object o)
		{
			return ((object)o) != null && !o.destroyed;
		}

		public static void Destroy (Object o)
		{
			GameObject go = o as GameObject;
			// Only marks a GameObject, which goes at the end of the frame. A component passed here
			// is ignored, unlike Unity, which removes that component.
			if (go != null)
				go.dying = true;
		}

		public static void DontDestroyOnLoad (Object o)
		{
			GameObject go = o as GameObject ?? ((Component)o).gameObject;
			go.kept = true;
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool dying;
		internal bool kept;
		internal bool hovered;
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public Transform transform { get { return (Transform)components [0]; } }
		public GameObject gameObject { get { return this; } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture> (); } }
		public GUIText guiText { get { return GetComponent<GUIText> (); } }
		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			// Sends no OnEnable or OnDisable, unlike Unity.
			active = value;
		}

		/// <summary>
		/// Adds a component. A behaviour's public and [SerializeField] lists start empty, as
		/// Unity's serializer makes them, and it waits for Awake and Start in the next frame.
		/// </summary>
		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			if (c is MonoBehaviour) {
				foreach (FieldInfo f in typeof(T).GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if ((f.IsPublic || f.IsDefined (typeof(SerializeField), false)) && f.FieldType.IsGenericType
						&& f.FieldType.GetGenericTypeDefinition () == typeof(List<>) && f.GetValue (c) == null)
						f.SetValue (c, Activator.CreateInstance (f.FieldType));
				Engine.pending.Add ((MonoBehaviour)(Component)c);
			}
			return c;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public Component GetComponent (string type)
		{
			return components.FirstOrDefault (c => c.GetType ().Name == type);
		}

		public IEnumerable<Component> Components { get { return components; } }

		public static GameObject Find (string name)
		{
			return Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public GUIText guiText { get { return gameObject.guiText; } }

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool onEnableSent;
		internal readonly List<Engine.Call> invokes = new List<Engine.Call> ();

		public void Invoke (string methodName, float time)
		{
			invokes.Add (new Engine.Call (methodName, Time.time + time, -1));
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			invokes.Add (new Engine.Call (methodName, Time.time + time, repeatRate));
		}

		public void CancelInvoke ()
		{
			invokes.Clear ();
		}

		public void CancelInvoke (string methodName)
		{
			invokes.RemoveAll (c => c.method == methodName);
		}

		/// <summary>
		/// Runs the iterator at once up to its first yield, then one step a frame.
		/// </summary>
		public void StartCoroutine (IEnumerator routine)
		{
			// Later steps ignore what the iterator yields, so a yield of WaitForSeconds resumes
			// the next frame, unlike Unity, which waits out the time.
			if (routine.MoveNext ())
				Engine.coroutines.Add (new KeyValuePair<MonoBehaviour, IEnumerator> (this, routine));
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;
		Vector3 local;

		public Vector3 localScale { get; set; } = new Vector3 (1, 1, 1);

		/// <summary>
		/// World position: the parent's position plus this transform's offset.
		/// </summary>
		public Vector3 position {
			// Parent scale and rotation do not affect position here, unlike Unity.
			get { return parentTransform == null ? local : parentTransform.position + local; }
			set { local = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
				position = world;
			}
		}

		public IEnumerator GetEnumerator ()
		{
			return children.ToList ().GetEnumerator ();
		}
	}
}
