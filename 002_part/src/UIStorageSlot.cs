using UnityEngine;

/// <summary>
/// UIItemSlot specialized to work with the storage.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
public class UIStorageSlot : UIItemSlot
{
	/// <summary>
	/// The storage this slot belongs to, and the slot's index there.
	/// </summary>
	public UIItemStorage storage;
	public int slot;
}
