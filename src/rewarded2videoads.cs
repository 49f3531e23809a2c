/*
 * Initializes Unity Ads in test mode, polls every frame until an ad is ready, shows it and then
 * updates preferences keyed by productname.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;

public class rewarded2videoads : MonoBehaviour 
{
	public string productname;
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
		// Count 0 sets the productname key itself to 1; count 1 becomes 0 and 2 becomes 1; any
		// other count changes nothing.
		if(PlayerPrefs.GetInt(productname+"count")==0)
		{
			PlayerPrefs.SetInt(productname,1);
		}
		else if(PlayerPrefs.GetInt(productname+"count")==1)
		{
			PlayerPrefs.SetInt(productname+"count",0);
		}
		else if(PlayerPrefs.GetInt(productname+"count")==2)
		{
			PlayerPrefs.SetInt(productname+"count",1);
		}

	}
}
