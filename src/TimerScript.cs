using UnityEngine;

/// <summary>
/// The rumble timer on GameManage's object: shows TimerBoard and counts ten seconds down in its
/// label, a second at a time in game time, until the next entrant is named.
/// </summary>
public class TimerScript : MonoBehaviour {

	int seconds;

	public void startrumble(){
		GameManage.gm.TimerBoard.SetActive (true);
		seconds = 10;
		CancelInvoke ("countdown");
		showtime ();
	}

	void countdown(){
		seconds--;
		showtime ();
	}

	void showtime(){
		GameManage.gm.TimerBoard.GetComponentInChildren<UILabel> ().text = "" + seconds;
		if (seconds > 0) {
			Invoke ("countdown", 1f);
		}
	}
}
