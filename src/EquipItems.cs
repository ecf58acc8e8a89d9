/*
 * On start, resolves each listed item ID through InvDatabase, gives it a random quality and level,
 * and equips it on this object's InvEquipment (added if missing), then removes this component.
 */
using UnityEngine;

/// <summary>
/// Simple script showing how to attach several items to the equipment.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment equipment = GetComponent<InvEquipment>();
			if (equipment == null) equipment = gameObject.AddComponent<InvEquipment>();

			int maxRandomQuality = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int id = itemIDs[i];

				InvBaseItem item = InvDatabase.FindByID(id);

				if (item != null)
				{
					InvGameItem gameItem = new InvGameItem(id, item);
					// Integer Random.Range excludes its maximum, so the cast quality ranges from 0
					// to 11.
					gameItem.quality = (InvGameItem.Quality)Random.Range(0, maxRandomQuality);
					gameItem.itemLevel = NGUITools.RandomRange(item.minItemLevel, item.maxItemLevel);
					equipment.Equip(gameItem);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + id);
			}
		}
		Destroy(this);
	}
}
