/*
 * Hides every player and enemy object, shows one of each and plays PlayAnim on both; Start uses
 * player 5 and enemy 10, so the arrays need at least 6 and 11 entries.
 */
using UnityEngine;

public class ThrowingScript : MonoBehaviour 
{

	public GameObject[] player, enemy;
	// Use this for initialization
	void Start () 
	{
		ActionPerform (5, 10);
	}
	public void ActionPerform(int hero,int enmy)
	{
		foreach (GameObject g in player) {
			g.SetActive (false);
		}
		foreach (GameObject g in enemy) {
			g.SetActive (false);
		}
		player[hero].SetActive(true);
		enemy[enmy].SetActive(true);
		player[hero].GetComponent<Animator>().Play("PlayAnim");
		enemy[enmy].GetComponent<Animator>().Play("PlayAnim");
	}
}
