// Stand-in for the Google Play sign-in plug-in: a sign-in service stand-in that only logs and marks itself connected.
using UnityEngine;

namespace SA.Common.Pattern
{
	public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
	{
		public static T Instance
		{
			get
			{
				T found = Object.FindObjectOfType<T>();
				if (found == null)
				{
					GameObject go = new GameObject(typeof(T).Name);
					found = go.AddComponent<T>();
					DontDestroyOnLoad(go);
				}
				return found;
			}
		}
	}
}

public enum GPConnectionState
{
	STATE_UNCONFIGURED,
	STATE_CONNECTED,
	STATE_CONNECTING,
	STATE_DISCONNECTED
}

public class GooglePlayConnection : SA.Common.Pattern.Singleton<GooglePlayConnection>
{
	public static GPConnectionState state = GPConnectionState.STATE_UNCONFIGURED;

	public void connect ()
	{
		Debug.Log("Google Play: connecting");
		state = GPConnectionState.STATE_CONNECTED;
	}
}
