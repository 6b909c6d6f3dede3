/*
 * Engine stand-in (not Unity): the frame loop. A frame of 0.02 s starts new components (all
 * Awakes, then all Starts), sends hover messages, runs Update, due Invokes, coroutines and OnGUI,
 * then removes destroyed objects and performs a pending LoadLevel through SceneBuilder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Time.time advances by exactly 0.02 s every frame, unlike Unity, where frame time varies.
		/// </summary>
		public const float FrameTime = 0.02f;

		internal class Call
		{
			public readonly string method;
			public float time;
			public readonly float period;

			public Call (string method, float time, float period)
			{
				this.method = method;
				this.time = time;
				this.period = period;
			}
		}

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<MonoBehaviour> pending = new List<MonoBehaviour> ();
		internal static readonly List<KeyValuePair<MonoBehaviour, IEnumerator>> coroutines = new List<KeyValuePair<MonoBehaviour, IEnumerator>> ();
		internal static string levelToLoad;
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();
		static int frame;

		/// <summary>
		/// Builds the objects of the named scene; set by the host.
		/// </summary>
		public static Action<string> SceneBuilder;
		public static bool QuitRequested;

		public static IEnumerable<GameObject> Objects { get { return objects.Where (o => !o.destroyed); } }

		public static void Frame ()
		{
			Time.time = frame * FrameTime;
			StartPending ();
			Hover ();
			foreach (MonoBehaviour b in Live ())
				if (b.enabled && !b.gameObject.dying)
					Send (b, "Update");
			foreach (MonoBehaviour b in Live ())
				RunInvokes (b);
			foreach (KeyValuePair<MonoBehaviour, IEnumerator> c in coroutines.ToList ()) {
				// An inactive object's coroutines still step here. Unity stops them when the
				// object is deactivated.
				if (!c.Key.gameObject.destroyed && !Step (c.Value))
					coroutines.Remove (c);
			}
			foreach (MonoBehaviour b in Live ())
				if (b.enabled)
					Send (b, "OnGUI");
			Sweep (o => o.dying);
			LoadPending ();
			frame++;
		}

		/// <summary>
		/// Performs a requested LoadLevel: every object not kept by DontDestroyOnLoad goes, and the
		/// new scene is built. Its Awakes and Starts run at the start of the next frame.
		/// </summary>
		public static void LoadPending ()
		{
			if (levelToLoad == null)
				return;
			string level = levelToLoad;
			levelToLoad = null;
			Sweep (o => !Root (o).kept);
			Application.loadedLevelName = level;
			SceneBuilder (level);
		}

		static GameObject Root (GameObject o)
		{
			return o.transform.parent == null ? o : Root (o.transform.parent.gameObject);
		}

		static List<MonoBehaviour> Live ()
		{
			return objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<MonoBehaviour> ()).Where (b => b.awoken).ToList ();
		}

		static void StartPending ()
		{
			List<MonoBehaviour> ready;
			while ((ready = pending.Where (b => b.gameObject.activeInHierarchy).ToList ()).Count > 0) {
				pending.RemoveAll (ready.Contains);
				foreach (MonoBehaviour b in ready) {
					// Awake runs at the start of the frame after AddComponent, unlike Unity, which
					// calls it inside AddComponent.
					b.awoken = true;
					Send (b, "Awake");
					if (b.enabled && !b.gameObject.dying) {
						b.onEnableSent = true;
						Send (b, "OnEnable");
					}
				}
				foreach (MonoBehaviour b in ready)
					if (!b.gameObject.dying)
						Send (b, "Start");
			}
		}

		static void Hover ()
		{
			Camera cam = Camera.main;
			Vector3 mouse = Input.mousePosition;
			Vector3 world = cam ? cam.ScreenToWorldPoint (mouse) : new Vector3 (float.NaN, float.NaN, 0);
			foreach (GameObject o in objects.Where (o => o.activeInHierarchy).ToList ()) {
				GUITexture gui = o.guiTexture;
				Renderer r = o.renderer;
				bool inside;
				// The hover test uses a GUITexture's rectangle or a Renderer's bounds. In Unity,
				// OnMouseEnter and OnMouseExit need a GUIElement or a Collider; a renderer alone
				// gets none.
				if (gui != null)
					inside = gui.ScreenRect ().Contains (mouse);
				else if (r != null) {
					Bounds b = r.bounds;
					inside = world.x >= b.min.x && world.x <= b.max.x && world.y >= b.min.y && world.y <= b.max.y;
				} else
					continue;
				if (inside == o.hovered)
					continue;
				o.hovered = inside;
				foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour> ().Where (b => b.awoken).ToList ())
					Send (b, inside ? "OnMouseEnter" : "OnMouseExit");
			}
		}

		static void RunInvokes (MonoBehaviour b)
		{
			foreach (Call c in b.invokes.Where (c => c.time <= Time.time + 0.0001f).OrderBy (c => c.time).ToList ()) {
				if (!b.invokes.Contains (c))
					continue;
				if (c.period < 0)
					b.invokes.Remove (c);
				else
					c.time += c.period;
				Send (b, c.method);
			}
		}

		static bool Step (IEnumerator routine)
		{
			try {
				return routine.MoveNext ();
			} catch (Exception e) {
				Report (e);
				return false;
			}
		}

		static void Sweep (Func<GameObject, bool> goes)
		{
			List<GameObject> gone = objects.Where (goes).ToList ();
			gone.AddRange (gone.SelectMany (Descendants).ToList ());
			foreach (GameObject o in gone.Distinct ()) {
				foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour> ())
					if (b.onEnableSent)
						Send (b, "OnDisable");
				o.destroyed = true;
				objects.Remove (o);
				pending.RemoveAll (b => b.gameObject == o);
				coroutines.RemoveAll (c => c.Key.gameObject == o);
			}
		}

		static IEnumerable<GameObject> Descendants (GameObject o)
		{
			return o.transform.children.SelectMany (c => new[] { c.gameObject }.Concat (Descendants (c.gameObject)));
		}

		/// <summary>
		/// Calls a message method by name, private ones included. An exception is printed, as
		/// Unity's console does, and the frame goes on.
		/// </summary>
		public static void Send (MonoBehaviour b, string message)
		{
			Type type = b.GetType ();
			string key = type.FullName + "." + message;
			MethodInfo m;
			if (!methods.TryGetValue (key, out m))
				methods [key] = m = type.GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (m == null)
				return;
			try {
				m.Invoke (b, null);
			} catch (TargetInvocationException e) {
				Report (e.InnerException);
			}
		}

		static void Report (Exception e)
		{
			Console.WriteLine ("Exception: " + e.GetType ().Name + ": " + e.Message + " " + e.StackTrace.Split ('\n') [0].Trim ());
		}
	}
}
