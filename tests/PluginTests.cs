/*
 * Checks the outside services the game reaches from the menu: rewarded ads, billing offers, Google
 * Play sign-in, the Facebook pay dialog and NGUI item equipping. The services answer through
 * printed lines, which the tests search in Play.Printed, and through PlayerPrefs keys.
 */
using StandIn;
using UnityEngine;
using Xunit;

public class PluginTests
{
	[Fact]
	public void RewardedAdsUnlockAfterOneTwoOrThreeAds()
	{
		Play.Scene("Menu");
		// shirt2 needs two ads, shirt1 and tatoo1 need one each, and pants4 needs three. On the
		// last ad the item's own key is set to 1.
		Play.Lines("click AdsDisplay shirt2ad", "wait 0.1");
		Assert.Contains("ad played", Play.Printed());
		Assert.Equal(0, PlayerPrefs.GetInt("shirt2"));
		Play.Lines("click AdsDisplay shirt2ad", "wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("shirt2"));
		Play.Lines("click AdsDisplay shirt1", "click AdsDisplay tatoo1", "wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("shirt1"));
		Assert.Equal(1, PlayerPrefs.GetInt("tatoo1"));
		Play.Lines("click AdsDisplay pants4ad", "click AdsDisplay pants4ad", "wait 0.1");
		Assert.Equal(0, PlayerPrefs.GetInt("pants4"));
		Play.Lines("click AdsDisplay pants4ad", "wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("pants4"));
	}

	[Fact]
	public void StoreOffersGoToBillingWhichAnswersUnpaid()
	{
		Play.Scene("Menu");
		PlayerPrefs.SetInt("TotalCoins", 40);
		// With 40 coins, none of the three offers is paid and TotalCoins stays the same.
		Play.Lines("click GameManage StoreEnable", "click GameManage storepopupopen", "click GameManage unlockall", "click GameManage regainHealthOk");
		string printed = Play.Printed();
		Assert.Contains("unlocklevels not completed (unpaid)", printed);
		Assert.Contains("unlockall not completed (unpaid)", printed);
		Assert.Contains("boost not completed (unpaid)", printed);
		Assert.Equal(40, PlayerPrefs.GetInt("TotalCoins"));
	}

	[Fact]
	public void SignInConnectsOnceAndIsKeptAcrossScenes()
	{
		Play.Scene("splash");
		Play.Lines("wait 1");
		Assert.Equal("Menu", Host.SceneName);
		Assert.NotNull(Play.Find("googlesignin"));
		Assert.Equal(GPConnectionState.STATE_CONNECTED, GooglePlayConnection.state);
		string printed = Play.Printed();
		// IndexOf equal to LastIndexOf means the connecting line was printed no more than once.
		Assert.Equal(printed.IndexOf("Google Play: connecting"), printed.LastIndexOf("Google Play: connecting"));
	}

	[Fact]
	public void FacebookPaySendsTheTypedProductAndShowsItUnpaid()
	{
		Play.Scene("Menu");
		// Pay with an empty product field sends ''; typing sword into the Product field first
		// sends that name instead.
		Play.Lines("gui \"Call Pay\"");
		Assert.Contains("product ''", Play.Printed());
		Play.Lines("gui \"Product: \" sword", "gui \"Call Pay\"");
		Assert.Contains("(unpaid): product 'sword'", Play.Printed());
	}

	[Fact]
	public void EquipItemsEquipsKnownIdsAndWarnsOnOthers()
	{
		Play.Scene("Menu");
		InvEquipment equipment = Play.Get<InvEquipment>("EquipItems");
		// IDs 1 and 2 are equipped in that order, ID 99 only gets a warning, and afterwards no
		// EquipItems component is left on the object.
		Assert.Equal(new[] { 1, 2 }, equipment.equippedItems.ConvertAll(i => i.id));
		Assert.Contains("Can't resolve the item ID of 99", Play.Printed());
		Assert.Null(Play.Get<EquipItems>("EquipItems"));
	}
}
