/*
 * Drives the Shop scene through Play and Host, checking its pack texts and cash text, the label
 * placed over each pack button, how cashBoughtFlag shows or hides the hideBg cover and refreshes
 * the cash, and which level each navigation button loads.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

public class ShopTests
{
	[Fact]
	public void ShopShowsPacksAndCashAndFollowsItsFlags()
	{
		Play.Start("Shop", false, ("availableCash", 1234));
		Assert.Equal(new[] { "45000 - $0.99", "100000 - $1.99", "175000 - $2.99", "250000 - $3.99", "1234" }, Play.Texts().Take(5));
		var labels = Host.Objects.Where(o => o.name == "label(Clone)").ToArray();
		for (int n = 1; n <= 4; n++)
		{
			var pack = Play.Inset("btn_ShopBuyCoins_" + n);
			var offset = labels[n - 1].guiText.pixelOffset;
			// Each label's offset is its button's horizontal centre and its y plus 8, shifted by
			// the fixed -240 and -160.
			Assert.Equal((-240 + pack.x + pack.width / 2, -160 + pack.y + 8), (offset.x, offset.y));
		}

		// Clicking a pack leaves availableCash at 1234 on its own.
		Play.Click("btn_ShopBuyCoins_2");
		Assert.Equal(1234, Play.Pref("availableCash"));
		Assert.Null(Host.Find("hideBg"));
		Shop.cashBoughtFlag = -1;
		Play.Frames(1);
		Assert.NotNull(Host.Find("hideBg"));
		Shop.cashBoughtFlag = 0;
		Play.Frames(1);
		Assert.Null(Host.Find("hideBg"));

		PlayerPrefs.SetInt("availableCash", 101234);
		// A flag of 101 makes the next frame re-read availableCash into the displayed text and
		// reset the flag to 0.
		Shop.cashBoughtFlag = 101;
		Play.Frames(1);
		Assert.Contains("101234", Play.Texts());
		Assert.Equal(0, Shop.cashBoughtFlag);

		Play.Find("Shop").GetComponent<Shop>().alertGroup.active = true;
		Play.Click("btn_ShopOk");
		Assert.Null(Host.Find("alertGroup"));

		Play.ClickAndWait("btn_ShopBack");
		Assert.Equal("Menu", Host.Level);
		Play.Start("Shop");
		Play.ClickAndWait("btn_ShopPlay");
		Assert.Equal("VehicleSelection", Host.Level);
	}
}
