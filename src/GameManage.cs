/*
 * Switches the game between main menu, upgrades, store and match by toggling scene objects and
 * background music, and runs a rumble match as a chain of delayed Invoke calls. A match goes
 * gameStart, then gameStartLoading 5 seconds later with the player's walk-in, then
 * PlayersRingentry and PlayerEnabled, then repeated walkwrestlers, Ringentry and EnemyActivate
 * rounds that bring in one enemy each. Update polls three flags every frame for low health, player
 * death and the final enemy's defeat, paying coins into PlayerPrefs. continuegame and
 * continuegamespecial cancel pending calls and zero the round counters so the next match starts
 * from the first enemy.
 */
using UnityEngine;

public class GameManage : MonoBehaviour {
	public GameObject wrestlingentry;
	public GameObject Wrestlingringentry;
	public GameObject Matchstart;
	public GameObject MainMenu;
	public GameObject MainMenuCamera;
	public GameObject MainMenuUI;
	public GameObject StoreUI;
	public GameObject VideoManager;
	public GameObject Match;
	public GameObject crosspromo;
	public GameObject AudienceManager;
	public GameObject popupstore;
	public GameObject Gamemanager;
	public GameObject Player;
	public GameObject cf;
	public GameObject playerposition;
	public GameObject enemyposition;
	public GameObject upgradesUI;
	public GameObject upgradedisplaycamera;
	public GameObject Settingsmenu;
	public GameObject[] Enemys;
	public GameObject[] Walkingwrestlers;
	public GameObject[] ringentrywreslters;
	public GameObject[] entryenemyUI;
	public GameObject[] customizedUI;
	public GameObject[] customizedUIdisplay;
	public GameObject[] customizedUIbuyselect;
	public int[] shirtprice;
	public int[] jeansprice;
	public int[] shoesprice;
	public int[] tatooprice;
	public int[] maskprice;
	public int[] hairstyleprice;
	public static bool throwlock;
	/// <summary>
	/// Index of the current entrant in Walkingwrestlers, ringentrywreslters and entryenemyUI;
	/// EnemyActivate adds one per enemy, and the loss payout reads it.
	/// </summary>
	public int rumbleno;
	/// <summary>
	/// Which customization tab is shown, 0 to 5, read every frame by selectedUi as an index into
	/// the three customizedUI arrays.
	/// </summary>
	public int uiselected;
	/// <summary>
	/// Chooses which Enemys slot EnemyActivate fills next; it climbs from 0 to 9 and stops there,
	/// and only continuegame or continuegamespecial set it back to 0.
	/// </summary>
	public int roomcount;
	/// <summary>
	/// Set by FinalCutscene and read by ResetFighting: calltype 0 restores the Player, and any
	/// other value restores Enemys[enemyno].
	/// </summary>
	public int enemyno;
	public int calltype;
	public GameObject finalcutscene;
	public GameObject LevelComplete;
	public GameObject LevelFailed;
	public Animator[] storeitems;
	public Animator[] mainmenuitems;
	public Animator[] upgradeitems;
	public GameObject playerNameBoard;
	public GameObject Enemy1NameBoard;
	public GameObject TimerBoard;
	public GameObject HealthPopup;
	/// <summary>
	/// Armed when a match starts; Update clears it on the first frame health is below 15, so the
	/// health popup opens once until regainHealthOk arms it again.
	/// </summary>
	public bool healthcheck;
	public bool LevelFailedcheck;
	public bool FinalEnemyCheck;
	/// <summary>
	/// Assigned in Start, giving other scripts a static handle to this instance; it is null before
	/// Start runs.
	/// </summary>
	public static GameManage gm;
	public GameObject BGM;
	public GameObject moregamesindcator;
	public AudioClip mainmenusound;
	public AudioClip charactercustomsound;
	public AudioClip Inappmenu;
	public AudioClip gameplaysound;
	/// <summary>
	/// Taken from BGM in Start: index 0 plays each screen's music and index 1 is a second track
	/// that only gameplay enables, so BGM needs at least two AudioSources.
	/// </summary>
	AudioSource[] audiosources;
	public GameObject Loading;


