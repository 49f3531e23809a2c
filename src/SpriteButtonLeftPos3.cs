/*
 * Sprite button that opens gameurl when its collider is clicked and downloads textureurl on wake
 * without using the result.
 */
using UnityEngine;
using System.Collections;

public class SpriteButtonLeftPos3 : MonoBehaviour
{
	public string url="http://images.earthcam.com/ec_metros/ourcams/fridays.jpg";
	public string textureurl;
	public string gameurl;
	public static int i;
	// Use this for initialization
	void Awake()
	{
		// i is static and shared by every instance, stepping 0→1→2→3→0 once per Awake; two buttons
		// waking from 0 leave it at 2.
		if (i == 0)
		{
			i=1;
		}
		else if (i == 1)
		{
			i=2;
		}
		else if (i == 2)
		{
			i=3;
		}
		else if (i == 3)
		{
			i=0;
		}
		StartCoroutine ("SoFast");
	}
	
	IEnumerator SoFast() 
	{
		
		WWW www = new WWW (textureurl);
		yield return www;
		if (www.error == null) 
		{
		}
		
	}
	
	
	void OnMouseDown()
	{
		urlredirect ();
	}

	public void urlredirect()
	{
		Application.OpenURL (gameurl);
	}

}
