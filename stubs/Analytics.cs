/*
 * Stand-in for the analytics plug-in (outside code that can't be had here): each hit is printed
 * instead of being sent.
 */
using System;

namespace Analytics
{
	public static class gua
	{
		public static void sendEventHit (string category, string action, string label)
		{
			Console.WriteLine ("Analytics event: " + category + " / " + action + " / " + label);
		}

		public static void sendAppScreenHit (string screen)
		{
			Console.WriteLine ("Analytics screen: " + screen);
		}
	}
}
