/*
 * The feed URL's extension: EnumUtils.GetDescription gives an enum value's Description, or its
 * name where it has none.
 */
using MELRATEC.Enums;
using Melderex.EnumsExtensions;
using Xunit;

public class EnumTests
{
	[Fact]
	public void DescriptionGivesTheFeedExtensionOrTheName ()
	{
		Assert.Equal (".json", FileExtension.Json.GetDescription ());
		Assert.Equal ("Square", AdSize.Square.GetDescription ());
	}
}
