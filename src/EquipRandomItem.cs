/*
 * On click, picks a random entry from the first database's item list and equips it on the assigned
 * equipment with random quality and level, doing nothing without equipment or items.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Simple script showing how to attach a random item to the equipment.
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

		int maxRandomQuality = 12;
		int index = Random.Range(0, items.Count);
		InvBaseItem item = items[index];
		// The list index is passed where EquipItems passes the item ID.
		InvGameItem gameItem = new InvGameItem(index, item);
		gameItem.quality = (InvGameItem.Quality)Random.Range(0, maxRandomQuality);
		gameItem.itemLevel = NGUITools.RandomRange(item.minItemLevel, item.maxItemLevel);
		equipment.Equip(gameItem);
	}
}
