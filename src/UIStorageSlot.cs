using UnityEngine;

/// <summary>
/// Storage slot -- an item slot is pre-set to watch a specific storage slot.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
public class UIStorageSlot : UIItemSlot
{
	public UIItemStorage storage;
	public int slot = 0;

	/// <summary>
	/// Get the item the uiItemSlot is observing.
	/// </summary>

	protected override InvGameItem observedItem
	{
		// With no storage assigned, the slot reads as empty.
		get { return (storage != null) ? storage.GetItem(slot) : null; }
	}

	/// <summary>
	/// Equip the specified item by replacing whatever is in the storage with it.
	/// </summary>

	protected override InvGameItem Replace (InvGameItem item)
	{
		// Without storage, the item is handed back unchanged.
		return (storage != null) ? storage.Replace(slot, item) : item;
	}
}
