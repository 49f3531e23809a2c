using UnityEngine;

public class throwObject : MonoBehaviour {

	public float thrust;
	public Rigidbody rb;
	public GameObject Player;
	
	
	// Use this for initialization
	void Start () 
	{
		// Pick-up is switched off for the 3 s the throw lasts, and takeawaymode switches it back
		// on.
		GetComponent<TakeAwayWeapon>().enabled=false;
		enabled=true;
		Player=GameObject.FindGameObjectWithTag("Player");
		Player.GetComponent<CharacterMovement>().takeaway=false;
		rb = GetComponent<Rigidbody> ();
		once ();
		Invoke ("takeawaymode", 3f);
	}
	void once()
	{
		// A single push along the player's facing, scaled by thrust.
		rb.AddForce (Player.transform.forward*thrust);
	}
	void OnTriggerEnter(Collider other)
	{
		// Only while the throw lasts; enemies are matched by the exact name "Enemy", and that
		// object needs an EnemyAI.
		if(enabled && other.gameObject.name=="Enemy")
		{
			Debug.Log(other.gameObject.name);
			other.GetComponent<EnemyAI>().gothitbyweapon();
		}
	}
	
	void takeawaymode()
	{
		GetComponent<TakeAwayWeapon>().enabled=true;
		enabled=false;
	}
}