	/// <summary>
	/// pants1 and shoes1 are written as 1 on every launch. The audio sources must be fetched before
	/// MainMenuEnable indexes them, and timeScale goes back to 1 because the pause paths set it to
	/// 0.
	/// </summary>
	void Start(){
		PlayerPrefs.SetInt ("pants1", 1);
		PlayerPrefs.SetInt ("shoes1", 1);
		Settingsmenu.SetActive (false);
		Time.timeScale = 1;
		audiosources = BGM.GetComponents<AudioSource> ();
		gm = this;
		MainMenuEnable ();
	}

	void Update(){
		shirtbuttons ();
		selectedUi ();
		// Setting timeScale to 0 also holds every pending Invoke in the match chain, since Invoke
		// counts scaled time, until a popup button sets it back to 1.
		if (healthcheck == true) {
			if(Player.GetComponent<CharacterMovement>().Health<15){
			Time.timeScale = 0;
				GameObject.Find ("ads").GetComponent<AndroidAdMobBannerInterstitial> ().ShowBanner ();
					HealthPopup.SetActive (true);
					HealthPopup.GetComponent<Animator> ().Play ("regainanim");
					healthcheck = false;
					Debug.Log ("yes working");
			}
		}
		// FinalEnemyCheck is set only when the tenth enemy is activated; FindGameObjectWithTag
		// returns null once no active object carries the Enemy tag, which counts as a win worth
		// 1000 coins.
		if (FinalEnemyCheck == true) {
			if(GameObject.FindGameObjectWithTag("Enemy") == null){
				FinalEnemyCheck = false;
				PlayerPrefs.SetInt ("EarnedCoins", 1000);
				PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins") + PlayerPrefs.GetInt("EarnedCoins"));
				PlayerPrefs.SetInt ("Matcheswin", PlayerPrefs.GetInt ("Matcheswin") + 1);
				Invoke ("LevelCompletestage", 5f);
				Debug.Log ("yes working");
			}else{
			Debug.Log ("no enemy are there");
			}
		}
		if (LevelFailedcheck == true) {
			// The flag is cleared first so the payout and the delayed failure screen happen once
			// per match.
			if (Player.GetComponent<CharacterMovement> ().Health <= 0) {
			LevelFailedcheck = false;
				Debug.Log ("rumbleno" + rumbleno);
				// The loss payout depends on how many entrants have come in: 1 to 5 earns 300, 6
				// to 9 earns 600, above 9 earns 500.
				if(rumbleno > 0 && rumbleno <= 5)
				{
					PlayerPrefs.SetInt ("EarnedCoins", 300);
				}else  if(rumbleno > 5 && rumbleno <= 9 )
				{
					PlayerPrefs.SetInt ("EarnedCoins", 600);
				}
				else if(rumbleno > 9 ) 
				{
					PlayerPrefs.SetInt ("EarnedCoins", 500);
				}
				// With rumbleno 0 none of the branches runs, so whatever EarnedCoins already holds
				// is added. For example, rumbleno 7 stores 600 and adds it to TotalCoins.
				PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins") + PlayerPrefs.GetInt("EarnedCoins"));
				Invoke ("LevelFailedstage",5f);
			}
		}
	}

