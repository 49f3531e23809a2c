/*
 * Drives fights through scripted input and checks the player's CharacterMovement and the
 * opponent's EnemyAI. Each test starts a match through Play, then alternates Play.Lines commands
 * (key presses, axis values, waits in seconds) with checks on animator states, health and
 * positions. Play.Until polls a condition for up to the given number of seconds, so checks that
 * depend on timing wait for a state instead of trusting a fixed delay. The Player property and the
 * State helper read the live components on every call, so they show whatever the latest step left
 * behind.
 */
using StandIn;
using UnityEngine;
using Xunit;

public class FightTests
{
	static CharacterMovement Player { get { return Play.Gm.Player.GetComponent<CharacterMovement>(); } }
	static string State(Component c) { return c.GetComponent<Animator>().currentState; }

	[Fact]
	public void PunchesHurtTheOpponentInFrontAndTheStickMovesThePlayer()
	{
		EnemyAI enemy = Play.MatchWithFirstOpponent();
		Assert.Equal(enemy.transform, Player.targetToLookAt);
		// One press of Y puts the opponent into a state whose name starts with hit_ within half a
		// second; three seconds later its health lies between 93 and 97.5.
		Play.Lines("key Y", "wait 0.5");
		Assert.StartsWith("hit_", State(enemy));
		Play.Lines("wait 3");
		Assert.InRange(enemy.Health, 93f, 97.5f);
		// O and X add two more blows, and together with the first they leave health between 80 and
		// 90, so the test allows each blow a range rather than a fixed amount.
		Play.Lines("wait 2", "key O", "wait 3.5", "key X", "wait 4");
		Assert.InRange(enemy.Health, 80f, 90f);

		Vector3 start = Player.transform.position;
		// Holding the Horizontal axis at 1 for half a second must carry the player more than 0.3
		// units along +x; the axis goes back to 0 so that later steps start from rest.
		Play.Lines("axis Horizontal 1", "wait 0.5", "axis Horizontal 0");
		Assert.True(Player.transform.position.x - start.x > 0.3f);
		// The look target is cleared, and a press of Q must point it back at the opponent's
		// transform.
		Player.targetToLookAt = null;
		Play.Lines("key Q");
		Assert.Equal(enemy.transform, Player.targetToLookAt);
	}

	[Fact]
	public void AHitOpponentChasesAndItsBlowsHurtThePlayer()
	{
		EnemyAI enemy = Play.MatchWithFirstOpponent();
		// Five seconds with no input leave the player at full health, so the opponent does not
		// strike before it is hit.
		Play.Lines("wait 5");
		Assert.Equal(100, Player.Health);
		Play.Lines("key Y", "wait 3");
		Assert.True(enemy.AttackEnemy);
		Assert.True(Player.Health < 99);

		// The player backs away along -z for two seconds. The opponent must follow to z under 0.5
		// and face the player within about 26 degrees, which is a dot product above 0.9.
		Play.Lines("axis Vertical -1", "wait 2", "axis Vertical 0", "wait 3");
		Assert.True(enemy.transform.position.z < 0.5f);
		Vector3 toPlayer = (Player.transform.position - enemy.transform.position).normalized;
		Assert.True(Vector3.Dot(enemy.transform.forward, toPlayer) > 0.9f);
	}

	[Fact]
	public void ACounterInTheAttackWindowPlaysAPairAndDrainsTheOpponent()
	{
		EnemyAI enemy = Play.MatchWithFirstOpponent();
		Play.Lines("key Y");
		// Until waits up to 3 s for the first swing of the opponent's attack, and T pressed inside
		// that swing is the counter.
		Assert.True(Play.Until(() => State(enemy) == "Combat_1_Attack_1", 3));
		Play.Lines("key T", "wait 0.4");
		Assert.True(Player.counterAttacking);
		Assert.False(enemy.AttackEnemy);
		// The player's state name without _Player must start with Counter_, and the same name with
		// _Enemy added must be the opponent's state; for example, Counter_2_Player pairs with
		// Counter_2_Enemy.
		string pair = State(Player).Replace("_Player", "");
		Assert.StartsWith("Counter_", pair);
		Assert.Equal(pair + "_Enemy", State(enemy));
		// Within one second of the counter, the opponent loses more than half a point of health.
		float health = enemy.Health;
		Play.Lines("wait 1");
		Assert.True(enemy.Health < health - 0.5f);

		// By 2.5 s after the counter the flag is clear. Moving left then costs the opponent under
		// a point and the player nothing, which shows the counter's damage has stopped.
		Play.Lines("wait 1.5");
		Assert.False(Player.counterAttacking);
		health = enemy.Health;
		Vector3 start = Player.transform.position;
		Play.Lines("axis Horizontal -1", "wait 0.5", "axis Horizontal 0", "wait 1");
		Assert.True(start.x - Player.transform.position.x > 0.3f);
		Assert.True(health - enemy.Health < 1f);
		Assert.Equal(100, Player.Health);

		// The next provocation starts a new attack, whose first swing is due at once.
		Play.Lines("key Y");
		Assert.True(Play.Until(() => State(enemy) == "Combat_1_Attack_1", 2));
	}

