using UnityEngine;
using System.Collections;

/// <summary>
/// An opponent: the referee's walking and facing, plus health, the chase of whoever hit it and a
/// swing every attackRate seconds that the player may counter.
/// </summary>
public class EnemyAI : RefreeAI {

	public float Health = 100;
	public float DestinationHealth = 100;
	public bool enemycounterattack;
	public GameObject particle;
	float swingTimer;

	protected override void Update ()
	{
		// Eases down toward DestinationHealth as the player's health does.
		if (DestinationHealth < Health) {
			Health = Mathf.Lerp (Health, DestinationHealth, Time.deltaTime);
		}
		base.Update ();
		if (AttackEnemy && !dead && !gettingHit && Vector3.Distance (transform.position, targetEnemy.position) <= distanceToAttack) {
			// The first swing comes as soon as it is in reach, the next attackRate seconds later.
			swingTimer -= Time.deltaTime;
			if (swingTimer <= 0f) {
				swingTimer = attackRate;
				StartCoroutine (Swing ());
			}
		}
	}

	/// <summary>
	/// Opens the player's counter window for the swing; the blow lands only if no counter cleared
	/// AttackEnemy meanwhile.
	/// </summary>
	IEnumerator Swing ()
	{
		CharacterMovement player = targetEnemy.GetComponent<CharacterMovement> ();
		GetComponent<Animator> ().Play ("Combat_1_Attack_1");
		player.EnableCounterAttack (true);
		yield return new WaitForSeconds (0.5f);
		player.EnableCounterAttack (false);
		if (AttackEnemy) {
			StartCoroutine (PlayHit (0.45f));
		}
	}

	/// <summary>
	/// Its slot in GameManage's Enemys, which is its slot in the final cutscene.
	/// </summary>
	public int MyID ()
	{
		return System.Array.IndexOf (GameManage.gm.Enemys, gameObject);
	}

	public void hitenemy ()
	{
		if (!AttackEnemy) {
			swingTimer = 0f;
		}
		AttackEnemy = true;
	}

	/// <summary>
	/// RefreeAI's FindDestination asks for it while the attack window is open.
	/// </summary>
	public void particleenabled ()
	{
		particle.SetActive (true);
	}

	public void counterattacking ()
	{
		enemycounterattack = true;
	}
}
