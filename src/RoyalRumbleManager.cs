/*
 * Activates the enemies in array order, the first at start and then one more every 30 seconds
 * until all are active.
 */
using UnityEngine;

public class RoyalRumbleManager : MonoBehaviour {


	public GameObject[] enemies;
	private int enemycount;
	// Use this for initialization
	void Start () {
		Rumblestart ();
		
		
	}
	
	void Rumblestart()
	{
		

		if(enemycount < enemies.Length)
		{
			enemies[enemycount].SetActive(true);
			enemycount++;
			Invoke("Rumblestart", 30f);
		}
		
	}
}
