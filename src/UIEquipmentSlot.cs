using UnityEngine;

/// <summary>
/// Equipment slot -- an item slot is pre-set to watch a specific equipment slot of its owner as defined by the Slot enum.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	public InvEquipment equipment;
	public InvBaseItem.Slot slot;

	/// <summary>
	/// Get the item the uiItemSlot is observing.
	/// </summary>

	protected override InvGameItem observedItem
	{
		// With no equipment assigned, the slot shows nothing.
		get { return (equipment != null) ? equipment.GetItem(slot) : null; }
	}

	/// <summary>
	/// Equip the specified item by replacing whatever is in the inventory with it.
	/// </summary>

	protected override InvGameItem Replace (InvGameItem item)
	{
		// With no equipment, the offered item is returned unchanged and no swap takes place.
		return (equipment != null) ? equipment.Replace(slot, item) : item;
	}
}
