/*
 * Spawns one copy of createOBJ at this transform after firstInterval seconds of being enabled,
 * optionally parenting it and resetting its scale. OnEnable restarts the timer, and OnDisable
 * destroys the copy.
 */
using UnityEngine;

public class tp_OBJCreaterX : MonoBehaviour {
    public float firstInterval = 5f;
	public GameObject createOBJ;
	public float m_DestoryTime = -1f;
	public bool m_createAsChlid = true;
	public bool m_resetScale;
	private bool autoDestory;
	private GameObject clone;
	private float startTime;
	private bool goCreate;
	
	void OnEnable () {
		Init();
	}

	void Init () {
		startTime = Time.time;
		// A negative m_DestoryTime keeps the copy; zero or more destroys it after that many
		// seconds.
		if (m_DestoryTime<0)
		{
			autoDestory = false;
		}
		else
		{
			autoDestory = true;
			
		}
		goCreate = false;
	}
	
	void Update () {
		if (goCreate) {
			return;
		}
		
		if (Time.time - startTime >= firstInterval) {
			clone = Instantiate(createOBJ, transform.position, transform.rotation) as GameObject;
			if (m_createAsChlid)
			{
				clone.transform.parent = transform;
			}
			
			if (m_resetScale)
			{
				clone.transform.localScale = Vector3.one;
			}
			
			if (autoDestory)
			{
				Destroy(clone, m_DestoryTime);
			}
			
			goCreate = true;
		}
	}
	
	void OnDisable () {
		if (clone) {
			Destroy(clone);
		}
	}
}
