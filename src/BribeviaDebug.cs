using UnityEngine;

/// <summary>
/// Logging used by the promo and ad scripts; every message is passed on to Debug.Log.
/// </summary>
public static class BribeviaDebug {

    public static void Log(object message)
    {
        Debug.Log(message);
    }
}
