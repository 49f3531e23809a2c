using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The counter pairs: the player's state and the opponent's state played together under one index.
/// </summary>
public class HandleAnimations : MonoBehaviour {

	[System.Serializable]
	public class Animations {
		public string playerAnimName;
		public string enemAnimName;
	}

	public List<Animations> AnimationsList = new List<Animations>();
}
