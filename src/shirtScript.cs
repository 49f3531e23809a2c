/*
 * Runs one shirt's shop buttons: buying with the saved coin total, equipping an owned shirt, and
 * showing buy or select controls from saved ownership.
 */
using UnityEngine;


public class shirtScript : MonoBehaviour {

	public GameObject buy,select,selectsprite,selectedsprite,buyselect;
	public int shirtno;
	public static int shirtselect;

	public void selectbuy()
	
	{
		// A saved flag of 1 under this object's name means owned, so the press equips it; a fresh
		// purchase needs a second press to equip.
		if(PlayerPrefs.GetInt(gameObject.name) == 1)
		{
			PlayerPrefs.SetInt("TopSelected", shirtno);
			Debug.Log("bought shirt");
		}
		else if((PlayerPrefs.GetInt("TotalCoins")) >= GameManage.gm.shirtprice[shirtno] )
		{
			// With a price of 50 and 80 coins, 30 remain and the shirt is marked owned.
			PlayerPrefs.SetInt("TotalCoins",( PlayerPrefs.GetInt("TotalCoins")) - GameManage.gm.shirtprice[shirtno]);
			PlayerPrefs.SetInt(gameObject.name, 1);
		}
	else
		{
			Debug.Log("you dont have enough coins to buy shirt");
			GameManage.gm.storepopupopen();
		}
		displayprice();
	}

	public void OnSelectShirt(){
		// This only previews the shirt: shirtshow reads the static every frame, while TopSelected
		// changes only in selectbuy.
		shirtselect = shirtno;
		displayprice();
	}
	public void displayprice()
	{
		if(PlayerPrefs.GetInt(gameObject.name) == 1)
		{
			select.SetActive(true);
			if(PlayerPrefs.GetInt("TopSelected") == shirtno)
			{
				selectedsprite.SetActive(true);
				selectsprite.SetActive(false);
			}
		else
			{
				selectsprite.SetActive(true);
				selectedsprite.SetActive(false);
			}
			buy.SetActive(false);
		}
		else
		{
			select.SetActive(false);
			buy.SetActive(true);
		}
	}
	
}
