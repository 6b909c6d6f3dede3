/*
 * Lets any Nullable-derived reference be tested directly as a condition, which is false when null.
 */
using UnityEngine;

// An interesting hack. Allows for testing if an object is null using the
// implicit conversion to bool.
public class Nullable
{
	// Converts a Nullable reference to a bool: true when it is not null.
	public static implicit operator bool (Nullable o)
	{
		return o != null; // is false if o is null
	}
}
