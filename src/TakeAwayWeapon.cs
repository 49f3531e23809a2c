/*
 * Weapon pickup trigger: while a Player-tagged collider stays inside, it sets
 * CharacterMovement.takeaway, stores this object's tag and shows touch zone 4 on the
 * TouchController of the object tagged cf. Leaving clears both and hides the zone again.
 */
using UnityEngine;

public class TakeAwayWeapon : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		if (GameObject.FindGameObjectWithTag ("cf") != null)
		{

				GameObject.FindGameObjectWithTag("cf").GetComponent<TouchController> ().touchZones[4].disableGui = true;
		}
	}

	
	void OnTriggerStay (Collider playerCollider) 
	{
			if (playerCollider.tag == "Player")
			{
			     	playerCollider.gameObject.GetComponent<CharacterMovement>().takeaway =true;
			    	playerCollider.gameObject.GetComponent<CharacterMovement>().tagobject =tag;

				// Unlike Start, this assumes the cf object exists.
				GameObject.FindGameObjectWithTag("cf").GetComponent<TouchController> ().touchZones[4].disableGui = false;
			}
	}
	void OnTriggerExit (Collider playerCollider) 
	{
		if (playerCollider.tag == "Player")
		{
			playerCollider.gameObject.GetComponent<CharacterMovement>().takeaway =false;
			playerCollider.gameObject.GetComponent<CharacterMovement>().tagobject =null;
			GameObject.FindGameObjectWithTag("cf").GetComponent<TouchController> ().touchZones[4].disableGui = true;
		}
	}
}
