/*
 * Drives a player fighter: Update eases health toward DestinationHealth, turns toward the locked
 * target or the last movement direction, and reads CFInput keys through AttackingLogic to start
 * attacks, prop throws and counter attacks. FixedUpdate casts a short forward ray that retargets
 * onto any Enemy or Player it meets and, once that opponent's Health is below zero and
 * GameManage.throwlock is clear, starts GameManage.FinalCutscene and deactivates both fighters; it
 * then applies hit damage and camera-relative movement. Normal attacks pass through two
 * coroutines: InitiateAttack plays a Combat_1_Attack state, and PlayHit raycasts 0.45 s later to
 * damage and retarget the struck EnemyAI. Counter attacks share the flags counterAttacking,
 * createRanInt, hasOffsetPos and lerpPos: AttackingLogic resets them, Update steps through them,
 * and CounterAttackLogic plays paired clips from HandleAnimations. Many delayed steps are started
 * with Invoke by method name, so those methods must keep their names.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class CharacterMovement : MonoBehaviour {

	Rigidbody rigidBody;
	Animator anim;
	/// <summary>
	/// Set for 0.4 s by PlayHitAnim; while true, Update stops right after refreshing the health
	/// bar, so it skips targeting, turning and all key input.
	/// </summary>
	bool gettingHit;
	/// <summary>
	/// Set by OnTriggerStay when a collider tagged Player stays in this trigger, and cleared when U
	/// throws the prop.
	/// </summary>
	public bool takeaway;
	/// <summary>
	/// Compared with "chair" and "Ladder" to pick the prop, and also used as the tag of the scene
	/// object that U destroys.
	/// </summary>
	public string tagobject;
	public string[] TeaseNames;

	private Vector3 lookPos;
	private Transform cam; // A reference to the main camera in the scenes transform
	private Vector3 camForward; // The current forward direction of the camera
	private Vector3 camRight;
	private Vector3 move;
	private Vector3 moveInput; // The world-relative desired move direction, calculated from the camForward and user input.
	public GameObject particle1;
	/// <summary>
	/// Move divides this by Time.deltaTime; with a physics step of 0.02 s, 0.2 becomes a force of
	/// 10.
	/// </summary>
	public float speed = 0.2f;
	public float turnSpeed = 5f;
	private float forwardAmount;
	private float turnAmount;
	private bool clicked;

	private float horizontal;
	private float vertical;

	public GameObject chair;
	public GameObject ladder;
	public GameObject dummyHandchair;
	public GameObject dummyladder;
	public GameObject TestScriptobj;

	/// <summary>
	/// Written by Move: true when both axes are zero, which makes Update face targetToLookAt
	/// instead of the movement direction.
	/// </summary>
	public bool locktarget;
	public Transform targetToLookAt;
	private Vector3 lookDir;

	/// <summary>
	/// Copied from the animator bool each Update; while true, FixedUpdate does not call Move.
	/// </summary>
	private bool currentlyAttacking;

	private Vector3 movement;

	/// <summary>
	/// Exclusive upper bound for ranAnim, so a counter always picks an existing AnimationsList
	/// entry.
	/// </summary>
	private int totalAnim;

	private HandleAnimations animHandler;

	private bool canCounterAttack;
	public bool counterAttacking;
	public bool enemycounterAttacking;
	public bool matchover;

	/// <summary>
	/// The three flags below are cleared together by the T key and are then set one by one by the
	/// counter block in Update, so each step runs once per counter.
	/// </summary>
	private bool hasOffsetPos;
	private bool createRanInt;
	private int ranAnim;

	/// <summary>
	/// Rises by 5 per second during a counter approach; at 60 fps it reaches 1 after about 12
	/// frames.
	/// </summary>
	private float lerpT;
	private bool lerpPos;

	private Vector3 offsetPos;
	public AudioSource fightaudiosource;
	public AudioSource gethitaudiosource;

	public AudioClip punchclip;
	public AudioClip endbell;
	public AudioClip deadsound;

	public AudioClip gethitsoundclip;
	public AudioClip chairsoundclip;
	/// <summary>
	/// Health only moves down toward DestinationHealth, and the health bar shows Health/100.
	/// </summary>
	public float Health;
	public float DestinationHealth;

	private int randomValue;

	public Image playerhealth;

	/// <summary>
	/// Assigned in Start, so it refers to the last CharacterMovement whose Start ran.
	/// </summary>
	public static CharacterMovement cm;

	/// <summary>
	/// While true, FixedUpdate skips Move; TestingReverseAttack sets it for 15 s.
	/// </summary>
	public bool getup;
	/// <summary>
	/// While true, FixedUpdate skips its forward ray; hitenemy sets it for 3 s.
	/// </summary>
	public bool opponenthit;

	public GameObject Refree;

	// Use this for initialization			
	void Start () {
		
		cm=this;

		// LevelWinUI schedules levelwin only while this is true.
		matchover=true;
		// FixedUpdate runs hit damage and movement only while this key is not 1.
		PlayerPrefs.SetInt("matchstarted",0);
		Health=100;
		DestinationHealth=100;

		playerhealth.fillAmount=Health/100;

		dummyHandchair.SetActive(false);
		dummyladder.SetActive(false);

		// Falls back to scene objects found by name when no audio sources are assigned.
		if(fightaudiosource==null && GameObject.Find("fight sounds")!=null)
		{
			fightaudiosource=GameObject.Find("fight sounds").GetComponent<AudioSource>();
		}
		if(gethitaudiosource==null && GameObject.Find("Bellsound")!=null)
		{
			gethitaudiosource=GameObject.Find("Bellsound").GetComponent<AudioSource>();
		}
		rigidBody = GetComponent<Rigidbody>();
		// Must run before anything reads anim, because it sets that field.
		SetupAnimator();

		cam = Camera.main.transform;
		animHandler = GetComponent<HandleAnimations>();
		// Needs a HandleAnimations component on the same object.
		totalAnim = animHandler.AnimationsList.Count;
		gm = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameManager>();
	}

	/// <summary>
	/// Sorts GameManager's enemy list first, so an index means a position in the sorted order.
	/// </summary>
	void FindTarget(int index) {
		gm.SortListOfEnemies();
		targetToLookAt = gm.AllEnemies[index];
	}

	/// <summary>
	/// Animator of the current opponent, set by ChangeOpponent; the counter coroutines play the
	/// opponent's half of the paired clip on it.
	/// </summary>
	public Animator counterEnAnim;

	GameManager gm;
	void Update () {

		if (CFInput.GetKeyDown(KeyCode.E)) {
			
			int rand = Random.Range (0, TeaseNames.Length);
			GetComponent<Animator> ().Play (TeaseNames [rand]);
		}

		// Lerp by deltaTime gives an eased drop: at 60 fps, Health 100 toward 95 falls by about
		// 0.08 in the first frame, and each later step is smaller.
		if(DestinationHealth<Health)
		{
			Health=Mathf.Lerp(Health,DestinationHealth,Time.deltaTime);
		}

		playerhealth.fillAmount=Health/100;

		if (gettingHit) {
			return;
		}

		// Fills an empty target before the targetToLookAt.position read below needs it.
		if (targetToLookAt == null) {
			FindTarget (0);
		}

		// Holding Q re-sorts and retargets on every frame.
		if(Input.GetKey (KeyCode.Q)) {
			FindTarget (0);
		}

		currentlyAttacking = anim.GetBool ("currentlyAttacking");
		// Root motion lets the attack animation move the body, and it is turned off again for
		// physics-driven walking.
		if (currentlyAttacking) {
			anim.applyRootMotion = true;
		} else {
			anim.applyRootMotion = false;
		}

		lookPos = targetToLookAt.position;

		if (locktarget) {
			lookDir = lookPos - transform.position;
		} else {
			lookDir = movement;
		}
		// Flattening keeps the turn to yaw only.
		lookDir.y = 0;

		// During a counter the counter block below handles rotation itself.
		if (!counterAttacking) {
			Quaternion rot = Quaternion.LookRotation (lookDir);
			transform.rotation = Quaternion.Slerp (transform.rotation, rot, Time.deltaTime * turnSpeed);
		}


		AttackingLogic ();

		if (counterAttacking) {
			// Lowers the opponent's target health to its current Health minus 1 on every frame of
			// the counter, so the drain lasts as long as counterAttacking stays true.
			targetToLookAt.GetComponent<EnemyAI> ().DestinationHealth=targetToLookAt.GetComponent<EnemyAI> ().Health-1;

			if (!createRanInt) {
				// Runs once per counter: particleenabled fires 3 s later, and one paired animation
				// index is chosen.
				Invoke ("particleenabled", 3f);
				ranAnim = Random.Range (0, totalAnim);
				createRanInt = true;
			}

			if (!hasOffsetPos) {
				// CreateOffsetPosition returns the current position, so the approach targets the
				// spot where the counter began.
				offsetPos = CreateOffsetPosition (ranAnim);
				hasOffsetPos = true;
			}
				if (!lerpPos) {
					// Because lerpT grows, the lerp closes the remaining gap a little more each
					// frame; at lerpT 1 it snaps, locks lerpPos and starts the paired animation
					// once.
					lerpT += Time.deltaTime * 5f;
					transform.position = Vector3.Lerp (transform.position, offsetPos, lerpT);

					Vector3 relativeOffsetPos = transform.InverseTransformPoint (offsetPos);

					// The local offset drives the locomotion blend while the fighter slides.
					anim.SetFloat ("Forward", relativeOffsetPos.z);
					anim.SetFloat ("Sideways", relativeOffsetPos.x);

					// This local lookPos hides the field and aims at the opponent's animator
					// transform.
					Vector3 lookPos = counterEnAnim.transform.position - transform.position;
					Quaternion rot = Quaternion.LookRotation (lookPos);
					transform.rotation = Quaternion.Slerp (transform.rotation, rot, lerpT);

					if (lerpT >= 1) {
						lerpPos = true;
						lerpT = 0;
						CounterAttackLogic (ranAnim);
					}
				}
		}
	}

	void FixedUpdate () {

		if (!opponenthit) {
			// The ray starts 1 unit above the feet and reaches 2 units ahead.
			Vector3 origin = transform.position + Vector3.up;
			Vector3 dir = transform.forward;
			RaycastHit hit;

			if (Physics.Raycast (origin, dir, out hit, 2f)) {
				if (hit.collider.tag == "Enemy") {
					// Any Enemy or Player in front becomes the current opponent, even one that is
					// still alive.
					ChangeOpponent (hit.transform.gameObject, hit.transform.gameObject.GetComponent<Animator> ());
					// Only Health strictly below 0 counts; the static throwlock stops another
					// cutscene from starting until resetthrowlock clears it after 10 s here.
					if (hit.collider.gameObject.GetComponent<EnemyAI> ().Health < 0 && !GameManage.throwlock) {

						Debug.Log (" Deadbody");
						GameManage.throwlock=true;
						Invoke ("resetthrowlock", 10f);
						TestScriptobj.GetComponent<GameManage> ().FinalCutscene (10, hit.collider.gameObject.GetComponent<EnemyAI>().MyID(), 0);
						hit.collider.gameObject.SetActive (false);
						gameObject.SetActive (false);
					}
				}
				if (hit.collider.tag == "Player") {
					ChangeOpponent (hit.transform.gameObject, hit.transform.gameObject.GetComponent<Animator> ());
					if (hit.collider.gameObject.GetComponent<CharacterMovement> ().Health < 0 && !GameManage.throwlock) {

						GameManage.throwlock=true;
						// In the Player case the lock is released after 3 s.
						Invoke ("resetthrowlock", 3f);

						Debug.Log(" Deadbody");
						TestScriptobj.GetComponent<GameManage> ().FinalCutscene (10,10, 0);
						hit.collider.gameObject.SetActive (false);
						gameObject.SetActive (false);
					}
				}
			}
		}
		
		if (PlayerPrefs.GetInt ("matchstarted") == 1) {
			return;
		}
		
		// This check runs on every physics step while a hit state plays, and each step sets the
		// target 5 below the current Health: 100 gives 95, then about 99.9 gives about 94.9. The
		// total loss therefore depends on how long the state lasts.
		if (GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).nameHash == Animator.StringToHash ("Base Layer.hit_1") ||
		    GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).nameHash == Animator.StringToHash ("Base Layer.hit_2")) {
			anim.SetBool("hit1",false);
			anim.SetBool("hit2",false);

			DestinationHealth=Health-5;

		}
		
		if (!currentlyAttacking && !getup) {
			Move ();
		}
	}

	void Move()
	{
		horizontal = CFInput.GetAxis("Horizontal");
		vertical =  CFInput.GetAxis("Vertical");

		if(horizontal == 0 && vertical == 0){
			locktarget = true;
		}else{
			locktarget = false;
		}
		// The yaw basis comes from the camera's grandparent, so the camera must sit two levels
		// under a rig.
		Transform cameraUp = cam.parent.parent;
		camForward = Vector3.Scale(cameraUp.forward, new Vector3(1, 0, 1)).normalized;
		camRight =  Vector3.Scale(cameraUp.right, new Vector3(1, 0, 1)).normalized;
		move = vertical * camForward + horizontal * cam.right; 
		
		movement = move;
		Vector3 fwd = camForward * vertical;
		Vector3 right = camRight * horizontal;

		// Normalizing keeps diagonal input as strong as straight input; zero input normalizes to
		// zero and adds no force.
		rigidBody.AddForce( (fwd + right).normalized * speed / Time.deltaTime);

		moveInput = move;
		ConvertMoveInputAndPassItToAnimator();
	}

	void ConvertMoveInputAndPassItToAnimator()
	{
		// Turns the world move into the fighter's local frame: x feeds Sideways and z feeds
		// Forward, each with 0.1 s damping.
		Vector3 localMove = transform.InverseTransformDirection(moveInput);
		turnAmount = localMove.x;
		forwardAmount = localMove.z;

		// Animator has some multipliers inside the walking/running animation.
		// The higher the below's value is, the more noticable the animation takes place.
		// Sideway turning started off unnoticable, so I multiplied the turning value.
		if(turnAmount != 0){
			turnAmount = turnAmount * 2;
		}
		
		
		anim.SetFloat("Forward", forwardAmount, 0.1f, Time.deltaTime);
		anim.SetFloat("Sideways", turnAmount, 0.1f, Time.deltaTime);
	}
	
	void AttackingLogic()
	{
		// Y, O and X store the attack group 0, 1 or 2 in randomValue, which InitiateAttack reads
		// at the end of the frame. Y is blocked only during attacks 1 to 3, while O and X are
		// blocked during attacks 1 to 8.
		if(CFInput.GetKeyDown(KeyCode.Y))
		{
			if(GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Combat_1_Attack_3") ||
			   GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Combat_1_Attack_2") ||
			   GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Combat_1_Attack_1"))
			{
				return;
			}

			randomValue = 0;
			anim.applyRootMotion = true;
			// Zeroing the blend stops the walk cycle so it does not mix with the attack.
			anim.SetFloat("Forward", 0f);
			anim.SetFloat("Sideways", 0f);

			StartCoroutine("InitiateAttack");
		}
		
		if(CFInput.GetKeyDown(KeyCode.O))
		{
			
			if(GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Combat_1_Attack_3") ||
			   GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Combat_1_Attack_2") ||
				   GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Combat_1_Attack_1")||
			   GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Combat_1_Attack_4")||
				   GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Combat_1_Attack_5")||
			   GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Combat_1_Attack_6")||
				   GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Combat_1_Attack_8")||
			   GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Combat_1_Attack_7"))
			{
				return;
			}
			randomValue = 1;
			anim.applyRootMotion = true;
			anim.SetFloat("Forward", 0f);
			anim.SetFloat("Sideways", 0f);

			StartCoroutine("InitiateAttack");
		}
		
		if(CFInput.GetKeyDown(KeyCode.X))
		{	
			if(GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Combat_1_Attack_3") ||
			   GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Combat_1_Attack_2") ||
				   GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Combat_1_Attack_1") ||
			   GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Combat_1_Attack_4")||
				   GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Combat_1_Attack_5")||
			   GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Combat_1_Attack_6")||
				   GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Combat_1_Attack_8")||
			   GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Combat_1_Attack_7"))
			{
				return;
			}

			randomValue = 2;
			anim.applyRootMotion = true;
			anim.SetFloat("Forward", 0f);
			anim.SetFloat("Sideways", 0f);

			StartCoroutine("InitiateAttack");
		}

		if (CFInput.GetKeyDown (KeyCode.U) && takeaway) {

			if (tagobject != null) {
				if (tagobject == "chair") {

					// Shows the prop in hand; the thrown copy is spawned by startattack 1 s later.
					dummyHandchair.SetActive (true);
					dummyladder.SetActive (false);
				} else if (tagobject == "Ladder") {
					dummyHandchair.SetActive (false);
					dummyladder.SetActive (true);
				}
			}

			if (GameObject.FindGameObjectWithTag (tagobject) != null) {
				Destroy (GameObject.FindGameObjectWithTag (tagobject));
			}

			takeaway = false;
			anim.Play ("Throw");
			Invoke("startattack",1f);
		}

		// Requires canCounterAttack from EnableCounterAttack. clicked blocks a repeat until
		// removeClicked runs 4 s later.
		if(canCounterAttack && !clicked && CFInput.GetKeyDown(KeyCode.T))
		{
			targetToLookAt.GetComponent<EnemyAI>().enemycounterattack=false;

			stopcurrentEnemyattacking();
			clicked=true;
		
			Invoke("removeClicked",4f);
			counterAttacking = true;
			// Resetting these flags lets Update's counter block run from its first step.
			createRanInt = false;
			lerpPos = false;
			hasOffsetPos = false;
		}
	}

	IEnumerator InitiateAttack()
	{
		yield return new WaitForEndOfFrame();

		// No attack plays while the opponent's counter is active.
		if (!enemycounterAttacking) {

			if (randomValue == 0) {
				// Random.Range with ints excludes the top value, so rand is 0, 1 or 2; in group 0
				// that gives Attack_1 one time in three and Attack_4 otherwise.
				int rand = Random.Range (0, 3);

				if (rand == 0) {
					anim.Play ("Combat_1_Attack_1");
				} else {
					anim.Play ("Combat_1_Attack_4");
				}

			} else if (randomValue == 1) {
				int rand = Random.Range (0, 3);
				if (rand == 0) {
					anim.Play ("Combat_1_Attack_2");
				} else if (rand == 1) {
					anim.Play ("Combat_1_Attack_7");
				} else {
					anim.Play ("Combat_1_Attack_5");
				}

			} else if (randomValue == 2) {
				int rand = Random.Range (0, 3);
				if (rand == 0) {
					anim.Play ("Combat_1_Attack_3");
				} else if (rand == 1) {
					anim.Play ("Combat_1_Attack_8");
				} else {
					anim.Play ("Combat_1_Attack_6");
				}
			}
			StartCoroutine (PlayHit (0.45f));
		}
	}

	IEnumerator PlayHit(float delay)
	{
		yield return new WaitForSeconds(delay);
		Vector3 origin = transform.position + Vector3.up;
		Vector3 dir = transform.forward;
		RaycastHit hit;
		
		// Damage lands only when something is within 1.5 units after the delay and the fighter is
		// still in an attack state.
		if(Physics.Raycast(origin, dir, out hit, 1.5f))
		{
			if(GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Combat_1_Attack_3") ||
			   GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Combat_1_Attack_2") ||
				   GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Combat_1_Attack_1")||
			   GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Combat_1_Attack_4")||
				   GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Combat_1_Attack_5")||
			   GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Combat_1_Attack_6")||
				   GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Combat_1_Attack_8")||
			   GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Combat_1_Attack_7"))
			{
				if(hit.transform.GetComponent<EnemyAI>())
				{
					if (fightaudiosource != null) {
						fightaudiosource.clip = punchclip;
						fightaudiosource.Play();
					}

					if (gethitaudiosource != null) {
						gethitaudiosource.clip = gethitsoundclip;
						gethitaudiosource.Play();
					}

					// Sets the enemy's target health 5 below its current Health; the enemy then
					// points its targets at this fighter.
					hit.transform.GetComponent<EnemyAI>().DestinationHealth=hit.transform.GetComponent<EnemyAI>().Health-5;
					Instantiate(particle1, hit.transform.position + new Vector3(0f, 1.5f, -0.1f), hit.transform.rotation); 


					hit.transform.GetComponent<EnemyAI>().PlayHitAnim();
					// Here, we can modify any variable inside the hitten ENEMY.
					hit.transform.GetComponent<EnemyAI>().targetEnemy = gameObject.transform;
					hit.transform.GetComponent<EnemyAI>().targetDestination = gameObject.transform;
					hit.transform.GetComponent<EnemyAI>().hitenemy();
				}
			}
		}
	}
	
	public void EnableCounterAttack(bool enable)
	{
		canCounterAttack = enable; 
	}
	
	void CounterAttackLogic(int ranAnim)
	{
		anim.applyRootMotion = true;
		
		StartCoroutine(InitiateCounterAttack(ranAnim));
	}

	void EnemyCounterAttackLogic(int ranAnim)
	{
		anim.applyRootMotion = true;

		StartCoroutine(InitiateCounterEnemyAttack(ranAnim));
	}

	/// <summary>
	/// ranAnim is not used; the current position is returned.
	/// </summary>
	Vector3 CreateOffsetPosition(int ranAnim)
	{
		return transform.position;
	}
	
	Vector3 CreateEnemyOffsetPosition(int ranAnim)
	{
		return targetToLookAt.transform.position;
	}
	
	IEnumerator InitiateCounterAttack(int ranAnim)
	{	
		yield return new WaitForEndOfFrame();
		
		string p_Anim = animHandler.AnimationsList[ranAnim].playerAnimName;
		string e_Anim = animHandler.AnimationsList[ranAnim].enemAnimName;

		// This bool keeps root motion on in Update and blocks Move in FixedUpdate until
		// stopcurrentattacking clears it.
		anim.SetBool("currentlyAttacking",true);
		anim.Play(p_Anim);
		// The below line, is used for Enemies only.
		counterEnAnim.Play(e_Anim);
	}

	/// <summary>
	/// Same pairing with the roles swapped: this fighter plays the enemy clip and the opponent
	/// plays the player clip.
	/// </summary>
	IEnumerator InitiateCounterEnemyAttack(int ranAnim)
	{	
		yield return new WaitForEndOfFrame();

		string p_Anim = animHandler.AnimationsList[ranAnim].playerAnimName;
		string e_Anim = animHandler.AnimationsList[ranAnim].enemAnimName;

		anim.SetBool("currentlyAttacking",true);
		anim.Play(e_Anim);
		// The below line, is used for Enemies only.
		counterEnAnim.Play(p_Anim);
		targetToLookAt.GetComponent<EnemyAI> ().attackingplayer = false;
	}
	
	
	public void PlayHitAnim()
	{
		// Gives 0 or 1, so each hit clip plays half the time.
		int rand = Random.Range(0, 2);
		
		if(rand < 1)
		{ anim.Play("hit_1"); }
		else
		{ anim.Play("hit_2"); }
		
		gettingHit = true;		
		StartCoroutine(CloseHit(0.4f));
	}
	
	/// <summary>
	/// A later hit starts its own CloseHit, but an earlier one still running can clear gettingHit
	/// first.
	/// </summary>
	IEnumerator CloseHit(float delay)
	{
		yield return new WaitForSeconds(delay);
		
		gettingHit = false;
	}
	
	/// <summary>
	/// GetComponentsInChildren also returns the root animator, so that one is skipped; the first
	/// child animator gives its avatar and is destroyed so that only one animator drives the rig.
	/// </summary>
	void SetupAnimator()
	{
		anim = GetComponent<Animator>();

		foreach (var childAnim in GetComponentsInChildren<Animator>())
		{
			if (childAnim != anim)
			{
				anim.avatar = childAnim.avatar;
				Destroy(childAnim);
				break;
			}
		}
	}

	void removeClicked()
	{
		clicked=false;
	}

	/// <summary>
	/// Runs 1 s after the throw: hides the hand props, spawns the matching prop 2 units up, and
	/// clears the opponent's counter flag again 3 s later through startattacking.
	/// </summary>
	void startattack()
	{
		targetToLookAt.GetComponent<EnemyAI>().enemycounterattack=false;
		Invoke ("startattacking", 3f);
		dummyHandchair.SetActive (false);
		dummyladder.SetActive (false);
		if (fightaudiosource != null) {
			fightaudiosource.clip = chairsoundclip;
			fightaudiosource.Play ();
		}

		if (tagobject == "chair") {
			Instantiate (chair, transform.position + new Vector3 (0f, 2f, -0.1f), chair.transform.rotation);
		}else if(tagobject=="Ladder"){
			Instantiate (ladder, transform.position + new Vector3 (0f, 2f, -0.1f), ladder.transform.rotation);
		}
	}

	void OnTriggerStay(Collider playerCollider){
		if (playerCollider.tag == "Player") {
			takeaway = true;
		}
	}



	/// <summary>
	/// Marks the opponent as attacking and getting hit, and blocks movement until stophitting runs
	/// 15 s later.
	/// </summary>
	public void TestingReverseAttack(){

		targetToLookAt.GetComponent<EnemyAI> ().attackingplayer = true;

			targetToLookAt.GetComponent<EnemyAI> ().gettingHit = true;

		Invoke ("stophitting", 15f);
		getup = true;
	}

	void stophitting(){
		targetToLookAt.GetComponent<EnemyAI> ().gettingHit = false;
		getup = false;
	}

	/// <summary>
	/// Ends a counter on both animators, which also stops Update's per-frame health drain on the
	/// opponent.
	/// </summary>
	public void stopcurrentattacking(){
		anim.SetBool("currentlyAttacking",false);
		counterEnAnim.SetBool("currentlyAttacking",false);
		counterAttacking = false;
		enemycounterAttacking = false;
	}

	public void stopcurrentEnemyattacking(){
		counterEnAnim.SetBool("currentlyAttacking",false);
		enemycounterAttacking = false;
		targetToLookAt.GetComponent<EnemyAI> ().AttackEnemy = false;
		targetToLookAt.GetComponent<EnemyAI> ().enemycounterattack=false;
	}

	public void endingBell()
	{
		if (gethitaudiosource != null) {
						gethitaudiosource.clip = endbell;
						gethitaudiosource.Play ();
				}
	}


	
	public void MatchFinishResult()
	{
		
	}

	public void startattacking(){
		targetToLookAt.GetComponent<EnemyAI> ().enemycounterattack = false;
	}

	public void matchcontinue(){
	}

	public void rematch(){
		
	}

	/// <summary>
	/// The first call schedules levelwin after 3 s, and clearing matchover keeps later calls from
	/// scheduling it again.
	/// </summary>
	public void LevelWinUI()
	{
		if (matchover) {
			Invoke ("levelwin", 3f);
		}
		matchover = false;
	}

	public void LevelLostUI()
	{
	}



	void levelwin()
	{

	}

	void levelfail()
	{
	}

	/// <summary>
	/// Scheduled 3 s after a counter starts; the particle spawns at the current target's position.
	/// </summary>
	public void particleenabled(){
		if (gethitaudiosource != null) {
			gethitaudiosource.clip = gethitsoundclip;
			gethitaudiosource.Play ();
		}

			Instantiate(particle1, targetToLookAt.transform.position, targetToLookAt.transform.rotation); 
	}



	/// <summary>
	/// The anim parameter hides the field; the opponent's animator is stored in counterEnAnim.
	/// </summary>
	public void ChangeOpponent(GameObject go, Animator anim){
		targetToLookAt=go.transform;
		counterEnAnim=anim;
	}

	public void hitenemy()
	{
		// Pauses FixedUpdate's retargeting ray for 3 s.
		Invoke ("enemyhit", 3f);
		opponenthit = true;
	}

	public void enemyhit(){
		opponenthit = false;
	}

	public void Deactive()
	{
		gameObject.SetActive (false);
	}

	public void resetthrowlock()
    {
		GameManage.throwlock=false;	
	}
}
