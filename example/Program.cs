/*
 * The game host: does the Unity player's part for this game. Bare until the start issue.
 */
public static class Program
{
	public static void Main ()
	{
	}
}
