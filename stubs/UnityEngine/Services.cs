/*
 * Engine stand-in (not Unity): input, application, time, screen, log, saved preferences and the
 * WWW download the scripts call. Input is set by the host; preferences live in memory for the run;
 * WWW fetches over HTTP at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;

namespace UnityEngine
{
	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		/// <summary>
		/// Set by the host: the pointer in pixels from the bottom-left, the left button's press and
		/// release in this frame, the touches of this frame and the held keys.
		/// </summary>
		public static Vector3 mousePosition { get; set; }
		public static bool mouseDown;
		public static bool mouseUp;
		public static Touch[] touches { get; set; } = new Touch[0];
		public static readonly HashSet<string> heldKeys = new HashSet<string> ();

		public static bool GetMouseButtonDown (int button)
		{
			return button == 0 && mouseDown;
		}

		public static bool GetMouseButtonUp (int button)
		{
			return button == 0 && mouseUp;
		}

		public static bool GetKey (string name)
		{
			return heldKeys.Contains (name);
		}
	}

	public enum RuntimePlatform
	{
		Android,
		IPhonePlayer
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";

		/// <summary>
		/// The game is built for Google Play.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		public static void LoadLevel (string name)
		{
			Engine.levelToLoad = name;
		}

		public static void OpenURL (string url)
		{
			Console.WriteLine ("OpenURL: " + url);
		}

		public static void Quit ()
		{
			Console.WriteLine ("Application.Quit");
			Engine.QuitRequested = true;
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1024;
		public static int height { get; private set; } = 576;

		public static void SetResolution (int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public static class PlayerPrefs
	{
		static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object> ();

		public static IEnumerable<KeyValuePair<string, object>> All { get { return values; } }

		public static int GetInt (string key, int defaultValue = 0)
		{
			object v;
			return values.TryGetValue (key, out v) && v is int ? (int)v : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			values [key] = value;
		}

		public static string GetString (string key, string defaultValue = "")
		{
			object v;
			return values.TryGetValue (key, out v) && v is string ? (string)v : defaultValue;
		}

		public static void SetString (string key, string value)
		{
			values [key] = value;
		}
	}

	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds (5) };
		byte[] bytes;
		Texture2D image;

		/// <summary>
		/// Fetches the URL at once; error is null on success, else the status or failure text.
		/// </summary>
		public WWW (string url)
		{
			try {
				HttpResponseMessage response = client.GetAsync (url).Result;
				bytes = response.Content.ReadAsByteArrayAsync ().Result;
				if (!response.IsSuccessStatusCode)
					error = (int)response.StatusCode + " " + response.ReasonPhrase;
			} catch (Exception e) {
				error = (e.InnerException ?? e).Message;
			}
			this.url = url;
			isDone = true;
		}

		public string url { get; private set; }
		public bool isDone { get; private set; }
		public string error { get; private set; }
		public string text { get { return bytes == null ? "" : System.Text.Encoding.UTF8.GetString (bytes); } }

		/// <summary>
		/// Width and height come from the PNG header; the name is the file's.
		/// </summary>
		public Texture2D texture {
			get {
				Func<int, int> be = i => bytes [i] << 24 | bytes [i + 1] << 16 | bytes [i + 2] << 8 | bytes [i + 3];
				bool png = bytes != null && bytes.Length >= 24;
				return image ?? (image = new Texture2D (png ? be (16) : 8, png ? be (20) : 8) { name = url.Split ('/').Last () });
			}
		}
	}
}
