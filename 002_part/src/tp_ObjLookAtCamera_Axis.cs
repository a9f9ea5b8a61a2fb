using UnityEngine;

/// <summary>
/// This script pull 2D Panel turn square to camera.
/// </summary>
[AddComponentMenu("ArtCode/Object Look At Camera(Axis)")]
public class tp_ObjLookAtCamera_Axis : MonoBehaviour {
    /// <summary>
    /// True is 2D UI Panel, false is 3D.
    /// </summary>
    public bool _2D;

    /// <summary>
    /// The object forward axis.
    /// </summary>
    public Vector3 forwardAxis = Vector3.forward;
	
	/// <summary>
	/// The camera transform.
	/// </summary>
	private Transform _cameraTransform;
	
	/// <summary>
	/// The _transform.
	/// </summary>
	private Transform _transform;
	
	/// <summary>
	/// 旋轉差
	/// </summary>
	private Quaternion _forwardDif;
	
	/// <summary>
	/// Same camera search as tp_ObjLookAtCamera, plus a correction so that forwardAxis, rather than
	/// local +Z, faces the camera.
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
		
		if (null == _cameraTransform) {
			enabled = false;
		}
		
		// forwardAxis is normalized in place, so the serialized value changes on the first enable.
		forwardAxis.Normalize();
		// _forwardDif rotates +Z onto forwardAxis, e.g. forwardAxis (0,1,0) gives a 90 degree turn
		// about X.
		_forwardDif = Quaternion.FromToRotation(Vector3.forward, forwardAxis);
	}
	
	// Update is called once per frame
	private void LateUpdate () {
		if ( _2D ) {
			_transform.LookAt(_cameraTransform);
			// The correction is applied after LookAt in local space, so forwardAxis ends up
			// pointing at the camera.
			_transform.rotation *= Quaternion.Inverse(_forwardDif);
		} else {
			var _currentObjRotation = _transform.eulerAngles.x;
			var _cameraRotation = _cameraTransform.eulerAngles.y;
			var _currentObjHeight = _transform.eulerAngles.z;
			
			_transform.eulerAngles = new Vector3(_currentObjRotation, _cameraRotation + 180, _currentObjHeight);
		}
	}
	
	/// <summary>
	/// Overrides the camera found in OnEnable; the next OnEnable searches again and replaces this
	/// value.
	/// </summary>
	public void SetCameraTransform (Transform cameraTransform) {
		_cameraTransform = cameraTransform;
	}
}