	[Fact]
	public void AThrownChairFellsTheOpponent()
	{
		EnemyAI enemy = Play.MatchWithFirstOpponent();
		Play.Lines("axis Horizontal 1");
		// Walking right must set takeaway within two seconds. U then takes the chair, so no object
		// tagged chair is left and the hand copy is shown.
		Assert.True(Play.Until(() => Player.takeaway, 2));
		Play.Lines("axis Horizontal 0", "key U");
		Assert.Null(GameObject.FindGameObjectWithTag("chair"));
		Assert.True(Player.dummyHandchair.activeSelf);
		Play.Lines("wait 1");
		// A second later an object named chair(Clone) exists, and within two more seconds the
		// opponent reaches its fall state.
		Assert.NotNull(Play.Find("chair(Clone)"));
		Assert.True(Play.Until(() => State(enemy) == "fall", 2));
	}

	[Fact]
	public void AKnockedOutOpponentBringsTheCutscene()
	{
		EnemyAI enemy = Play.MatchWithFirstOpponent();
		// Both health fields are pushed below zero, and the final cutscene must be showing within
		// one second.
		enemy.Health = enemy.DestinationHealth = -1;
		Assert.True(Play.Until(() => Play.Gm.finalcutscene.activeSelf, 1));
		ThrowingScript cutscene = Play.Gm.finalcutscene.GetComponentInChildren<ThrowingScript>();
		// While the cutscene runs it shows player entry 10 and enemy entry 0 but not player entry
		// 5, and both fighters are hidden.
		Assert.True(cutscene.player[10].activeSelf && cutscene.enemy[0].activeSelf);
		Assert.False(cutscene.player[5].activeSelf);
		Assert.False(Player.gameObject.activeSelf || enemy.gameObject.activeSelf);
		// Ten seconds later the player is back, while the cutscene and the beaten opponent stay
		// hidden.
		Play.Lines("wait 10");
		Assert.True(Player.gameObject.activeSelf);
		Assert.False(Play.Gm.finalcutscene.activeSelf || enemy.gameObject.activeSelf);
	}

	[Fact]
	public void TheRefereeWalksFacesItsTargetAndEndsByMatchstarted()
	{
		Play.Scene("Menu");
		// 18.1 s is the same entry chain that MatchTests traces: 5.1 s of loading, a 10 s walk and
		// 3 more seconds.
		Play.Lines("click GameManage gameStart", "wait 18.1");
		RefreeAI referee = Play.Get<RefreeAI>("Refree");
		Vector3 start = referee.transform.position;
		Play.Lines("wait 3");
		// In three seconds the referee must move more than a unit and end up facing the player. y
		// is zeroed so that height difference does not affect the 0.9 dot test.
		Assert.True(Vector3.Distance(start, referee.transform.position) > 1f);
		Vector3 toPlayer = Player.transform.position - referee.transform.position;
		toPlayer.y = 0;
		Assert.True(Vector3.Dot(referee.transform.forward, toPlayer.normalized) > 0.9f);

		// In evade mode it keeps a point 2 units behind it, and steps 4 back when closer than 2.
		foreach (float apart in new[] { 2.5f, 1f }) {
			// The direction (3,0,4) normalises to (0.6,0,0.8), so the referee is placed 2.5 and
			// then 1 unit from the player. After one 0.02 s step, targetDesPos must be 2 or 4
			// units away, respectively, to one decimal place, and roughly opposite toPlayer as it
			// was measured earlier.
			referee.transform.position = Player.transform.position + new Vector3(3, 0, 4).normalized * apart;
			Play.Lines("wait 0.02");
			Vector3 back = referee.targetDesPos - referee.transform.position;
			Assert.Equal(apart > 2 ? 2f : 4f, back.magnitude, 1);
			Assert.True(Vector3.Dot(back.normalized, toPlayer.normalized) < -0.9f);
		}
		// The PlayerPrefs key matchstarted controls the referee: a value of 1 gives the victory
		// state and 2 gives the dead state with dead set, each within 0.04 s.
		PlayerPrefs.SetInt("matchstarted", 1);
		Play.Lines("wait 0.04");
		Assert.Equal("victory", State(referee));
		PlayerPrefs.SetInt("matchstarted", 2);
		Play.Lines("wait 0.04");
		Assert.Equal("dead", State(referee));
		Assert.True(referee.dead);
	}
}
