// NGUI 3.x stand-in: the inventory example classes that the client's example scripts use
// (InvAttachmentPoint names InvBaseItem.Slot, UIStorageSlot names UIItemStorage).
using System.Collections.Generic;
using UnityEngine;

/// <summary>An item's template: its name, icon and the equipment slot it goes into.</summary>
[System.Serializable]
public class InvBaseItem
{
	public enum Slot { None, Weapon, Shield, Body, Shoulders, Bracers, Boots, Trinket, _LastDoNotUse }
	public string name;
	public string description;
	public Slot slot = Slot.None;
	public GameObject attachment;
	public Color color = Color.white;
	public string iconName = "";
}

/// <summary>A grid of storage slots holding items by slot index.</summary>
[AddComponentMenu("NGUI/Examples/UI Item Storage")]
public class UIItemStorage : MonoBehaviour
{
	public int maxItemCount = 8;
	List<InvBaseItem> mItems = new List<InvBaseItem>();

	public List<InvBaseItem> items { get { while (mItems.Count < maxItemCount) mItems.Add(null); return mItems; } }

	/// <summary>Puts item into slot and returns what was there before.</summary>
	public InvBaseItem Replace(int slot, InvBaseItem item)
	{
		if (slot < 0 || slot >= items.Count) return item;
		InvBaseItem prev = mItems[slot];
		mItems[slot] = item;
		return prev;
	}
}
