using UnityEngine;

public class MatcheswinScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Rewrites the label every frame from the saved win count, which is 0 when never stored.
		GetComponent<UILabel> ().text = "" + PlayerPrefs.GetInt ("Matcheswin");
	}
}
