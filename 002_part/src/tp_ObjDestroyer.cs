using UnityEngine;


/// <summary>
/// Add your script to tp this and this object will destroy at DestroyTime.
/// </summary>
[AddComponentMenu("ArtCode/Object Destroyer")]
public class tp_ObjDestroyer : MonoBehaviour {
    /// <summary>
    /// The destroy time.
    /// </summary>
    public float tp_DestroyTime = 5;
	
	/// <summary>
	/// The _game object.
	/// </summary>
	private GameObject _gameObject;
	
	/// <summary>
	/// The GameObject is cached once in Awake, before any OnEnable, so _Dispose always has it.
	/// </summary>
	void Awake () {
		_gameObject = gameObject;
	}
	
	void OnEnable () {
		// Each enable schedules another Invoke; Destroy on an object already being destroyed does
		// no further harm.
		Invoke("_Dispose", tp_DestroyTime);
	}
	
	void _Dispose () {
		Destroy(_gameObject);
	}
}