	/// <summary>
	/// Each screen method sets the active state of the shared objects itself instead of tracking
	/// which screen was open, so a new object that belongs to one screen has to be switched in the
	/// others too.
	/// </summary>
	public void MainMenuEnable(){
		Loading.SetActive (false);
		audiosources [0].clip = mainmenusound;
		audiosources [0].Play();
		audiosources [0].volume = 0.8f;
		audiosources [1].enabled = false;
		MainMenu.SetActive (true);
		crosspromo.SetActive (true);
		VideoManager.SetActive (true);
		AudienceManager.SetActive (false);
		MainMenuCamera.SetActive (true);
		upgradesUI.SetActive (false);
		upgradedisplaycamera.SetActive (false);
		MainMenuUI.SetActive (true);
		StoreUI.SetActive (false);
		Match.SetActive (false);
		wrestlingentry.SetActive (false);
		Wrestlingringentry.SetActive (false);
		cf.SetActive (false);
		playerNameBoard.SetActive (false);
		Enemy1NameBoard.SetActive (false);
		LevelComplete.SetActive (false);
		LevelFailed.SetActive (false);
		mainmenuanims ();
	}	
	public void upgrades(){
		Loading.SetActive (false);
		audiosources [0].clip = charactercustomsound;
		audiosources [0].volume = 0.8f;
		audiosources [0].Play();
		audiosources [1].enabled = false;
		MainMenu.SetActive (false);
		crosspromo.SetActive (false);
		VideoManager.SetActive (false);
		AudienceManager.SetActive (false);
		MainMenuCamera.SetActive (false);
		upgradesUI.SetActive (true);
		upgradedisplaycamera.SetActive (true);
		MainMenuUI.SetActive (false);
		StoreUI.SetActive (false);
		Match.SetActive (false);
		wrestlingentry.SetActive (false);
		Wrestlingringentry.SetActive (false);
		cf.SetActive (false);
		playerNameBoard.SetActive (false);
		Enemy1NameBoard.SetActive (false);
		LevelComplete.SetActive (false);
		LevelFailed.SetActive (false);
		upgradeanims ();

	}
	public void StoreEnable(){
		Loading.SetActive (false);
		audiosources [0].clip = Inappmenu;
		audiosources [0].Play();
		audiosources [0].volume = 0.8f;
		audiosources [1].enabled = false;
		Match.SetActive (false);
		MainMenu.SetActive (false);
		crosspromo.SetActive (false);
		VideoManager.SetActive (false);
		MainMenuCamera.SetActive (false);
		MainMenuUI.SetActive (false);
		upgradesUI.SetActive (false);
		upgradedisplaycamera.SetActive (false);
		StoreUI.SetActive (true);
		storeanims ();
		AudienceManager.SetActive (false);
		wrestlingentry.SetActive (false);
		Wrestlingringentry.SetActive (false);
		cf.SetActive (false);
		LevelComplete.SetActive (false);
		LevelFailed.SetActive (false);
	}
	/// <summary>
	/// Only hides the menus and shows Loading; gameStartLoading sets up the match 5 seconds later.
	/// </summary>
	public void gameStart(){
		Loading.SetActive (true);
		GameObject.Find ("ads").GetComponent<AndroidAdMobBannerInterstitial> ().ShowBanner ();
		Invoke ("gameStartLoading",5f);
		Match.SetActive (false);
		MainMenu.SetActive (false);
		crosspromo.SetActive (false);
		VideoManager.SetActive (false);
		MainMenuCamera.SetActive (false);
		MainMenuUI.SetActive (false);
		upgradesUI.SetActive (false);
		upgradedisplaycamera.SetActive (false);
	}
	/// <summary>
	/// Starts gameplay music on both sources at half volume, clears leftover enemies, begins the
	/// player's walk-in and arms the health and defeat checks in Update.
	/// </summary>
	public void gameStartLoading(){
		Loading.SetActive (false);
		AudienceManager.SetActive (true);
		audiosources [0].clip = gameplaysound;
		audiosources [0].Play();
		audiosources [0].volume = 0.5f;
		audiosources [1].volume = 0.5f;
		audiosources [1].enabled = true;
		audiosources [1].Play();
		resetEnemys ();
		Match.SetActive (false);
		MainMenu.SetActive (false);
		crosspromo.SetActive (false);
		VideoManager.SetActive (false);
		MainMenuCamera.SetActive (false);
		MainMenuUI.SetActive (false);
		upgradesUI.SetActive (false);
		upgradedisplaycamera.SetActive (false);
		Playerwalkwrestlers ();
		healthcheck = true;
		LevelFailedcheck = true;
		LevelComplete.SetActive (false);
		LevelFailed.SetActive (false);
		finalcutscene.SetActive (false);
	}
	void ringentry(){
		wrestlingentry.SetActive (false);
		Wrestlingringentry.SetActive (true);
		Invoke ("matchstart", 2f);
	}
	void matchstart(){
		wrestlingentry.SetActive (false);
		Wrestlingringentry.SetActive (true);
	}
	/// <summary>
	/// Lowers both music sources to 0.3 for the fight, activates the player and arena objects, and
	/// starts the first enemy's walk-in 3 seconds later.
	/// </summary>
	void PlayerEnabled(){
		audiosources [0].volume = 0.3f;
		audiosources [1].volume = 0.3f;
		wrestlingentry.SetActive (false);
		Wrestlingringentry.SetActive (false);
		Match.SetActive (true);
		Player.SetActive (true);
		Gamemanager.SetActive (true);
		cf.SetActive (true);
		Invoke ("walkwrestlers", 3f);
	}
	/// <summary>
	/// Shows only entrant rumbleno's ring entrance, then activates that enemy 3 seconds later.
	/// </summary>
	public void Ringentry(){
		Enemy1NameBoard.SetActive (false);
		foreach (GameObject g in ringentrywreslters) {
			g.SetActive (false);
		}
		ringentrywreslters[rumbleno].SetActive (true);
		ringentrywreslters [rumbleno].GetComponent<Animator> ().Play ("Entry");
		wrestlingentry.SetActive (false);
		Wrestlingringentry.SetActive (true);
		Invoke ("EnemyActivate", 3f);
	}
	/// <summary>
	/// Each entrant walks in for 10 seconds and enters the ring for 3, so an enemy appears 13
	/// seconds after this call. Only the first entrant shows Enemy1NameBoard.
	/// </summary>
	public void walkwrestlers(){
		foreach (GameObject g in Walkingwrestlers) {
			g.SetActive (false);
		}
		wrestlingentry.SetActive (true);
		Wrestlingringentry.SetActive (false);
		if (rumbleno == 0) {
			Enemy1NameBoard.SetActive (true);
			Enemy1NameBoard.GetComponent<Animator> ().Play ("Entrance_anim");
		}
		Walkingwrestlers [rumbleno].SetActive (true);
		Walkingwrestlers [rumbleno].GetComponent<movementscript> ().restart ();
		Invoke ("Ringentry", 10f);
	}
	/// <summary>
	/// Slot 10 of Walkingwrestlers and ringentrywreslters belongs to the player, so both arrays
	/// need at least 11 entries, and enemies use slots 0 to 9.
	/// </summary>
	public void Playerwalkwrestlers(){
		foreach (GameObject g in Walkingwrestlers) {
			g.SetActive (false);
		}
		playerNameBoard.SetActive (true);
		playerNameBoard.GetComponent<Animator> ().Play ("Entrance_anim");
		wrestlingentry.SetActive (true);
		Wrestlingringentry.SetActive (false);
		Walkingwrestlers [10].SetActive (true);
		Walkingwrestlers [10].GetComponent<movementscript> ().restart ();
		Invoke ("PlayersRingentry", 10f);
	}
	public void PlayersRingentry(){
		playerNameBoard.SetActive (false);
		foreach (GameObject g in ringentrywreslters) {
				g.SetActive (false);
			}
		ringentrywreslters[10].SetActive (true);
		ringentrywreslters [10].GetComponent<Animator> ().Play ("Entry");
		wrestlingentry.SetActive (false);
		Wrestlingringentry.SetActive (true);
		Invoke ("PlayerEnabled", 3f);
	}
	/// <summary>
	/// Each branch places Enemys[roomcount] at enemyposition, advances roomcount, and schedules the
	/// next walk-in and rumbleTimer. The next walk-in comes after 60 seconds, or after 10 when
	/// roomcount was 3 or 7. For example, on the first call Enemys[0] appears, roomcount and
	/// rumbleno become 1, and 60 seconds later walkwrestlers brings in Walkingwrestlers[1].
	/// </summary>
	public void EnemyActivate(){
		wrestlingentry.SetActive (false);
		Wrestlingringentry.SetActive (false);
		if (roomcount == 0) {
			roomcount = 1;
			Enemys [0].transform.position = enemyposition.transform.position;
			Enemys[0].SetActive (true);
			Invoke ("walkwrestlers", 60f);
			Invoke ("rumbleTimer", 50f);
		} else if (roomcount == 1) {
			Enemys [1].transform.position = enemyposition.transform.position;
			Enemys[1].SetActive (true);
			roomcount = 2;
			Invoke ("walkwrestlers", 60f);
			Invoke ("rumbleTimer", 50f);
		} else if (roomcount == 2) {
			Enemys [2].transform.position = enemyposition.transform.position;
			Enemys[2].SetActive (true);
			roomcount = 3;
			Invoke ("walkwrestlers", 60f);
			Invoke ("rumbleTimer", 50f);
		} else if (roomcount == 3) {
			Enemys [3].transform.position = enemyposition.transform.position;
			Enemys[3].SetActive (true);
			roomcount = 4;
			Invoke ("walkwrestlers", 10f);
			Invoke ("rumbleTimer", 50f);
		} else if (roomcount == 4) {
			roomcount = 5;
			Enemys [4].transform.position = enemyposition.transform.position;
			Enemys[4].SetActive (true);
			Invoke ("walkwrestlers", 60f);
			Invoke ("rumbleTimer", 50f);
		} else if (roomcount == 5) {
			Enemys [5].transform.position = enemyposition.transform.position;
			Enemys[5].SetActive (true);
			roomcount = 6;
			Invoke ("walkwrestlers", 60f);
			Invoke ("rumbleTimer", 50f);
		} else if (roomcount == 6) {
			Enemys [6].transform.position = enemyposition.transform.position;
			Enemys[6].SetActive (true);
			roomcount = 7;
			Invoke ("walkwrestlers", 60f);
			Invoke ("rumbleTimer", 50f);
		} else if (roomcount == 7) {
			Enemys [7].transform.position = enemyposition.transform.position;
			Enemys[7].SetActive (true);
			roomcount = 8;
			Invoke ("walkwrestlers", 10f);
			Invoke ("rumbleTimer", 50f);
		} else if (roomcount == 8) {
			Enemys [8].transform.position = enemyposition.transform.position;
			Enemys[8].SetActive (true);
			roomcount = 9;
			Invoke ("walkwrestlers", 60f);
			Invoke ("rumbleTimer", 50f);
		} else if (roomcount == 9) {
			Enemys [9].transform.position = enemyposition.transform.position;
			Enemys[9].SetActive (true);
			FinalEnemyCheck = true;
		}
		// Incremented on every call, including the last, so rumbleno is 10 after a full run.
		rumbleno++;
	}
	/// <summary>
	/// The cutscene's second child must hold a ThrowingScript. The hero argument is kept in enemyno
	/// and from in calltype, so ResetFighting can restore the right fighter 10 seconds later.
	/// </summary>
	public void FinalCutscene(int hero, int enemy,int from){
		finalcutscene.SetActive (true);
		finalcutscene.transform.GetChild (1).GetComponent<ThrowingScript>().ActionPerform (hero, enemy);
		calltype = from;
		enemyno = hero;
		Debug.Log(hero + "hero No" + enemy + "villan no");
		Invoke ("ResetFighting", 10f);
	}
	public void ResetFighting(){
		finalcutscene.SetActive (false);
		if (calltype == 0) {
			Player.SetActive (true);
		} else {
			Enemys[enemyno].SetActive (true);
		}
	}
	public void storeanims(){
		foreach (Animator anim in storeitems) {
			anim.Play ("size");
		}
	}
	public void mainmenuanims(){
		foreach (Animator anim in mainmenuitems) {
			anim.Play ("size");
		}
	}
	public void upgradeanims(){
		foreach (Animator anim in upgradeitems) {
			anim.Play ("size");
		}
	}
	public void shirtbuttons(){
	}
	public void youtubebutton(){
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=SelleLin%20Games");
	}
	public void ratebutton(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.obralin.wrestlingrumbleroyal");
	}
	/// <summary>
	/// Shows only the panel for entrant eno and hides every panel 10 seconds later.
	/// </summary>
	public void EnteredEnemys(int eno){
		foreach (GameObject g in entryenemyUI) {
			g.SetActive (false);
		}
		entryenemyUI [eno].SetActive (true);
		Invoke ("StopdisplayEnemys",10f);
	}
	public void StopdisplayEnemys(){
		foreach (GameObject g in entryenemyUI) {
			g.SetActive (false);
		}
	}
	/// <summary>
	/// Namedisplay reads rumbleno when it fires, 10 seconds from now, not when this call was
	/// scheduled.
	/// </summary>
	public void  rumbleTimer(){
		GetComponent<TimerScript> ().startrumble ();
		Invoke ("Namedisplay", 10f);

	}
	public void Namedisplay(){
		EnteredEnemys (rumbleno);
	}
	/// <summary>
	/// Requires more than 50 coins, so with exactly 50 the Boost path runs. On success it takes 50
	/// coins, refills both health fields to 100, re-arms healthcheck and resumes time; otherwise
	/// the popup stays open and time stays stopped.
	/// </summary>
	public void regainHealthOk(){
		if (PlayerPrefs.GetInt ("TotalCoins") > 50) {
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - 50);
			healthcheck = true;
			HealthPopup.SetActive (false);
			Player.GetComponent<CharacterMovement> ().Health = 100f;
			Player.GetComponent<CharacterMovement> ().DestinationHealth = 100f;
			healthcheck = true;
			Time.timeScale = 1;
		} else {
			GetComponent<GamePlayExample> ().Boost ();
		}
	}
	/// <summary>
	/// Resumes without refilling health and leaves healthcheck false, so the popup does not return
	/// until the next match arms it.
	/// </summary>
	public void regainHealthCancel(){
		HealthPopup.SetActive (false);
		Time.timeScale =1;
	}
	/// <summary>
	/// Stopping time here also freezes any Invoke still pending, until continuegame or
	/// continuegamespecial sets timeScale back to 1.
	/// </summary>
	public void LevelFailedstage(){
		GameObject.Find ("ads").GetComponent<AndroidAdMobBannerInterstitial> ().ShowBanner ();
		Debug.Log (" LevelFailedcheck yes working");					
		LevelFailed.SetActive (true);
		cf.SetActive (false);
		TimerBoard.SetActive (false);
		Time.timeScale = 0;
	}
	public void LevelCompletestage(){
		GameObject.Find ("ads").GetComponent<AndroidAdMobBannerInterstitial> ().ShowBanner ();
		LevelComplete.SetActive (true);
		cf.SetActive (false);
		TimerBoard.SetActive (false);
		Time.timeScale = 0;

	}
	/// <summary>
	/// Every Enemys entry needs an EnemyAI component; all fighters end inactive at their start
	/// positions with full health.
	/// </summary>
	public void ResetPostions(){
		Player.transform.position = playerposition.transform.position;
		Player.GetComponent<CharacterMovement> ().Health = 100f;
		Player.GetComponent<CharacterMovement> ().DestinationHealth = 100f;
		Player.SetActive (false);
		foreach (GameObject g in Enemys) {
			g.transform.position = enemyposition.transform.position;
			g.GetComponent<EnemyAI> ().Health = 100f;
			g.GetComponent<EnemyAI> ().DestinationHealth = 100f;
			g.SetActive (false);
		}
	}
	public void resetEnemys(){
		foreach (GameObject g in Enemys) {
			g.SetActive (false);
		}
	}
	/// <summary>
	/// Cancels each chain callback by name so timers left from the finished match cannot fire into
	/// the menus or the next match, then opens the upgrades screen; continuegamespecial does the
	/// same but opens the store.
	/// </summary>
	public void continuegame(){
		CancelInvoke ("ResetFighting");
		CancelInvoke ("Namedisplay");
		CancelInvoke ("StopdisplayEnemys");
		CancelInvoke ("PlayerEnabled");
		CancelInvoke ("PlayersRingentry");
		CancelInvoke ("walkwrestlers");
		CancelInvoke ("rumbleTimer");
		CancelInvoke ("Ringentry");
		CancelInvoke ("matchstart");
		CancelInvoke ("walkwrestlers");
		CancelInvoke ("EnemyActivate");
		CancelInvoke ("LevelFailedstage");
		StopdisplayEnemys ();
		Time.timeScale = 1;
		roomcount = 0;
		LevelFailed.SetActive (false);
		LevelComplete.SetActive (false);
		ResetPostions ();
		upgrades ();
		rumbleno = 0;
		FinalEnemyCheck = false;
	}
	public void continuegamespecial(){
		CancelInvoke ("ResetFighting");
		CancelInvoke ("Namedisplay");
		CancelInvoke ("StopdisplayEnemys");
		CancelInvoke ("PlayerEnabled");
		CancelInvoke ("PlayersRingentry");
		CancelInvoke ("walkwrestlers");
		CancelInvoke ("rumbleTimer");
		CancelInvoke ("Ringentry");
		CancelInvoke ("matchstart");
		CancelInvoke ("walkwrestlers");
		CancelInvoke ("EnemyActivate");
		CancelInvoke ("LevelFailedstage");
		StopdisplayEnemys ();
		Time.timeScale = 1;
		roomcount = 0;
		LevelFailed.SetActive (false);
		LevelComplete.SetActive (false);
		ResetPostions ();
		StoreEnable ();
		rumbleno = 0;
		FinalEnemyCheck = false;
	}
	/// <summary>
	/// Runs every frame from Update; each of the three arrays needs an entry at index uiselected.
	/// </summary>
	public void selectedUi(){
		foreach (GameObject g in customizedUIdisplay) {
			g.SetActive (false);
		}
		customizedUIdisplay [uiselected].SetActive (true);
		foreach (GameObject g in customizedUI) {
						g.SetActive (false);
		}
		customizedUI [uiselected].SetActive (true);
		foreach (GameObject g in customizedUIbuyselect) {
						g.SetActive (false);
		}
		customizedUIbuyselect [uiselected].SetActive (true);
	}
	/// <summary>
	/// The tab buttons map shirts to 0, pants to 1, shoes to 2, tatoo to 3, mask to 4 and hairstyle
	/// to 5.
	/// </summary>
	public void shirts(){
		uiselected = 0;
	}
	public void pants(){
		uiselected = 1;
	}
	public void shoes(){
		uiselected = 2;
	}
	public void tatoo(){
		uiselected = 3;
	}
	public void hairstyle(){
		uiselected = 5;
	}
	public void mask(){
		uiselected = 4;
	}

	public void storepopupclose(){
		
	}
	
	public void storepopupopen(){
		GetComponent<GamePlayExample> ().unlocklevels ();
	}

	public void unlockall(){
		GetComponent<GamePlayExample> ().unlocklevelsandwrestlers ();
	}
	/// <summary>
	/// Hides the indicator for 2 * 60 = 120 seconds of scaled game time before indicatorEnable
	/// shows it again.
	/// </summary>
	public void moregames(){
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=SelleLin+Games");
		moregamesindcator.SetActive (false);
		Invoke ("indicatorEnable",2 * 60f);
	}
	public void indicatorEnable(){
		moregamesindcator.SetActive (true);

	}
	}
