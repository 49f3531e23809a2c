/*
 * Drives a NavMesh-guided character that turns toward targetEnemy, walks to a chosen point and
 * plays hit, victory or dead clips. Start wires the agent and animator, adds itself to
 * GameManager.AllEnemies and schedules a call named counterattacking after five seconds. Each
 * Update first checks the "matchstarted" preference, which can set dead and play an end clip.
 * While alive and not in a hit reaction, Update sends targetDesPos to the agent, turns, drives
 * locomotion parameters and, only when the animator reports no attack, lets StateSwitch pick the
 * next targetDesPos. PlayHitAnim sets gettingHit, which pauses this loop until CloseGetHit clears
 * it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.AI;


public class RefreeAI : MonoBehaviour
{
	Animator anim;
	 public bool  dead;
	public bool gettingHit;
	// customizable variables

	public float deadZone = 5f;
	public float turnSpeed = 3f;
	public float distanceToAttack = 3f;
	public float agentMoveSpeed = 0.8f;
	public float attackRate = 4f;
	public float counterAttackWindow = 4f;
	public float distanceThreshold = 3f;
	public float evadeTime = 5f;
	// code stuff
	private NavMeshAgent agent;
	public bool attackingplayer;
	public Transform targetEnemy;
	public Transform targetDestination;

	private bool hasDestination;
	public Vector3 targetDesPos;
	private Vector3 lookPos;
	public bool AttackEnemy = false;
	public bool EvadeMode = false;
	float attackTimer = 0f;
	float evadeT = 0f;
	public bool interrupted;
	bool currentlyAttacking;
	GameManager gm;


	void Start ()
	{
		agent = GetComponentInChildren<NavMeshAgent>();
		anim=GetComponent<Animator>();
		SetupAnimator();
		// Rotation comes from LookAtTheTarget, so the agent only moves the position.
		agent.updateRotation = false;
		agent.speed = agentMoveSpeed;

		// With distanceThreshold 3 the agent stops 2.1 units from targetDesPos, inside the 3-unit
		// range FindDestination uses for attack timing.
		agent.stoppingDistance = (distanceThreshold - 0.9f);
		// deadZone is entered in degrees; 5 becomes about 0.087 radians.
		deadZone *= Mathf.Deg2Rad;
		targetDesPos = transform.position;

		// Needs an object tagged GameController that carries a GameManager.
		gm = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameManager>();
		gm.AllEnemies.Add(transform);
		Invoke("counterattacking",5f);
		
	}
	
	protected virtual void Update ()
	{
		// Value 1 plays victory and 2 plays dead; both are checked every frame, so restartdead is
		// undone while the key stays 1 or 2.
		if (PlayerPrefs.GetInt("matchstarted") == 1)
		{
			dead = true;
			
			anim.Play("victory");
		}
		if (PlayerPrefs.GetInt("matchstarted") == 2)
		{
			dead = true;
			
			anim.Play("dead");
		}
		if (dead == false)
		{
			if (gettingHit == true)
			{
				//Wait for full completion of damage hit animation
				return;
				
			}
			
			// Read before StateSwitch so a running attack keeps its current destination.
			currentlyAttacking = anim.GetBool ("currentlyAttacking");
			
			FindDestination ();
			LookAtTheTarget ();
			HandleMovementAnimation ();
			if (currentlyAttacking == false) {
				StateSwitch ();
			}
		}
		else if(gm.AllEnemies.Contains(transform))
		{
		}
	}
	
	void StateSwitch ()
	{

		// AttackEnemy wins over EvadeMode. In evade mode, between 2 units and distanceToAttack an
		// evade point 2 units behind is kept for evadeTime seconds; under 2 units it steps back;
		// beyond that it heads to targetDestination.
		if (AttackEnemy == true) {
			targetDesPos = targetEnemy.position;
		}
		else if (EvadeMode == true) {
			var distance = Vector3.Distance (transform.position, targetDestination.position);
			if (distance < distanceToAttack) {
				if (distance > 2) {
					if (!hasDestination) {
						targetDesPos = CreateEvadePos ();
						hasDestination = true;
					}
					evadeT += Time.deltaTime;
					if (evadeT > evadeTime) {
						hasDestination = false;
						evadeT = 0f;
					}
				} else {
					// Steps 4 units back: a position of (1,0,1) facing (0,0,1) gives (1,0,-3).
					targetDesPos = transform.position + -transform.forward * 4;
				}
			}
			else
			{
				targetDesPos = targetDestination.position;
			}
		}
	}
	
	Vector3 CreateEvadePos ()
	{
		// The caller overwrites targetDesPos with the return value; at the origin facing +z the
		// result is (0,0,-2).
		targetDesPos = transform.position;
		return transform.TransformPoint (-Vector3.forward * 2);
	}
	
	void FindDestination ()
	{
		float distance = Vector3.Distance (transform.position,targetDesPos);
		agent.SetDestination (targetDesPos);
		// Attack timing runs only while targetEnemy's CharacterMovement has locktarget set.
		if (targetEnemy.GetComponent<CharacterMovement> ().locktarget == true) {
			
			if (distance < distanceThreshold) {
			
				if (AttackEnemy == true) {
					attackTimer += Time.deltaTime;
					// With window 4 and rate 4, AttackEnemy clears once the timer passes 4 s
					// unless interrupted; until then each frame queues another particleenabled
					// call 3 s out.
					if (attackTimer > counterAttackWindow && interrupted == false) {
						if (attackTimer > attackRate) {
							attackTimer = 0f;
							AttackEnemy = false;
							
							
						}
					} else {
						Invoke ("particleenabled", 3f);
					}
				}
			} else {
			}
		}
	}
	
	protected IEnumerator PlayHit (float delay)
	{
		yield return new WaitForSeconds (delay);
		Vector3 origin = transform.position + Vector3.up;
		Vector3 dir = transform.forward;
		RaycastHit hit;
		if (Physics.Raycast (origin, dir, out hit,2f)  && hit.transform.GetComponent<CharacterMovement> ()) {
			hit.transform.GetComponent<CharacterMovement> ().PlayHitAnim ();
			Debug.Log ("i got hit");
		}
	}
	
	IEnumerator OpenEvadeMode (float delay)
	{
		yield return new WaitForSeconds (delay);
		EvadeMode = true;
	}
	
	IEnumerator CloseGetHit (float delay)
	{
		yield return new WaitForSeconds (delay);
		gettingHit = false;
	}
	public void PlayHitAnim ()
	{
		// The integer range excludes 2, so i is 0 or 1 and each hit clip has even odds.
		int i = Random.Range (0, 2);
		if (i < 1) {
			anim.Play ("hit_1");
		}
		else {
			anim.Play ("hit_2");
		}
		gettingHit = true;
		StartCoroutine (CloseGetHit (1f));
	}
	
	public void CounterAttackInteruption ()
	{
		interrupted = true;
	}
	
	void LookAtTheTarget ()
	{
		lookPos = targetEnemy.position;
		Vector3 direction = lookPos - transform.position;
		direction.y = 0;
		var rotation = Quaternion.LookRotation (direction);
		// Covers deltaTime*turnSpeed of the remaining turn each frame, about 0.05 at 60 fps with
		// turnSpeed 3.
		transform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.deltaTime * turnSpeed);
		
	}
	
	void HandleMovementAnimation ()
	{
		var localMove = transform.InverseTransformDirection (agent.desiredVelocity);
		// Doubled, so an agent at speed 0.8 heading straight ahead feeds Forward 1.6; both
		// parameters are damped over 0.4 s.
		localMove *= 2;
		anim.SetFloat ("Forward", localMove.z, 0.4f, Time.deltaTime);
		anim.SetFloat ("Sideways", localMove.x, 0.4f, Time.deltaTime);
	}
	public void SetupAnimator()
	{
		anim = GetComponent<Animator>();
		
		foreach (var childAnimator in GetComponentsInChildren<Animator>())
		{
			// GetComponentsInChildren includes this object's own Animator, hence the check; the
			// first other animator gives its avatar to the root and is destroyed.
			if (childAnimator != anim)
			{
				anim.avatar = childAnimator.avatar;
				Destroy(childAnimator);
				break;
			}
		}
	}
	public  void restartattack()
	{
	}
	public void restartdead()
	{
		
		dead=false;
	}
	public void gothitbyweapon()
	{
		Debug.Log("gothitbyweapon");
		
		GetComponent<Animator>().Play("fall");
	}
}
