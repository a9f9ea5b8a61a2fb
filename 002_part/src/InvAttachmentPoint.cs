/// <summary>
/// Attachment point for equippable items.
/// </summary>

[UnityEngine.AddComponentMenu("NGUI/Examples/Item Attachment Point")]
public class InvAttachmentPoint : UnityEngine.MonoBehaviour
{
	public InvBaseItem.Slot slot;

	/// <summary>
	/// Remembers the last prefab passed in, so calling Attach again with the same prefab returns
	/// the existing child instead of making a new one.
	/// </summary>
	UnityEngine.GameObject mPrefab;
	UnityEngine.GameObject mChild;

	/// <summary>
	/// Instantiate the attachment and return a reference to it.
	/// </summary>

	public UnityEngine.GameObject Attach (UnityEngine.GameObject prefab)
	{
		if (mPrefab != prefab)
		{
			mPrefab = prefab;

			// Any earlier instance is destroyed first; passing null just clears the point without
			// creating a replacement.
			if (mChild != null) UnityEngine.Object.Destroy(mChild);

			if (mPrefab != null)
			{
				UnityEngine.Transform t = transform;
				mChild = UnityEngine.Object.Instantiate(mPrefab, t.position, t.rotation) as UnityEngine.GameObject;
				UnityEngine.Transform ct = mChild.transform;
				// Parenting and then resetting local position, rotation and scale snaps the
				// instance onto this point whatever the prefab's own transform.
				ct.parent = t;
				ct.localPosition = UnityEngine.Vector3.zero;
				ct.localRotation = UnityEngine.Quaternion.identity;
				ct.localScale = UnityEngine.Vector3.one;
			}
		}
		return mChild;
	}
}
