/*
 * Test helper: starts the game host afresh in its own load context, as a new start of the program,
 * runs typed commands and reads back what they print.
 */
using System.Globalization;
using System.Reflection;
using System.Runtime.Loader;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public sealed class GameRun
{
	static readonly string dir = Path.GetDirectoryName (typeof(GameRun).Assembly.Location);
	static readonly string[] own = { "Example", "Assembly-CSharp", "UnityEngine" };
	static readonly System.Diagnostics.Process adServer = StartAdServer ();
	readonly Context context = new Context ();
	readonly dynamic host;

	class Context : AssemblyLoadContext
	{
		protected override Assembly Load (AssemblyName name)
		{
			return own.Contains (name.Name) ? LoadFromAssemblyPath (Path.Combine (dir, name.Name + ".dll")) : null;
		}
	}

	/// <summary>
	/// Serves the ad service stand-in for the tests' run, unless something already serves it, and
	/// stops it when the tests end.
	/// </summary>
	static System.Diagnostics.Process StartAdServer ()
	{
		string root = dir;
		while (!Directory.Exists (Path.Combine (root, "stubs", "adserver")))
			root = Path.GetDirectoryName (root);
		if (Answers ())
			return null;
		System.Diagnostics.Process server = System.Diagnostics.Process.Start (new System.Diagnostics.ProcessStartInfo ("python3",
			"-m http.server 8642 --bind 127.0.0.1 --directory " + Path.Combine (root, "stubs", "adserver")) { RedirectStandardError = true });
		server.BeginErrorReadLine ();
		AppDomain.CurrentDomain.ProcessExit += (s, e) => server.Kill ();
		for (int i = 0; i < 100 && !Answers (); i++)
			Thread.Sleep (100);
		return server;
	}

	static bool Answers ()
	{
		try {
			using (new System.Net.Sockets.TcpClient ("127.0.0.1", 8642))
				return true;
		} catch (System.Net.Sockets.SocketException) {
			return false;
		}
	}

	public GameRun ()
	{
		host = Activator.CreateInstance (context.LoadFromAssemblyName (new AssemblyName ("Example")).GetType ("Host"));
	}

	public string Do (params string[] lines)
	{
		return Capture (() => {
			foreach (string line in lines)
				host.Run (line);
		});
	}

	public static string Capture (Action action)
	{
		StringWriter output = new StringWriter ();
		TextWriter old = Console.Out;
		Console.SetOut (output);
		try {
			action ();
		} finally {
			Console.SetOut (old);
		}
		return output.ToString ();
	}

	/// <summary>
	/// A type of this run's game, for test code that stands where a plug-in's native side would.
	/// </summary>
	public Type Type (string name)
	{
		return context.Assemblies.Select (a => a.GetType (name)).First (t => t != null);
	}

	public string Show (string name, string key)
	{
		string line = Do ("show " + name).Split ('\n').Select (l => l.TrimEnd ('\r')).FirstOrDefault (l => l.StartsWith (key + " = "));
		Assert.True (line != null, key + " not shown for " + name);
		return line.Substring (key.Length + 3);
	}

	public float Num (string name, string key)
	{
		return float.Parse (Show (name, key), CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// The object's position, or its scale, from the first line that show prints.
	/// </summary>
	public float[] Vector (string name, string which = "position")
	{
		Match m = Regex.Match (Do ("show " + name), which + @" \(([^,]+), ([^,]+), ([^)]+)\)");
		return new[] { 1, 2, 3 }.Select (i => float.Parse (m.Groups [i].Value, CultureInfo.InvariantCulture)).ToArray ();
	}
}
