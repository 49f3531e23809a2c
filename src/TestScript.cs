/*
 * Runs the rumble entrance sequence with chained Invoke timers. Start shows the entry view for 10
 * s, then ringentry and matchstart add 2 s each before PlayerEnabled turns on the player and game
 * manager. From there walkwrestlers, Ringentry (10 s later) and EnemyActivate (3 s later) repeat
 * as a loop. rumbleno picks the wrestler in every array and advances after each EnemyActivate,
 * while roomcount picks which enemy group and Enemys slot to enable. FinalCutscene shows a
 * cutscene for 10 s, then ResetFighting restores the player or one enemy.
 */
using UnityEngine;

public class TestScript : MonoBehaviour
{
	public GameObject wrestlingentry, Wrestlingringentry, Matchstart, Gamemanager, Player;
	public GameObject[] WalkingCamera;
	public GameObject[] Enemys, Walkingwrestlers, ringentrywreslters;
	public GameObject[] Playergroup, Enemy1group, Enemy2group, Enemy3group, Enemy4group, Enemy5group, Enemy6group, Enemy7group, Enemy8group, Enemy9group, Enemy10group;
	/// <summary>
	/// rumbleno indexes ringentrywreslters, Walkingwrestlers and the enemy groups, so each needs an
	/// entry at that index.
	/// </summary>
	public int rumbleno, roomcount;
	public int enemyno, calltype;
	public GameObject finalcutscene;
	// Use this for initialization
	void Start()
	{
		wrestlingentry.SetActive (true);
		Wrestlingringentry.SetActive (false);
		Invoke ("ringentry", 10f);
	}
	void ringentry()
	{
		wrestlingentry.SetActive (false);
		Wrestlingringentry.SetActive (true);
		Invoke ("matchstart", 2f);
	}

	/// <summary>
	/// Leaves the same objects active as ringentry; it only adds a 2-second delay.
	/// </summary>
	void matchstart()
	{
		wrestlingentry.SetActive (false);
		Wrestlingringentry.SetActive (true);
		Invoke ("PlayerEnabled", 2f);
	}
	void PlayerEnabled()
	{
		wrestlingentry.SetActive (false);
		Wrestlingringentry.SetActive (false);
		Player.SetActive (true);
		Gamemanager.SetActive (true);
		Invoke ("walkwrestlers", 3f);
	}
	public	void Ringentry()
	{
		// All are hidden first so that only the current wrestler shows.
		foreach (GameObject g in ringentrywreslters) {
			g.SetActive (false);
		}
		ringentrywreslters [rumbleno].SetActive (true);
		ringentrywreslters [rumbleno].GetComponent<Animator> ().Play ("Entry");
		wrestlingentry.SetActive (false);
		Wrestlingringentry.SetActive (true);
		Invoke ("EnemyActivate", 3f);
	}
	public void walkwrestlers()
	{
		foreach (GameObject g in Walkingwrestlers) {
			g.SetActive (false);
		}
		wrestlingentry.SetActive (true);
		Wrestlingringentry.SetActive (false);
		Walkingwrestlers [rumbleno].SetActive (true);
		// Needs a movementscript; restart puts the walker back at the position it recorded in its
		// Start.
		Walkingwrestlers [rumbleno].GetComponent<movementscript> ().restart ();
		Invoke ("Ringentry", 10f);
	}
	public void EnemyActivate()
	{
		wrestlingentry.SetActive (false);
		Wrestlingringentry.SetActive (false);
		// Trace: roomcount 0 and rumbleno 0 enable Enemy1group[0] and Enemys[0], then roomcount
		// becomes 1 and rumbleno 1, so the next round uses Enemy2group[1].
		if (roomcount == 0)
		{
			foreach (GameObject g in Enemy1group) {
				g.SetActive (false);
			}
			Enemy1group [rumbleno].SetActive (true);
			roomcount = 1;
			Enemys [0].SetActive (true);
			Invoke ("walkwrestlers", 60f);
		}
		else if (roomcount == 1)
		{
			Enemys [1].SetActive (true);
			foreach (GameObject g in Enemy2group) {
				g.SetActive (false);
			}
			Enemy2group [rumbleno].SetActive (true);
			roomcount = 2;
			Invoke ("walkwrestlers", 60f);
		}
		else if (roomcount == 2)
		{
			Enemys [2].SetActive (true);
			foreach (GameObject g in Enemy3group) {
				g.SetActive (false);
			}
			Enemy3group [rumbleno].SetActive (true);
			roomcount = 3;
			Invoke ("walkwrestlers", 60f);
		}
		else if (roomcount == 3)
		{
			Enemys [3].SetActive (true);
			foreach (GameObject g in Enemy4group) {
				g.SetActive (false);
			}
			Enemy4group [rumbleno].SetActive (true);
			roomcount = 4;
			// This step waits 10 s instead of 60 before the next walk-in.
			Invoke ("walkwrestlers", 10f);
		}
		else if (roomcount == 4)
		{
			foreach (GameObject g in Enemy5group) {
				g.SetActive (false);
			}
			Enemy5group [rumbleno].SetActive (true);
			roomcount = 5;
			Enemys [4].SetActive (true);
			Invoke ("walkwrestlers", 60f);
		}
		else if (roomcount == 5)
		{
			Enemys [5].SetActive (true);
			foreach (GameObject g in Enemy6group) {
				g.SetActive (false);
			}
			Enemy6group [rumbleno].SetActive (true);
			roomcount = 6;
			Invoke ("walkwrestlers", 60f);
		}
		else if (roomcount == 6)
		{
			Enemys [6].SetActive (true);
			foreach (GameObject g in Enemy7group) {
				g.SetActive (false);
			}
			Enemy7group [rumbleno].SetActive (true);
			roomcount = 7;
			Invoke ("walkwrestlers", 60f);
		}
		else if (roomcount == 7)
		{
			Enemys [7].SetActive (true);
			foreach (GameObject g in Enemy8group) {
				g.SetActive (false);
			}
			Enemy8group [rumbleno].SetActive (true);
			roomcount = 8;
			Invoke ("walkwrestlers", 10f);
		}
		else if (roomcount == 8)
		{
			Enemys [8].SetActive (true);
			foreach (GameObject g in Enemy9group) {
				g.SetActive (false);
			}
			Enemy9group [rumbleno].SetActive (true);
			roomcount = 9;
			Invoke ("walkwrestlers", 60f);
		}
		else if (roomcount == 9)
		{Enemys [9].SetActive (true);
			foreach (GameObject g in Enemy10group) {
				g.SetActive (false);
			}
			// Step 9 schedules nothing, so the loop stops here; later calls match no branch but
			// still advance rumbleno.
			Enemy10group [rumbleno].SetActive (true);

		}

		rumbleno++;
	}

	public void FinalCutscene(int hero,int enemy,int from)
	{
		finalcutscene.SetActive (true);
		calltype = from;
		// hero is stored as the enemy index; enemy is only logged.
		enemyno = hero;
		Debug.Log (hero + "hero No" + enemy + "villan no");
		Invoke ("ResetFighting", 10f);

	}
	public void ResetFighting()
	{
		finalcutscene.SetActive (false);
		// calltype 0 brings back the player; any other value re-enables Enemys[enemyno].
		if (calltype == 0)
		{
			Player.SetActive (true);
		}
		else
		{
			Enemys [enemyno].SetActive (true);
		}
	}
}
