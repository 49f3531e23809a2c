using UnityEngine;

public class movementscript : MonoBehaviour {

	public Vector3 pos;
	public movementscript ms;
	public bool stopwalk;
	// Use this for initialization
	void Start () {
		ms = this;
		// Start position stored so restart can put the walker back.
		pos = transform.position;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		// Moves 1.5 units per second along its own forward axis. stopwalk is not read here.
		transform.Translate(Vector3.forward*1.5f*Time.deltaTime);
	}
	public void restart()
	{
		transform.position = pos;
	}
}
