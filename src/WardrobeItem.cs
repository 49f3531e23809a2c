using UnityEngine;

/// <summary>
/// Shop entry for one wardrobe item of the categories after shirts, as shirtScript is for shirts;
/// ownership is stored in PlayerPrefs under this GameObject's name (pants1, shoes1, tatoo1...).
/// </summary>
public abstract class WardrobeItem : MonoBehaviour {

	public GameObject buy,select,selectsprite,selectedsprite,buyselect;

	protected abstract int itemno { get; }
	protected abstract int[] prices { get; }
	protected abstract string selectedkey { get; }

	public void selectbuy()
	{
		if(PlayerPrefs.GetInt(gameObject.name) == 1)
		{
			PlayerPrefs.SetInt(selectedkey, itemno);
			Debug.Log("equipped " + gameObject.name);
		}
		else if(PlayerPrefs.GetInt("TotalCoins") >= prices[itemno])
		{
			PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - prices[itemno]);
			PlayerPrefs.SetInt(gameObject.name, 1);
		}
		else
		{
			Debug.Log("you dont have enough coins to buy " + gameObject.name);
			GameManage.gm.storepopupopen();
		}
		displayprice();
	}

	public void displayprice()
	{
		if(PlayerPrefs.GetInt(gameObject.name) == 1)
		{
			select.SetActive(true);
			selectedsprite.SetActive(PlayerPrefs.GetInt(selectedkey) == itemno);
			selectsprite.SetActive(PlayerPrefs.GetInt(selectedkey) != itemno);
			buy.SetActive(false);
		}
		else
		{
			select.SetActive(false);
			buy.SetActive(true);
		}
	}
}
