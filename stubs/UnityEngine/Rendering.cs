/*
 * Engine stand-in (not Unity): the drawing-side components the scripts read and write. Nothing is
 * drawn; renderers only hold their state and bounds, and the camera maps screen pixels to world
 * points (orthographic, size 5, centred on the camera object).
 */
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public int sortingLayerID { get; set; }
		public int sortingOrder { get; set; }

		/// <summary>
		/// Centred on the position and sized by localScale.
		/// </summary>
		public Bounds bounds {
			get { return new Bounds (transform.position, transform.localScale); }
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Color color { get; set; } = Color.white;
		public Sprite sprite { get; set; }
	}

	public class TextMesh : Component
	{
		public string text { get; set; }
	}

	public class GUITexture : Behaviour
	{
		public Texture texture { get; set; }
		public Rect pixelInset { get; set; }

		/// <summary>
		/// The position as a fraction of the screen plus pixelInset, in pixels from the bottom-left.
		/// </summary>
		public Rect ScreenRect ()
		{
			Vector3 p = transform.position;
			return new Rect (p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : Behaviour
	{
		public int fontSize { get; set; }
	}

	public class Texture : Object
	{
		public int width { get; set; }
		public int height { get; set; }

		public override string ToString ()
		{
			return name + " (" + width + "x" + height + ")";
		}
	}

	public class Texture2D : Texture
	{
		public Texture2D (int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Sprite : Object
	{
	}

	public class Animator : Behaviour
	{
		/// <summary>
		/// Triggers set so far; a stand-in member the host shows.
		/// </summary>
		public HashSet<string> triggers { get; } = new HashSet<string> ();

		public void SetTrigger (string name)
		{
			triggers.Add (name);
		}
	}

	public class Camera : Behaviour
	{
		const float OrthographicSize = 5f;

		public static Camera main {
			get { return Engine.Objects.Where (o => o.activeInHierarchy).Select (o => o.GetComponent<Camera> ()).FirstOrDefault (c => c != null); }
		}

		public Vector3 ScreenToWorldPoint (Vector3 p)
		{
			float unit = 2 * OrthographicSize / Screen.height;
			Vector3 c = transform.position;
			return new Vector3 (c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, p.z);
		}

		public Vector3 WorldToScreenPoint (Vector3 p)
		{
			float unit = 2 * OrthographicSize / Screen.height;
			Vector3 c = transform.position;
			return new Vector3 ((p.x - c.x) / unit + Screen.width / 2f, (p.y - c.y) / unit + Screen.height / 2f, p.z);
		}
	}

	public static class GUI
	{
		/// <summary>
		/// True in the frame the left button goes down inside the rectangle, measured from the
		/// top-left.
		/// </summary>
		public static bool Button (Rect position, string text)
		{
			Vector3 m = Input.mousePosition;
			return Input.GetMouseButtonDown (0) && position.Contains (new Vector3 (m.x, Screen.height - m.y, 0));
		}

		public static void DrawTexture (Rect position, Texture image)
		{
		}
	}
}
