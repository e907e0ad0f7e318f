/*
 * Checks that pressing a menu button swaps in its glow texture and that releasing it restores the
 * texture.
 */
using Xunit;

public class BuildTests
{
	[Fact]
	public void ZoomingGUIButtonsGlowsWhilePressed()
	{
		Play.Start("Menu");
		Play.Press("btn_MenuLanguage");
		Assert.Equal("btn_MenuLanguage_glow", Play.Texture("btn_MenuLanguage"));
		Play.Release("btn_MenuLanguage");
		Assert.Equal("btn_MenuLanguage", Play.Texture("btn_MenuLanguage"));
	}
}
