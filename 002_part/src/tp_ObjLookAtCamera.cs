using UnityEngine;

/// <summary>
/// This script pull 2D Panel turn square to camera.
/// </summary>
[AddComponentMenu("ArtCode/Object Look At Camera")]
public class tp_ObjLookAtCamera : MonoBehaviour {
    /// <summary>
    /// True is 2D UI Panel, false is 3D.
    /// </summary>
    public bool _2D;
	
	/// <summary>
	/// The camera transform.
	/// </summary>
	private Transform _cameraTransform;
	
	/// <summary>
	/// The _transform.
	/// </summary>
	private Transform _transform;

    /// <summary>
    /// The camera is looked up on every enable: first the NGUI camera for this object's layer, then
    /// Camera.main, then Camera.current.
    /// </summary>
    private void OnEnable () {
		_transform = transform;
		
		Camera _cam = NGUITools.FindCameraForLayer(gameObject.layer);
		if (_cam != null) {
			_cameraTransform = _cam.transform;
		} else if (null != Camera.main) {
			_cameraTransform = Camera.main.transform;
		} else if (null != Camera.current) {
			_cameraTransform = Camera.current.transform;
		}
		
		// With no camera found the component turns itself off, so LateUpdate never reads a null
		// camera transform.
		if (null == _cameraTransform) {
			enabled = false;
		}
	}
	
	// Update is called once per frame
	private void LateUpdate () {
		if ( _2D ) {
			_transform.LookAt(_cameraTransform);
		} else {
			// In 3D mode only yaw follows the camera; x and z keep the object's own values, so it
			// stays upright.
			var _currentObjRotation = _transform.eulerAngles.x;
			var _cameraRotation = _cameraTransform.eulerAngles.y;
			var _currentObjHeight = _transform.eulerAngles.z;
			
			// Adding 180 degrees turns the object's forward axis away from the camera, so its
			// front face points back toward the viewer, e.g. camera yaw 30 gives object yaw 210.
			_transform.eulerAngles = new Vector3(_currentObjRotation, _cameraRotation + 180, _currentObjHeight);
		}
	}
}
