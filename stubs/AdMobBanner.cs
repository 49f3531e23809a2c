// Stand-in for the AdMob banner/interstitial plug-in: shows no real ads, it only logs.
using UnityEngine;

public class AndroidAdMobBannerInterstitial : MonoBehaviour
{
	public void ShowBanner ()
	{
		Debug.Log("AdMob: banner shows");
	}
}
