/*
 * The game host's start: reads the player's commands, one a line, from standard input until the
 * input ends or the game quits. Host.cs lists the commands.
 */
using System;
using UnityEngine;

public static class Program
{
	public static void Main ()
	{
		Host host = new Host ();
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine ()) != null)
			host.Run (line);
	}
}
