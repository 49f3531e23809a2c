/*
 * Survives scene loads and asks the GooglePlayConnection singleton to connect unless it already
 * reports connected.
 */
using SA.Common.Pattern;
using UnityEngine;

public class googlesignin : MonoBehaviour 
{

	void Awake () 
	{
		DontDestroyOnLoad (this.gameObject);
		if (GooglePlayConnection.state != GPConnectionState.STATE_CONNECTED)
		{
			Singleton<GooglePlayConnection>.Instance.connect ();
		}
	}
}
