/*
 * Plays whole matches through the scripted host and checks GameManage's entry timings, the health
 * refill offer, the coin payouts and the end screens. Time is simulated: each wait in Play.Lines
 * advances the scene by that many seconds, and the checks record which objects Play.Active reports
 * after each span. Coins are kept in the PlayerPrefs key TotalCoins, so tests set it before an
 * action and compare it afterwards. Several tests end a match by setting the player's health or
 * hiding the enemies directly instead of fighting.
 */
using StandIn;
using UnityEngine;
using Xunit;

public class MatchTests
{
	[Fact]
	public void RumbleRunsWithTheTimingsOfTheChain()
	{
		Play.Scene("Menu");
		GameManage gm = Play.Gm;
		// gameStart shows Loading and prints a banner line. 5.1 s later the loading screen is
		// gone, and walking wrestler 10 and the player's name board are shown.
		Play.Lines("click GameManage gameStart");
		Assert.True(Play.Active(gm.Loading));
		Assert.Contains("banner shows", Play.Printed());
		Play.Lines("wait 5.1");
		Assert.False(Play.Active(gm.Loading));
		Assert.True(Play.Active(gm.Walkingwrestlers[10]) && Play.Active(gm.playerNameBoard));
		// The player's entry is a 10 s walk followed by 3 s in the ring. Three seconds later the
		// first opponent repeats the same 10 s and 3 s pattern, is placed at enemyposition and
		// sets rumbleno to 1.
		Play.Lines("wait 10");
		Assert.True(Play.Active(gm.ringentrywreslters[10]));
		Play.Lines("wait 3");
		Assert.True(Play.Active(gm.Player) && Play.Active(gm.cf));
		Play.Lines("wait 3");
		Assert.True(Play.Active(gm.Walkingwrestlers[0]) && Play.Active(gm.Enemy1NameBoard));
		Play.Lines("wait 10");
		Assert.True(Play.Active(gm.ringentrywreslters[0]));
		Play.Lines("wait 3");
		Assert.True(Play.Active(gm.Enemys[0]));
		Assert.Equal(gm.enemyposition.transform.position, gm.Enemys[0].transform.position);
		Assert.Equal(1, gm.rumbleno);
		// Fifty seconds later the timer board starts counting down from 10 and reads 7 three
		// seconds after that, so it drops by one each second.
		Play.Lines("wait 50");
		Assert.True(Play.Active(gm.TimerBoard));
		Assert.Equal("10", gm.TimerBoard.GetComponent<UILabel>().text);
		Play.Lines("wait 3");
		Assert.Equal("7", gm.TimerBoard.GetComponent<UILabel>().text);
		// When the count ends, the second entrant's UI and walker appear. Enemys[1] is active 13 s
		// later, and its entry UI is hidden again 10 s after that.
		Play.Lines("wait 7");
		Assert.True(Play.Active(gm.entryenemyUI[1]) && Play.Active(gm.Walkingwrestlers[1]));
		Play.Lines("wait 13");
		Assert.True(Play.Active(gm.Enemys[1]));
		Play.Lines("wait 10");
		Assert.False(Play.Active(gm.entryenemyUI[1]));
		// Slot 3 sends the next entrant after 10 s instead of 60.
		Play.Lines("wait 136", "wait 13");
		// Enemys[4] arrives 23 s after Enemys[3], which is the shortened 10 s gap plus the 13 s
		// entry.
		Assert.True(Play.Active(gm.Enemys[3]));
		Play.Lines("wait 23");
		Assert.True(Play.Active(gm.Enemys[4]));
	}

	[Fact]
	public void LowHealthPausesWithTheRefillOffer()
	{
		Play.MatchWithFirstOpponent();
		GameManage gm = Play.Gm;
		CharacterMovement player = gm.Player.GetComponent<CharacterMovement>();
		// A health of 10 pauses the game (timeScale 0) and shows HealthPopup within 0.1 s.
		player.Health = 10;
		Play.Lines("wait 0.1");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Play.Active(gm.HealthPopup));
		PlayerPrefs.SetInt("TotalCoins", 120);
		// With 120 coins, the refill costs 50 and leaves 70. It also restores health to 100,
		// resumes time and hides the popup.
		Play.Lines("click GameManage regainHealthOk");
		Assert.Equal(70, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal(100, player.Health);
		Assert.Equal(1, Time.timeScale);
		Assert.False(Play.Active(gm.HealthPopup));

		// Exactly 50 is not enough: the boost offer goes to billing, which answers unpaid.
		player.Health = 10;
		PlayerPrefs.SetInt("TotalCoins", 50);
		Play.Lines("wait 0.1", "click GameManage regainHealthOk");
		Assert.Contains("boost", Play.Printed());
		Assert.Equal(50, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal(0, Time.timeScale);
		// Cancel resumes time and closes the popup but leaves health at 10.
		Play.Lines("click GameManage regainHealthCancel");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Play.Active(gm.HealthPopup));
		Assert.Equal(10, player.Health);
	}

