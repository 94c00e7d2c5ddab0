// Stand-in for the NGUI kit's inventory example classes (InvBaseItem, InvGameItem, InvDatabase,
// InvEquipment, UIItemSlot), written from what EquipItems, EquipRandomItem and UIEquipmentSlot
// ask of them.
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class InvBaseItem
{
	public enum Slot { None, Weapon, Shield, Body, Boots }

	public int id;
	public string name;
	public Slot slot;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;
}

public class InvGameItem
{
	public enum Quality { Junk, Poor, Plain, Fine, Good, Great, Superb, Rare, Heroic, Mythic, Ancient, Divine }

	public Quality quality = Quality.Plain;
	public int itemLevel = 1;
	public InvBaseItem baseItem { get; private set; }

	public InvGameItem(int id, InvBaseItem bi) { baseItem = bi; }

	public override string ToString() { return quality + " " + baseItem.name + " (level " + itemLevel + ")"; }
}

/// <summary>Holds items; the static list has the databases in the scene.</summary>
public class InvDatabase : MonoBehaviour
{
	public static List<InvDatabase> list = new List<InvDatabase>();

	public List<InvBaseItem> items = new List<InvBaseItem>();

	void OnEnable() { list.Add(this); }
	void OnDisable() { list.Remove(this); }

	public static InvBaseItem FindByID(int id)
	{
		foreach (InvDatabase db in list)
			foreach (InvBaseItem item in db.items)
				if (item.id == id) return item;
		return null;
	}
}

/// <summary>One item in each slot of its base item.</summary>
public class InvEquipment : MonoBehaviour
{
	Dictionary<InvBaseItem.Slot, InvGameItem> mItems = new Dictionary<InvBaseItem.Slot, InvGameItem>();

	public InvGameItem Equip(InvGameItem item) { return Replace(item.baseItem.slot, item); }

	public InvGameItem GetItem(InvBaseItem.Slot slot)
	{
		mItems.TryGetValue(slot, out InvGameItem item);
		return item;
	}

	/// <summary>Puts the item in the slot and hands back the one it took out; an item of another slot is refused.</summary>
	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
	{
		if (item != null && item.baseItem.slot != slot) return item;
		InvGameItem previous = GetItem(slot);
		mItems[slot] = item;
		Debug.Log("[inventory] " + gameObject.name + " " + slot + ": " + (item == null ? "empty" : item.ToString()));
		return previous;
	}
}

/// <summary>Shows the observed item's name on its child label; a tap swaps it with the item that the cursor holds.</summary>
public abstract class UIItemSlot : MonoBehaviour
{
	static InvGameItem mCursorItem;

	protected abstract InvGameItem observedItem { get; }
	protected abstract InvGameItem Replace(InvGameItem item);

	void OnClick()
	{
		mCursorItem = Replace(mCursorItem);
		Debug.Log("[inventory] cursor holds " + (mCursorItem == null ? "nothing" : mCursorItem.ToString()));
	}

	void Update()
	{
		InvGameItem item = observedItem;
		transform.Find("label").GetComponent<UILabel>().text = item == null ? "" : item.baseItem.name;
	}
}
