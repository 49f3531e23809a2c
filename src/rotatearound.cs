using UnityEngine;

public class rotatearound : MonoBehaviour {

	public GameObject pivot;
	
	// Update is called once per frame
	void Update () {
		// Orbits the pivot around world up at 20 degrees per second, one full turn every 18 s.
		transform.RotateAround (pivot.transform.position, Vector3.up, 20 * Time.deltaTime);
	}
}
