/*
 * Deactivates its own GameObject m_Time seconds after each enable.
 */
using UnityEngine;

public class tp_OBJDisable : MonoBehaviour {
    public float m_Time = 2f;
	
	void OnEnable () {
		Invoke("SetDisable", m_Time);
	}
	
	void SetDisable () {
		if (gameObject.activeSelf) {
			gameObject.SetActive(false);
		}
	}
}
