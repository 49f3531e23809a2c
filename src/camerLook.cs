using UnityEngine;

/// <summary>
/// Update has no body, so this component has no per-frame effect.
/// </summary>
public class camerLook : MonoBehaviour {
	public Transform target;
	
	// Update is called once per frame
	void Update () {
	}
}
