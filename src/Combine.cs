/*
 * Holds a group of items that are cleared together and reports whether any of them carries a
 * special combo. For a four-item combo, it picks the direction from the x positions of the first
 * two items.
 */
using System.Collections.Generic;
using UnityEngine;

public class Combine
{
	public List<Item> items = new List<Item> ();
	
	public Combine ()
	{
		items.Clear();
	}
	public void AddItems (List<Item> pItems)
	{
		items.AddRange (pItems);
	}

	public void RemoveItemInCombines (Item item)
	{
		items.Remove (item);
	}

	public void RemoveItemInCombines (int index)
	{
		items.RemoveAt (index);
	}

	public ComboType getTypeComboFourItem ()
	{
		// Needs at least two items; equal x means the first two items share a column.
		float a = items [0].itemObject.transform.position.x - items [1].itemObject.transform.position.x;
		if (a == 0)
			return ComboType.four_vertical;
		return ComboType.four_horizontal;
	}

	public bool isComboInCombine ()
	{
		foreach (var item in items) {
			if (item.typeCombo != ComboType.normal)
				return true;

		}
		return false;
	}		

	public void Destroy (List<Item> arrWillChangeToComboX)
	{

		// Items are destroyed and then removed from the end until the list is empty.
		while (items.Count >0) {
			items [items.Count - 1].Destroy ();
			items.RemoveAt (items.Count - 1);
		}
	}
}
