/*
 * When dropped onto an object carrying ExampleDragDropSurface, spawns the prefab as a child of
 * that surface at the last hit point and destroys the dragged item; any other release falls back
 * to the base behaviour.
 */
using UnityEngine;

/// <summary>
/// Example script showing how to use the UIDragDropItem class.
/// </summary>

[AddComponentMenu("NGUI/Examples/Drag and Drop Item (Example)")]
public class ExampleDragDropItem : UIDragDropItem
{
	public GameObject prefab;

	protected override void OnDragDropRelease (GameObject surface)
	{
		if (surface != null)
		{
			ExampleDragDropSurface dds = surface.GetComponent<ExampleDragDropSurface>();

			if (dds != null)
			{
				GameObject go = NGUITools.AddChild(dds.gameObject, prefab);
				go.transform.localScale = dds.transform.localScale;
				Transform trans = go.transform;
				trans.position = UICamera.lastWorldPosition;
				// LookRotation points the forward axis along the hit normal, then the extra 90
				// degrees about X turns the object so its local up axis follows that normal.
				if (dds.rotatePlacedObject) trans.rotation = Quaternion.LookRotation(UICamera.lastHit.normal) * Quaternion.Euler(90f, 0f, 0f);

				NGUITools.Destroy(gameObject);
				return;
			}
		}
		base.OnDragDropRelease(surface);
	}
}
