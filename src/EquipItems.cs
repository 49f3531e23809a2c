using UnityEngine;

/// <summary>
/// Very simple script that picks up the Inventory and equips a bunch of generated items, then destroys itself.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	/// <summary>
	/// List of item IDs to be equipped.
	/// </summary>

	public int[] itemIDs;

	/// <summary>
	/// Equip items immediately when the scene is loaded.
	/// </summary>

	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment equipment = GetComponent<InvEquipment>();
			
			if (equipment == null)
			{
				equipment = gameObject.AddComponent<InvEquipment>();
			}

			// Random.Range with ints excludes the top value, so quality falls in 0 to 11.
			int maxQuality = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int id = itemIDs[i];
				// Unknown IDs are logged and skipped, so the remaining items are still equipped.
				InvBaseItem baseItem = InvDatabase.FindByID(id);

				if (baseItem != null)
				{
					InvGameItem item = new InvGameItem(id, baseItem);
					item.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);
					item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
					equipment.Equip(item);
				}
				else
				{
					Debug.LogWarning("Can't resolve the item ID of " + id);
				}
			}
		}
		// Removes only this component after one run; the equipment it added stays.
		Destroy(this);
	}
}
