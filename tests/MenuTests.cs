/*
 * Checks the splash and menu scenes and two side scenes through the scripted host: screen
 * switching, the saved sound settings, outside links, camera and prop motion, and the timed enemy
 * arrivals of the rumble and test scenes. Each test loads a scene with Play.Scene, sends click,
 * key and wait lines, then reads state back from GameObjects, PlayerPrefs and Play.Printed. Host
 * reports the name of the loaded scene and lets a test load a scene again and step it once.
 */
using StandIn;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void TheSplashOpensTheMenuWithItsMusicAndFirstRunDefaults()
	{
		Play.Scene("splash");
		// One second on the splash is enough to reach Menu, with the promo manager present and the
		// main-menu clip playing on the first AudioSource of BGM.
		Play.Lines("wait 1");
		Assert.Equal("Menu", Host.SceneName);
		Assert.NotNull(Play.Find("OBMENOAdsManager"));
		Assert.True(Play.Active(Play.Gm.MainMenu) && Play.Active(Play.Gm.MainMenuUI));
		AudioSource music = Play.Gm.BGM.GetComponents<AudioSource>()[0];
		Assert.Equal(Play.Gm.mainmenusound, music.clip);
		Assert.True(music.isPlaying);
		// A fresh run stores these starting values in PlayerPrefs.
		Assert.Equal(1, PlayerPrefs.GetInt("pants1"));
		Assert.Equal(2, PlayerPrefs.GetInt("hairstyle6count"));
		Assert.Equal(1, PlayerPrefs.GetInt("addisplaysetting"));
	}

	[Fact]
	public void ScreensSwitchAndTheSettingsAreSaved()
	{
		Play.Scene("Menu");
		GameManage gm = Play.Gm;
		Assert.False(Play.Active(gm.Settingsmenu));
		// upgrades replaces the main menu with the wardrobe and its display camera and switches
		// the music to charactercustomsound. StoreEnable and MainMenuEnable each show one screen
		// and hide the one before it.
		Play.Lines("click GameManage upgrades");
		Assert.True(Play.Active(gm.upgradesUI) && Play.Active(gm.upgradedisplaycamera));
		Assert.False(Play.Active(gm.MainMenu));
		Assert.Equal(gm.charactercustomsound, gm.BGM.GetComponent<AudioSource>().clip);
		Play.Lines("click GameManage StoreEnable");
		Assert.True(Play.Active(gm.StoreUI));
		Assert.False(Play.Active(gm.upgradesUI));
		Play.Lines("click GameManage MainMenuEnable");
		Assert.True(Play.Active(gm.MainMenu));
		Assert.False(Play.Active(gm.StoreUI));

		// Turning music and sound off removes BGM and fight sounds from Play.Find and stores 0
		// under both keys. Turning them on again brings back BGM and Bellsound and stores 1 under
		// each key, so the sum is 2.
		Play.Lines("click SoundSystem settingson", "click SoundSystem MusicOff", "click SoundSystem SoundOff");
		Assert.True(Play.Active(gm.Settingsmenu) && Play.Active(Play.Find("MusicOn")));
		Assert.Null(Play.Find("BGM"));
		Assert.Null(Play.Find("fight sounds"));
		Assert.Equal(0, PlayerPrefs.GetInt("Music") + PlayerPrefs.GetInt("Sound"));
		Play.Lines("click SoundSystem MusicOn", "click SoundSystem SoundOn", "click SoundSystem SoundClose");
		Assert.True(Play.Active(gm.BGM) && Play.Find("Bellsound") != null);
		Assert.Equal(2, PlayerPrefs.GetInt("Music") + PlayerPrefs.GetInt("Sound"));
		Assert.False(Play.Active(gm.Settingsmenu));

		// The choice holds when the scene loads again.
		Play.Lines("click SoundSystem MusicOff");
		// One Host.Step after the reload is enough for the saved Music value of 0 to keep BGM
		// absent.
		Host.LoadScene("Menu");
		Host.Step();
		Assert.Null(Play.Find("BGM"));
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
	}

	[Fact]
	public void LinksOpenAndTheMoreGamesIndicatorReturns()
	{
		Play.Scene("Menu");
		// The three buttons print OpenURL lines for a store app page and a developer page.
		// moregames also hides the indicator, which comes back between 119.9 and 120.1 s later, so
		// the delay is 120 s.
		Play.Lines("click GameManage ratebutton", "click GameManage youtubebutton", "click GameManage moregames");
		string printed = Play.Printed();
		Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=", printed);
		Assert.Contains("OpenURL: https://play.google.com/store/apps/developer?id=", printed);
		Assert.False(Play.Active(Play.Gm.moregamesindcator));
		Play.Lines("wait 119.9");
		Assert.False(Play.Active(Play.Gm.moregamesindcator));
		Play.Lines("wait 0.2");
		Assert.True(Play.Active(Play.Gm.moregamesindcator));
	}

	[Fact]
	public void TheCameraFollowsThePlayerAndThePropsMove()
	{
		Play.Scene("Menu");
		Transform orbit = Play.Find("MenuOrbit").transform;
		Vector3 start = orbit.position;
		// After 4.5 s the orbit point has turned a quarter circle about the y axis, so (x, z)
		// becomes (z, -x), within 0.2. For example, (0, 5) becomes (5, 0).
		Play.Lines("wait 4.5");
		Assert.Equal(-start.x, orbit.position.z, 0.2);
		Assert.Equal(start.z, orbit.position.x, 0.2);

		Play.Lines("click GameManage gameStart", "wait 5.1");
		Transform walker = Play.Gm.Walkingwrestlers[10].transform;
		Play.Lines("wait 2");
		// Two seconds into the walk, the walker is at z 3. Eleven seconds later the Pivot follows
		// the player and exactly one flame object exists.
		Assert.Equal(3f, walker.position.z, 0.2);
		Play.Lines("wait 11");
		Assert.Equal(Play.Gm.Player.transform, Play.Get<Pivot>("Pivot").target);
		Assert.Single(GameObject.FindGameObjectsWithTag("flame"));
		// Continuing and then starting again must not leave a second flame behind.
		Play.Lines("click GameManage continuegame", "click GameManage gameStart", "wait 18.1");
		Assert.Single(GameObject.FindGameObjectsWithTag("flame"));
	}

	[Fact]
	public void TheRumbleSceneAddsAnEnemyEveryThirtySeconds()
	{
		Play.Scene("rumble");
		RoyalRumbleManager rumble = Play.Get<RoyalRumbleManager>("RoyalRumbleManager");
		// One enemy is active at load, the second appears between 29.9 and 30.1 s, and enemies[4]
		// is active at 120 s, so one enemy is added every 30 s.
		Assert.Single(System.Array.FindAll(rumble.enemies, e => e.activeSelf));
		Play.Lines("wait 29.9");
		Assert.False(rumble.enemies[1].activeSelf);
		Play.Lines("wait 0.2");
		Assert.True(rumble.enemies[1].activeSelf);
		Play.Lines("wait 90");
		Assert.True(rumble.enemies[4].activeSelf);
	}

	[Fact]
	public void TestScriptRunsItsChainToTheEnemiesAndTheirCutscene()
	{
		Play.Scene("test");
		TestScript test = Play.Get<TestScript>("TestScript");
		// The chain in the test scene runs as follows: ring entry at 10.1 s, player and manager at
		// 14.1, first walker at 17.1, first enemy and its group at 30.1, and second enemy at 103.1
		// with Enemy2group[0] hidden.
		Assert.True(Play.Active(test.wrestlingentry));
		Play.Lines("wait 10.1");
		Assert.True(Play.Active(test.Wrestlingringentry));
		Play.Lines("wait 4");
		Assert.True(Play.Active(test.Player) && Play.Active(test.Gamemanager));
		Play.Lines("wait 3");
		Assert.True(Play.Active(test.Walkingwrestlers[0]));
		Play.Lines("wait 13");
		Assert.True(Play.Active(test.Enemys[0]) && Play.Active(test.Enemy1group[0]));
		Play.Lines("wait 73");
		Assert.True(Play.Active(test.Enemys[1]) && Play.Active(test.Enemy2group[1]));
		Assert.False(test.Enemy2group[0].activeSelf);

		// FinalCutscene is called directly after Enemys[1] is hidden; ten seconds later the
		// cutscene is gone and that enemy is active again.
		test.Enemys[1].SetActive(false);
		test.FinalCutscene(1, 5, 1);
		Assert.True(Play.Active(test.finalcutscene));
		Play.Lines("wait 10");
		Assert.False(test.finalcutscene.activeSelf);
		Assert.True(test.Enemys[1].activeSelf);
	}
}
