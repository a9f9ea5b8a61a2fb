using UnityEngine;

/// <summary>
/// Example script showing how to use the UIDragDropItem class.
/// </summary>

[AddComponentMenu("NGUI/Examples/Drag and Drop Surface (Example)")]
public class ExampleDragDropSurface : MonoBehaviour
{
	/// <summary>
	/// When true, placed objects are tilted so their up axis follows the surface normal.
	/// </summary>
	public bool rotatePlacedObject = false;
}
