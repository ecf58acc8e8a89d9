// Stand-in for NGUI's inventory example classes (InvBaseItem, InvGameItem, InvDatabase,
// InvEquipment, UIItemSlot, UIItemStorage) and NGUITools.RandomRange. Slots draw nothing: a slot
// keeps the item it shows, and one item at a time is carried between slots.
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class InvBaseItem
{
	public enum Slot { None, Weapon, Shield, Body, Shoulders, Bracers, Boots, Trinket }

	public int id16;
	public Slot slot = Slot.None;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;
	public GameObject attachment;
}

[System.Serializable]
public class InvGameItem
{
	public enum Quality { Broken, Cursed, Damaged, Worn, Sturdy, Polished, Improved, Crafted, Superior, Enchanted, Epic, Legendary }

	InvBaseItem mBaseItem;
	public readonly int baseItemID;
	public Quality quality = Quality.Sturdy;
	public int itemLevel = 1;

	public InvGameItem (int id, InvBaseItem bi) { baseItemID = id; mBaseItem = bi; }

	public InvBaseItem baseItem { get { return mBaseItem; } }
}

/// <summary>Enabled databases, each with an ID; an item's 32-bit ID is the database ID above its 16-bit ID.</summary>
public class InvDatabase : MonoBehaviour
{
	static public List<InvDatabase> list = new List<InvDatabase>();

	public int databaseID = 0;
	public List<InvBaseItem> items = new List<InvBaseItem>();

	void OnEnable () { list.Add(this); }

	void OnDisable () { list.Remove(this); }

	static public InvBaseItem FindByID (int id32)
	{
		foreach (InvDatabase db in list)
		{
			if (db.databaseID != (id32 >> 16)) continue;
			foreach (InvBaseItem item in db.items)
				if (item.id16 == (id32 & 0xFFFF)) return item;
		}
		return null;
	}
}

public class InvEquipment : MonoBehaviour
{
	Dictionary<InvBaseItem.Slot, InvGameItem> mItems = new Dictionary<InvBaseItem.Slot, InvGameItem>();

	/// <summary>Puts the item in the slot and returns what was there; an item of another slot is handed back.</summary>
	public InvGameItem Replace (InvBaseItem.Slot slot, InvGameItem item)
	{
		InvBaseItem baseItem = (item != null) ? item.baseItem : null;
		if (slot == InvBaseItem.Slot.None || (baseItem != null && baseItem.slot != slot)) return item;
		InvGameItem prev = GetItem(slot);
		mItems[slot] = item;
		foreach (InvAttachmentPoint ip in GetComponentsInChildren<InvAttachmentPoint>())
			if (ip.slot == slot) ip.Attach(baseItem != null ? baseItem.attachment : null);
		return prev;
	}

	public InvGameItem Equip (InvGameItem item)
	{
		if (item == null) return null;
		if (item.baseItem != null) return Replace(item.baseItem.slot, item);
		Debug.LogWarning("Can't resolve the item ID of " + item.baseItemID);
		return item;
	}

	public InvGameItem GetItem (InvBaseItem.Slot slot)
	{
		InvGameItem item;
		return mItems.TryGetValue(slot, out item) ? item : null;
	}
}

public abstract class UIItemSlot : MonoBehaviour
{
	static InvGameItem mDraggedItem;
	InvGameItem mItem;

	abstract protected InvGameItem observedItem { get; }

	abstract protected InvGameItem Replace (InvGameItem item);

	void OnClick ()
	{
		if (mDraggedItem != null) mDraggedItem = Replace(mDraggedItem);
		else if (mItem != null) mDraggedItem = Replace(null);
	}

	void Update () { mItem = observedItem; }
}

public class UIItemStorage : MonoBehaviour
{
	public int maxItemCount = 8;
	Dictionary<int, InvGameItem> mItems = new Dictionary<int, InvGameItem>();

	public InvGameItem GetItem (int slot)
	{
		InvGameItem item;
		return mItems.TryGetValue(slot, out item) ? item : null;
	}

	/// <summary>Puts the item in the slot and returns what was there; past maxItemCount the item is handed back.</summary>
	public InvGameItem Replace (int slot, InvGameItem item)
	{
		if (slot >= maxItemCount) return item;
		InvGameItem prev = GetItem(slot);
		mItems[slot] = item;
		return prev;
	}
}

static public class NGUITools
{
	/// <summary>A random integer from min to max, both included.</summary>
	static public int RandomRange (int min, int max)
	{
		if (min == max) return min;
		return UnityEngine.Random.Range(min, max + 1);
	}
}
