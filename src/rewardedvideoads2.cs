/*
 * Initializes Unity Ads in test mode, polls every frame until an ad is ready, shows it, and sets
 * mask1 to 1 as soon as Show is called.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;

public class rewardedvideoads2 : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID",true);
		StartCoroutine(ShowAdWhenReady());
	}
	IEnumerator ShowAdWhenReady()
	{
		while (!Advertisement.IsReady())
			yield return null;
		
		Advertisement.Show ();
		PlayerPrefs.SetInt ("mask1", 1);
	}
}
