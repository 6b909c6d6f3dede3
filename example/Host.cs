/*
 * The game host's commands: does the Unity player's part for this game. Each typed command sets
 * the player's input on the engine stand-in and runs frames, or sets and shows objects' fields as
 * the inspector would.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Host
{
	/// <summary>
	/// Instance fields of any visibility. Show adds DeclaredOnly and walks the class chain itself,
	/// because a lookup on the derived type does not return private fields declared in a base
	/// class.
	/// </summary>
	const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

	public Host ()
	{
		// Must run before the first scene command: Engine.LoadPending invokes SceneBuilder, and a
		// null delegate there would throw.
		Engine.SceneBuilder = Scenes.Build;
	}

	public void Run (string line)
	{
		// Runs of spaces count as one separator. Arguments are read by position, so a command
		// missing one throws out of Run.
		string[] a = line.Trim ().Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		// Blank lines and lines starting with # are skipped. After the game asks to quit, every
		// line is ignored.
		if (a.Length == 0 || a [0].StartsWith ("#") || Engine.QuitRequested)
			return;
		switch (a [0]) {
		case "scene":
			Application.LoadLevel (a [1]);
			// Builds the new scene at once. The Frame that follows then runs its Awakes and
			// Starts.
			Engine.LoadPending ();
			Engine.Frame ();
			break;
		case "screen":
			Screen.SetResolution (int.Parse (a [1]), int.Parse (a [2]), false);
			break;
		case "prefs":
			// With no key, every stored pref is listed. A value becomes an int only if it prints
			// back unchanged: "5" is stored as int 5, but "05" and "+5" are stored as strings.
			if (a.Length == 1)
				foreach (var p in PlayerPrefs.All)
					Console.WriteLine (p.Key + " = " + p.Value);
			else if (int.TryParse (a [2], out int i) && i.ToString () == a [2])
				PlayerPrefs.SetInt (a [1], i);
			else
				PlayerPrefs.SetString (a [1], a [2]);
			break;
		case "mouse":
			// Screen pixels. The frame lets the hover pass send enter and exit messages.
			Input.mousePosition = new Vector3 (Num (a [1]), Num (a [2]), 0);
			Engine.Frame ();
			break;
		case "point":
			if (Aim (a [1]))
				Engine.Frame ();
			break;
		case "click":
			// With two numbers the click lands there; with a name, a refused Aim ends the command
			// with no frame; with no argument it clicks where the pointer already is.
			if (a.Length == 3)
				Input.mousePosition = new Vector3 (Num (a [1]), Num (a [2]), 0);
			else if (a.Length == 2 && !Aim (a [1]))
				break;
			// Each flag stays up for exactly one frame, so a click always takes two frames.
			Input.mouseDown = true;
			Engine.Frame ();
			Input.mouseDown = false;
			Input.mouseUp = true;
			Engine.Frame ();
			Input.mouseUp = false;
			break;
		case "touch":
			// Any phase word other than "began" gives Ended. The touch list is emptied again, not
			// nulled, after its one frame.
			Input.touches = new[] { new Touch { phase = a [1] == "began" ? TouchPhase.Began : TouchPhase.Ended } };
			Engine.Frame ();
			Input.touches = new Touch[0];
			break;
		case "key":
			Input.heldKeys.Add (a [1]);
			Wait (a.Length > 2 ? Num (a [2]) : Engine.FrameTime);
			Input.heldKeys.Remove (a [1]);
			break;
		case "wait":
			Wait (Num (a [1]));
			break;
		case "set":
			// Tokens from the fourth on are rejoined with single spaces, so "a   b" is stored as
			// "a b".
			Set (a [1], a [2], string.Join (" ", a.Skip (3)));
			break;
		case "show":
			Show (a [1]);
			break;
		default:
			Console.WriteLine ("unknown command: " + a [0]);
			break;
		}
	}

	static float Num (string s)
	{
		return float.Parse (s, CultureInfo.InvariantCulture);
	}

	static void Wait (float seconds)
	{
		// The frame count is seconds over 0.02, rounded, but at least 1: 0.1 gives 5 frames, and
		// 0.01 still gives one. The loop stops early once quit is requested.
		for (int i = Math.Max (1, (int)Math.Round (seconds / Engine.FrameTime)); i > 0 && !Engine.QuitRequested; i--)
			Engine.Frame ();
	}

	static GameObject Named (string name)
	{
		// An active match wins. Otherwise an inactive one is used, so set and show still reach it;
		// Aim then refuses it.
		GameObject o = Engine.Objects.FirstOrDefault (g => g.name == name && g.activeInHierarchy) ?? Engine.Objects.FirstOrDefault (g => g.name == name);
		if (o == null)
			Console.WriteLine ("no object " + name);
		return o;
	}

	/// <summary>
	/// Moves the pointer onto the object: a GUITexture's screen rectangle centre, else its position
	/// through the camera. Refuses an inactive or off-screen object.
	/// </summary>
	static bool Aim (string name)
	{
		GameObject o = Named (name);
		if (o == null)
			return false;
		if (!o.activeInHierarchy) {
			Console.WriteLine ("refused: " + name + " is inactive");
			return false;
		}
		Vector3 p;
		if (o.guiTexture != null) {
			Rect r = o.guiTexture.ScreenRect ();
			p = new Vector3 (r.x + r.width / 2, r.y + r.height / 2, 0);
		} else
			p = Camera.main.WorldToScreenPoint (o.transform.position);
		// The right and top edges are exclusive: an x equal to Screen.width counts as off screen.
		if (p.x < 0 || p.y < 0 || p.x >= Screen.width || p.y >= Screen.height) {
			Console.WriteLine ("refused: " + name + " is off screen");
			return false;
		}
		Input.mousePosition = new Vector3 (p.x, p.y, 0);
		return true;
	}

	static void Set (string name, string path, string value)
	{
		GameObject o = Named (name);
		string[] cf = path.Split ('.');
		// The component is matched by its type's short name. A path with no dot throws at cf[1]
		// once the component is found.
		Component c = o == null ? null : o.GetComponent (cf [0]);
		FieldInfo f = c == null ? null : c.GetType ().GetField (cf [1], Fields);
		if (f == null) {
			Console.WriteLine ("no field " + path + " on " + name);
			return;
		}
		Type t = f.FieldType;
		object v;
		// A Vector3 is written "x,y,z", for example "1,2.5,0". An enum takes a member name. Any
		// other type goes through Convert.ChangeType. A bad value throws out of Run.
		if (t == typeof(Vector3)) {
			float[] xyz = value.Split (',').Select (Num).ToArray ();
			v = new Vector3 (xyz [0], xyz [1], xyz [2]);
		} else if (t.IsEnum)
			v = Enum.Parse (t, value);
		else
			v = Convert.ChangeType (value, t, CultureInfo.InvariantCulture);
		f.SetValue (c, v);
	}

	/// <summary>
	/// Prints the object, then each component's fields one a line as Component.field = value. An
	/// engine component shows its settable properties.
	/// </summary>
	static void Show (string name)
	{
		GameObject o = Named (name);
		if (o == null)
			return;
		Console.WriteLine (name + ": active " + o.activeInHierarchy + ", position " + o.transform.position + ", scale " + o.transform.localScale);
		// Skips the Transform, which the GameObject constructor always adds first.
		foreach (Component c in o.Components.Skip (1)) {
			Type t = c.GetType ();
			if (t.Namespace == "UnityEngine") {
				// Leaves out the properties inherited from Component and Object, and any of type
				// Bounds.
				foreach (PropertyInfo p in t.GetProperties ().Where (p => p.DeclaringType != typeof(Component) && p.DeclaringType != typeof(UnityEngine.Object) && p.PropertyType != typeof(Bounds)))
					Console.WriteLine (t.Name + "." + p.Name + " = " + Format (p.GetValue (c)));
				continue;
			}
			// Stops at MonoBehaviour, so only the script's own class chain is listed. Names
			// holding "<" are auto-property backing fields.
			for (Type d = t; d != typeof(MonoBehaviour); d = d.BaseType)
				foreach (FieldInfo f in d.GetFields (Fields | BindingFlags.DeclaredOnly).Where (f => !f.Name.Contains ("<")))
					Console.WriteLine (t.Name + "." + f.Name + " = " + Format (f.GetValue (c)));
		}
	}

	static string Format (object v)
	{
		if (v == null)
			return "null";
		// Must come before the later checks: a string is also IConvertible and IEnumerable, and a
		// Texture would otherwise print its name.
		if (v is string || v is Texture)
			return v.ToString ();
		if (v is UnityEngine.Object)
			return ((UnityEngine.Object)v).name;
		if (v is IConvertible)
			return Convert.ToString (v, CultureInfo.InvariantCulture);
		if (v is IDictionary)
			return string.Join (",", ((IDictionary)v).Keys.Cast<object> ());
		// A list of simple values prints comma-joined. Anything else prints its count, so three
		// GameObjects give "[3]".
		if (v is IEnumerable) {
			object[] items = ((IEnumerable)v).Cast<object> ().ToArray ();
			if (items.All (i => i is IConvertible || i is Texture))
				return string.Join (",", items.Select (Format));
			return "[" + items.Length + "]";
		}
		return v.ToString ();
	}
}
