/*
 * On click, equips one random item from the first database list onto the assigned InvEquipment,
 * with quality from 0 to 11 and a random level; no equipment or an empty list does nothing.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Clicking on this button will equip a random set of items.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;

		List<InvBaseItem> items = InvDatabase.list[0].items;
		if (items.Count == 0) return;
		int max = 12;

		int dbIndex = Random.Range(0, items.Count);
		InvBaseItem bi = items[dbIndex];
		InvGameItem item = new InvGameItem(dbIndex, bi);
		item.quality = (InvGameItem.Quality)Random.Range(0, max);
		item.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);
		equipment.Equip(item);
	}
}
