using UnityEngine;

public class FlameThrowScript : MonoBehaviour {

	public GameObject flame;

	
	// Use this for initialization
	void OnEnable () {

		// Keeps at most one tagged flame alive: any earlier one is destroyed before a new one is
		// spawned on each enable.
		if (GameObject.FindGameObjectWithTag ("flame") != null) {
			Destroy(GameObject.FindGameObjectWithTag ("flame"));
		}
		Instantiate (flame);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
