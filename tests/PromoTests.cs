/*
 * Checks that OBMENOAdsManager takes its promo settings from an XML file, shows the popup and
 * promo buttons it describes, and passes the more-games, share, rate, promo, toast and back-button
 * calls to Android. PromoCopy lets a test point AdIDs.XML_LINK or BACKUP_XML_LINK at an edited
 * file before the splash scene starts. The tests call Play.Printed on its own to drop earlier
 * output, so the next check sees only what one action printed.
 */
using System;
using System.IO;
using StandIn;
using UnityEngine;
using Xunit;

public class PromoTests
{
	/// <summary>
	/// A copy of the shipped promo XML with other settings, PNG icons on this machine and the given
	/// popup info; returns its file:// address.
	/// </summary>
	static string PromoCopy(string popupInfo = "1,4,5")
	{
		// Every call rewrites the same two files in one temp folder, so all tests that use it
		// share that folder.
		string dir = Path.Combine(Path.GetTempPath(), "promo-test");
		Directory.CreateDirectory(dir);
		byte[] png = new byte[33];
		new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10, 0, 0, 0, 13, (byte)'I', (byte)'H', (byte)'D', (byte)'R', 0, 0, 0, 64, 0, 0, 0, 32 }.CopyTo(png, 0);
		// PromoButtonsTakeTheirTextureAndLink expects the texture loaded from this file to be 64
		// by 32 pixels.
		File.WriteAllBytes(Path.Combine(dir, "icon.png"), png);
		// Each Replace includes the closing < so that only a whole value is changed; text that is
		// not found leaves the XML unchanged without an error.
		string xml = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "alnevex.xml"))
			.Replace("Sample Wrestling<", "Copy Game<").Replace("<AdDelayTime>60<", "<AdDelayTime>45<")
			.Replace("<PopupInfo>1,4,5<", "<PopupInfo>" + popupInfo + "<")
			.Replace("https://promo.example/buttons/game1.png", new Uri(Path.Combine(dir, "icon.png")).AbsoluteUri);
		File.WriteAllText(Path.Combine(dir, "promo.xml"), xml);
		return new Uri(Path.Combine(dir, "promo.xml")).AbsoluteUri;
	}

	static OBMENOAdsManager Manager { get { return OBMENOAdsManager.Instance; } }

	[Fact]
	public void SettingsComeFromTheLocalXmlOrTheCopyThePrefNames()
	{
		Play.Scene("splash");
		Play.Lines("wait 1");
		Assert.Equal("Menu", Host.SceneName);
		Assert.NotNull(Manager);
		Assert.Equal("Sample Wrestling", AdIDs.GameName);
		Assert.Equal(60f, AdIDs.AdDelayTime);
		// AdIDs.ADMOB is the PlayerPrefs key, and the value stored under it comes from the XML.
		Assert.Equal("YOUR_ADMOB_APP_ID", PlayerPrefs.GetString(AdIDs.ADMOB));
		Assert.Equal("1,4,5", Manager.CurrentIDPopupInfo);

		string copy = PromoCopy();
		// The second argument to Play.Scene runs before the scene starts, so the pref is already
		// set when the manager reads it; the copy's address then appears in the printed output.
		Play.Scene("splash", () => PlayerPrefs.SetString(AdIDs.XML_LINK, copy));
		Play.Lines("wait 1");
		Assert.Equal("Copy Game", AdIDs.GameName);
		Assert.Equal(45f, AdIDs.AdDelayTime);
		Assert.Contains(copy, Play.Printed());

		// A missing main address falls back to the backup one.
		Play.Scene("splash", () => PlayerPrefs.SetString(AdIDs.BACKUP_XML_LINK, copy));
		Play.Lines("wait 1");
		Assert.Equal("Copy Game", AdIDs.GameName);
	}

	[Fact]
	public void ThePopupShowsTheListedIconsAndOpensTheirLinks()
	{
		Play.Scene("splash");
		// GAMEPLAY opens no popup, but LEVEL_FAIL does. With popup info 1,4,5 the left icon is
		// hidden, and the right icon and the first more-games slot are shown.
		Play.Lines("wait 1", "click OBMENOAdsManager ShowPopupAd GAMEPLAY");
		Assert.Null(GameObject.FindObjectOfType<OBMENOPopupAd>());
		Play.Lines("click OBMENOAdsManager ShowPopupAd LEVEL_FAIL");
		OBMENOPopupAd popup = GameObject.FindObjectOfType<OBMENOPopupAd>();
		Assert.False(popup.LeftIcon.activeSelf);
		Assert.True(popup.RightIcon.activeSelf && popup.MoreGames1.activeSelf);
		Play.Printed();
		// A tap at (928, 504) opens the game 4 link. After HidePopupAd the same tap opens nothing,
		// and the right icon's renderer is off while the popup's own renderer stays on.
		Play.Lines("tap 928 504");
		Assert.Contains("OpenURL: https://promo.example/games/sample-game-4", Play.Printed());

		Play.Lines("click OBMENOAdsManager HidePopupAd", "tap 928 504");
		Assert.DoesNotContain("OpenURL", Play.Printed());
		Assert.False(popup.RightIcon.GetComponent<Renderer>().enabled);
		Assert.True(popup.GetComponent<Renderer>().enabled);
		// ShowPopupAd with no placement shows the popup again, and a tap at (640, 216) opens the
		// game 2 link.
		Play.Lines("click OBMENOAdsManager ShowPopupAd", "tap 640 216");
		Assert.Contains("OpenURL: https://promo.example/games/sample-game-2", Play.Printed());
	}

	[Fact]
	public void PromoButtonsTakeTheirTextureAndLink()
	{
		string copy = PromoCopy();
		Play.Scene("splash", () => PlayerPrefs.SetString(AdIDs.XML_LINK, copy));
		// The extra 0.1 s gives the icon one more step to arrive. Button 2 has no icon and keeps a
		// null sprite, and buttons 1, 6 and 7 each open their numbered link.
		Play.Lines("wait 1", "wait 0.1");
		Sprite sprite = Play.Get<UnityEngine.UI.Image>("PromoButton1").sprite;
		Assert.Equal(64, sprite.texture.width);
		Assert.Equal(32, sprite.texture.height);
		Assert.Null(Play.Get<UnityEngine.UI.Image>("PromoButton2").sprite);
		Play.Printed();
		Play.Lines("click PromoButton1 urlredirect", "click PromoButton6 urlredirect", "click PromoButton7 urlredirect");
		string printed = Play.Printed();
		Assert.Contains("OpenURL: https://promo.example/games/sample-game-1", printed);
		Assert.Contains("OpenURL: https://promo.example/games/sample-game-6", printed);
		Assert.Contains("OpenURL: https://promo.example/games/sample-game-7", printed);
	}

	[Fact]
	public void TheMoreGamesBridgeReachesAndroidAndTheBackButtonClosesExitsOrQuits()
	{
		Play.Scene("splash");
		Play.Lines("wait 1", "click OBMENOAdsManager ShowMoreGames", "click OBMENOAdsManager Share", "click OBMENOAdsManager ShowRatePopup",
			"click OBMENOAdsManager ShowPromoPopup hello", "click OBMENOAdsManager ShowToast hi");
		// Each call prints the Android method with arguments taken from the XML: the web view
		// address and package, the share link and text, the game name, and the callback object and
		// method.
		string printed = Play.Printed();
		Assert.Contains("webViewClass.showWebView(https://promo.example/moregames/index.html, com.example.samplewrestling)", printed);
		Assert.Contains("webViewClass.nativeshare(https://promo.example/games/sample-wrestling, Sample Wrestling\nA sample wrestling game.)", printed);
		Assert.Contains("webViewClass.showRatePopup(Sample Wrestling)", printed);
		Assert.Contains("webViewClass.showPromo(Sample Wrestling, OBMENOAdsManager, PromoCallBack, hello)", printed);
		Assert.Contains("webViewClass.showToastMessage(hi)", printed);

		// The first Escape closes the open web view. When online, the next Escape opens the exit
		// page and the one after closes it; when offline, Escape requests quit.
		Play.Lines("key Escape");
		Assert.Contains("hideWebView", Play.Printed());
		Host.Online = true;
		Play.Lines("key Escape");
		Assert.Contains("showWebView(https://promo.example/exit/index.html, com.example.samplewrestling)", Play.Printed());
		Play.Lines("key Escape");
		Assert.Contains("hideWebView", Play.Printed());
		Assert.False(Host.QuitRequested);
		Host.Online = false;
		Play.Lines("key Escape");
		Assert.True(Host.QuitRequested);
	}
}
