/*
 * Scrolls one renderer material's main texture offset at per-axis speeds once firstinterval
 * seconds have passed since Start.
 */
using UnityEngine;

public class tp_UVanimatior : MonoBehaviour {
	public UVANI uvOffsetAnimation;
	
	private float _startTime;
	public float firstinterval = 5f;
	private float offsetX;
	private float offsetY;

	void Start () {
		_startTime = Time.time;
	}
	
	void Update () {
		if (Time.time - _startTime < firstinterval) {
			return;
		}
		//UV动画
		if (uvOffsetAnimation.useXAnimation) {
			offsetX += Time.deltaTime * uvOffsetAnimation.xScrollSpeed;
			// The remainder keeps each offset inside (-1, 1); at speed 0.5 and 60 fps it grows
			// about 0.0083 per frame.
			offsetX %= 1;
		}
		if (uvOffsetAnimation.useYAnimation) {
			offsetY += Time.deltaTime * uvOffsetAnimation.yScrollSpeed;
			offsetY %= 1;
		}
		if (uvOffsetAnimation.useXAnimation || uvOffsetAnimation.useYAnimation) {
			Material _m = GetComponent<Renderer>().sharedMaterial;
			// Only an index above zero and below the material count picks that slot; any other
			// value writes to sharedMaterial.
			if (uvOffsetAnimation.m_materialIndex > 0 && uvOffsetAnimation.m_materialIndex < GetComponent<Renderer>().sharedMaterials.Length)
			{
				_m = GetComponent<Renderer>().sharedMaterials[uvOffsetAnimation.m_materialIndex];
			}
			_m.mainTextureOffset = new Vector2(offsetX, offsetY);
		}
	}
}
