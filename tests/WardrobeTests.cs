/*
 * Walks through the wardrobe tabs in the menu scene and checks previewing, buying, equipping and
 * the fallback to the store. The three arrays run in parallel, so index k gives the tab button,
 * the item name prefix and the preview method, and prices[k] gives that tab's prices in the same
 * order. Item objects are named with a prefix plus a 1-based number, while prices and the saved
 * selection keys are 0-based, so item 3 uses price index 2 and is saved as 2.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WardrobeTests
{
	static readonly string[] tabs = { "shirts", "pants", "shoes", "tatoo", "mask", "hairstyle" };
	static readonly string[] items = { "shirt", "pants", "shoes", "tatoo", "mask", "hairstyle" };
	static readonly string[] previews = { "OnSelectShirt", "OnSelectPant", "OnSelectShoes", "OnSelectTatoo", "OnSelectMask", "OnSelectHairstyle" };

	[Fact]
	public void EachTabPreviewsBuysAndEquipsItsItems()
	{
		Play.Scene("Menu");
		Assert.Equal(1, PlayerPrefs.GetInt("pants1"));
		Assert.Equal(1, PlayerPrefs.GetInt("shoes1"));
		shirtshow show = Play.Get<shirtshow>("Model");
		int[][] prices = { Play.Gm.shirtprice, Play.Gm.jeansprice, Play.Gm.shoesprice, Play.Gm.tatooprice, Play.Gm.maskprice, Play.Gm.hairstyleprice };
		Play.Lines("click GameManage upgrades");
		for (int k = 0; k < 6; k++) {
			// Coins are reset to 1000 for each tab, so the expected balance is 1000 minus that
			// item's price. A second selectbuy on the owned item charges nothing.
			PlayerPrefs.SetInt("TotalCoins", 1000);
			Play.Lines("click GameManage " + tabs[k], "wait 0.04");
			Assert.True(Play.Gm.customizedUI[k].activeInHierarchy);
			// Only the chosen tab's panel may be active.
			Assert.Equal(1, Play.Gm.customizedUI.Count(g => g.activeSelf));
			string item = items[k] + "3";
			Play.Lines("click " + item + " " + previews[k], "wait 0.04");
			Assert.True(Play.Find(item + "BuySelect").activeInHierarchy);
			Play.Lines("click " + item + " selectbuy");
			Assert.Equal(1000 - prices[k][2], PlayerPrefs.GetInt("TotalCoins"));
			Assert.Equal(1, PlayerPrefs.GetInt(item));
			Play.Lines("click " + item + " selectbuy");
			Assert.Equal(1000 - prices[k][2], PlayerPrefs.GetInt("TotalCoins"));
		}
		// Item 3 of every tab ends up worn: the objects at index 2 are active, the tattoo and mask
		// are applied as textures, and the selections are saved as 2.
		Assert.True(show.tops[2].activeSelf && show.pants[2].activeSelf && show.shoes[2].activeSelf && show.hairstyle[2].activeSelf);
		Assert.Equal(show.tatoos[2], show.body.mainTexture);
		Assert.Equal(show.Mask[2], show.head.mainTexture);
		Assert.Equal(2, PlayerPrefs.GetInt("TopSelected"));
		Assert.Equal(2, PlayerPrefs.GetInt("HairstyleSelected"));
		// The owned item that is worn shows its selected sprite.
		Assert.True(Play.Find("hairstyle3BuySelect").transform.Find("select").Find("selectedsprite").gameObject.activeSelf);
	}

	[Fact]
	public void TooFewCoinsGoToTheStoreOfferAndOwnedItemsAreNotBoughtAgain()
	{
		Play.Scene("Menu");
		Play.Lines("click GameManage upgrades", "click GameManage mask", "wait 0.04");
		PlayerPrefs.SetInt("TotalCoins", 1199);
		// 1199 coins is one short of mask5's price of 1200, so the buy goes to the store offer,
		// which answers unpaid, and nothing changes. With 1200 coins the buy succeeds and leaves
		// 0.
		Play.Lines("click mask5 selectbuy");
		Assert.Contains("unlocklevels not completed (unpaid)", Play.Printed());
		Assert.Equal(0, PlayerPrefs.GetInt("mask5"));
		Assert.Equal(1199, PlayerPrefs.GetInt("TotalCoins"));
		PlayerPrefs.SetInt("TotalCoins", 1200);
		Play.Lines("click mask5 selectbuy");
		Assert.Equal(0, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal(1, PlayerPrefs.GetInt("mask5"));

		// pants1 is owned from the start: selectbuy equips it for free.
		Play.Lines("click GameManage pants", "wait 0.04", "click pants1 selectbuy");
		// PantSelected is 0 because pants1 has index 0 under the 0-based numbering.
		Assert.Equal(0, PlayerPrefs.GetInt("PantSelected"));
		Assert.Equal(0, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Contains("equipped pants1", Play.Printed());

		// No item is free: the first shirt, which an ad may also unlock, needs coins too.
		Play.Lines("click GameManage shirts", "wait 0.04", "click shirt1 selectbuy");
		Assert.Contains("unlocklevels not completed (unpaid)", Play.Printed());
		Assert.Equal(0, PlayerPrefs.GetInt("shirt1"));
	}
}
