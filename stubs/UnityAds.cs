// Stand-in for the Unity Ads plug-in: an ad service stand-in that plays no real ads, it only logs.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static bool initialized = false;

		public static void Initialize (string gameId, bool testMode)
		{
			initialized = true;
		}

		public static bool IsReady ()
		{
			return initialized;
		}

		public static void Show ()
		{
			Debug.Log("Unity Ads: an ad played");
		}
	}
}
