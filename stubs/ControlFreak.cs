// Stand-in for the Control Freak touch-controls plug-in: input passes straight on to UnityEngine.Input.
using UnityEngine;

public static class CFInput
{
	public static bool GetKeyDown (KeyCode key)
	{
		return Input.GetKeyDown(key);
	}

	public static float GetAxis (string axisName)
	{
		return Input.GetAxis(axisName);
	}
}

public class TouchController : MonoBehaviour
{
	public TouchZone[] touchZones;
}

[System.Serializable]
public class TouchZone
{
	public bool disableGui;
}
