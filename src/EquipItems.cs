/*
 * On Start, equips each listed ID that InvDatabase.FindByID resolves onto this object's
 * InvEquipment, adding one if needed, with random quality and level, then removes itself so it
 * runs once.
 */
using UnityEngine;

/// <summary>
/// Simple example script showing how you can equip some random starting items to a character.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment ce = GetComponent<InvEquipment>();
			if (ce == null) ce = gameObject.AddComponent<InvEquipment>();

			int max = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int itemID = itemIDs[i];
				InvBaseItem bi = InvDatabase.FindByID(itemID);

				if (bi != null)
				{
					InvGameItem item = new InvGameItem(itemID, bi);
					// The int overload of Random.Range excludes 12, so quality is 0 to 11.
					item.quality = (InvGameItem.Quality)Random.Range(0, max);
					item.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);
					ce.Equip(item);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + itemID);
			}
		}
		Destroy(this);
	}
}
