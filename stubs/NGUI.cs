// Stand-in for the NGUI plug-in: the label, sprite, random helper and inventory classes the game uses.
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UISprite : MonoBehaviour
{
}

public static class NGUITools
{
	// Both ends included.
	public static int RandomRange (int min, int max)
	{
		return Random.Range(min, max + 1);
	}
}

[System.Serializable]
public class InvBaseItem
{
	public int id;
	public string name;
	public int minItemLevel;
	public int maxItemLevel;
}

public class InvDatabase : MonoBehaviour
{
	public List<InvBaseItem> items = new List<InvBaseItem>();

	public static InvBaseItem FindByID (int id)
	{
		foreach (InvDatabase db in Object.FindObjectsOfType<InvDatabase>())
		{
			if (db.items == null) continue;
			foreach (InvBaseItem item in db.items)
			{
				if (item != null && item.id == id) return item;
			}
		}
		return null;
	}
}

public class InvGameItem
{
	public enum Quality
	{
		Junk, Poor, Worn, Plain, Sturdy, Good, Fine, Superior, Rare, Heroic, Epic, Legendary
	}

	public int id;
	public InvBaseItem baseItem;
	public Quality quality;
	public int itemLevel;

	public InvGameItem (int id, InvBaseItem baseItem)
	{
		this.id = id;
		this.baseItem = baseItem;
	}
}

public class InvEquipment : MonoBehaviour
{
	public List<InvGameItem> equippedItems = new List<InvGameItem>();

	/// <summary>
	/// This stub appends every item to a list and logs it, while NGUI's InvEquipment puts the item
	/// into its base item's slot and returns the item it replaced.
	/// </summary>
	public void Equip (InvGameItem item)
	{
		if (item == null) return;
		equippedItems.Add(item);
		Debug.Log("Equipped " + (item.baseItem != null ? item.baseItem.name : "") + " (id " + item.id + ", " + item.quality + ", level " + item.itemLevel + ")");
	}
}