	[Fact]
	public void BeatingAllTenPaysAndCountsTheWin()
	{
		Play.Scene("Menu");
		GameManage gm = Play.Gm;
		PlayerPrefs.SetInt("TotalCoins", 250);
		// 592 s after gameStart the last opponent, Enemys[9], is in and FinalEnemyCheck is set;
		// hiding every enemy then counts as the win.
		Play.Lines("click GameManage gameStart", "wait 592");
		Assert.True(gm.Enemys[9].activeSelf && gm.FinalEnemyCheck);
		foreach (GameObject enemy in gm.Enemys)
			enemy.SetActive(false);
		Play.Lines("wait 0.1");
		// The win adds 1000 to the 250 coins set earlier. Five seconds later LevelComplete shows
		// with time paused and the Matcheswin label reading 1.
		Assert.Equal(1250, PlayerPrefs.GetInt("TotalCoins"));
		Play.Lines("wait 5");
		Assert.True(Play.Active(gm.LevelComplete));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("1", Play.Get<UILabel>("Matcheswin").text);

		// continuegamespecial opens the store, hides the level screen and the player, and leaves
		// roomcount plus rumbleno at 0.
		Play.Lines("click GameManage continuegamespecial");
		Assert.True(Play.Active(gm.StoreUI));
		Assert.False(Play.Active(gm.LevelComplete) || gm.Player.activeSelf);
		Assert.Equal(0, gm.roomcount + gm.rumbleno);
	}

	[Fact]
	public void LosingPaysByEntrantsAndContinuesToTheWardrobe()
	{
		Play.MatchWithFirstOpponent();
		GameManage gm = Play.Gm;
		CharacterMovement player = gm.Player.GetComponent<CharacterMovement>();
		// Losing in round one, with rumbleno at 1, pays 300 coins within 0.1 s.
		player.Health = 0;
		Play.Lines("wait 0.1");
		Assert.Equal(300, PlayerPrefs.GetInt("TotalCoins"));
		// Health under 15 paused the game with the refill offer first.
		Play.Lines("click GameManage regainHealthCancel", "wait 5");
		Assert.True(Play.Active(gm.LevelFailed));
		Assert.Equal(0, Time.timeScale);

		// Sixty seconds after continuegame the wardrobe is open and the match is reset: fighters
		// and walkers are hidden, the first opponent is back at 100 health and rumbleno is 0.
		Play.Lines("click GameManage continuegame", "wait 60");
		Assert.True(Play.Active(gm.upgradesUI));
		Assert.False(Play.Active(gm.LevelFailed) || gm.Player.activeSelf || gm.Enemys[0].activeSelf || Play.Active(gm.Walkingwrestlers[1]));
		Assert.Equal(100, gm.Enemys[0].GetComponent<EnemyAI>().Health);
		Assert.Equal(0, gm.rumbleno);
	}

	[Fact]
	public void LossPayoutFollowsTheEntrantCount()
	{
		// rumbleno: 1-5 earn 300, 6-9 earn 600, over 9 earn 500.
		int[,] cases = { { 3, 300 }, { 6, 600 }, { 7, 600 }, { 10, 500 }, { 9, 600 }, { 5, 300 } };
		Play.MatchWithFirstOpponent();
		GameManage gm = Play.Gm;
		CharacterMovement player = gm.Player.GetComponent<CharacterMovement>();
		for (int i = 0; i < cases.GetLength(0); i++) {
			int before = PlayerPrefs.GetInt("TotalCoins");
			// Each pass sets rumbleno, sets LevelFailedcheck to true and drops health to 0, then
			// expects TotalCoins to grow by exactly that case's amount within 0.04 s. The pairs
			// 5/6 and 9/10 sit on the edges of the bands.
			gm.rumbleno = cases[i, 0];
			gm.LevelFailedcheck = true;
			player.Health = 0;
			Play.Lines("wait 0.04");
			Assert.Equal(before + cases[i, 1], PlayerPrefs.GetInt("TotalCoins"));
		}
	}
}
