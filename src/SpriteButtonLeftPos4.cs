/*
 * UI ad tile: adno selects a texture address and a link from OBMENOReadXML, the texture is
 * downloaded into this object's Image, and urlredirect opens the link.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class SpriteButtonLeftPos4 : MonoBehaviour
{
	public string url="http://images.earthcam.com/ec_metros/ourcams/fridays.jpg";
	private string textureurl;
	private string gameurl;
	public int adno;
	// Use this for initialization
	void Awake()
	{
		// adno 0–5 picks one of six texture/link pairs. Any other value leaves both strings null,
		// and OBMENOReadXML must be filled before Awake.
		if (adno == 0)
		{
			textureurl=OBMENOReadXML.Texture1url;
			gameurl=OBMENOReadXML.link1url;
		}
		else if (adno == 1)
		{
			textureurl=OBMENOReadXML.Texture2url;
			gameurl=OBMENOReadXML.link2url;
		}
		else if (adno == 2)
		{
			textureurl=OBMENOReadXML.Texture3url;
			gameurl=OBMENOReadXML.link3url;
		}
		else if (adno == 3)
		{
			textureurl=OBMENOReadXML.Texture4url;
			gameurl=OBMENOReadXML.link4url;
		}
		else if (adno == 4)
		{
			textureurl=OBMENOReadXML.Texture5url;
			gameurl=OBMENOReadXML.link5url;
		}
		else if (adno == 5)
		{
			textureurl=OBMENOReadXML.Texture6url;
			gameurl=OBMENOReadXML.link6url;
		}
		
		StartCoroutine ("SoFast");
	}
	
	IEnumerator SoFast() 
	{
		
		WWW www = new WWW (textureurl);
		yield return www;
		if (www.error == null) 
		{
			// The whole downloaded texture becomes the Image sprite; on a download error the Image
			// keeps whatever sprite it had.
			GetComponent<Image> ().sprite = Sprite.Create (www.texture, new Rect (0, 0, www.texture.width, www.texture.height), new Vector2 (100, 100));
		}
		
	}
	

	void OnClick()
	{
		urlredirect ();
	}
	public void urlredirect()
	{
		// Logs both addresses before opening the link.
		Debug.Log ("textureurl" + textureurl);
		Debug.Log ("gameurl" + gameurl);
		Application.OpenURL (gameurl);
	}
}
