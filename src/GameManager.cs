using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// On the object tagged "GameController": every fighter that registers itself in Start, which the
/// player's target lock sorts nearest first.
/// </summary>
public class GameManager : MonoBehaviour {

	public List<Transform> AllEnemies = new List<Transform>();

	public void SortListOfEnemies(){
		Vector3 player = GameObject.FindGameObjectWithTag ("Player").transform.position;
		AllEnemies.Sort ((a, b) => Vector3.Distance (a.position, player).CompareTo (Vector3.Distance (b.position, player)));
	}
}
