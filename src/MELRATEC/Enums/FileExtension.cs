/*
 * The ad feed's file formats; each Description is the extension that ends the feed URL.
 */
using System.ComponentModel;

namespace MELRATEC.Enums
{
	public enum FileExtension
	{
		[Description (".json")]
		Json,
		[Description (".xml")]
		Xml
	}
}
