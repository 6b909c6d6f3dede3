/*
 * The size of an in-house ad; added to the Store value it gives the ad feed's code.
 */
namespace MELRATEC.Enums
{
	public enum AdSize
	{
		None = 0,
		Banner = 1,
		Square = 2
	}
}
