/*
 * The store the game sells through; its value plus an AdSize value gives the ad feed's code.
 */
namespace MELRATEC.Enums
{
	public enum Store
	{
		None = 0,
		GooglePlay = 10,
		AppStore = 20
	}
}
