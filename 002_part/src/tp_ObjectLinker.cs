using UnityEngine;

/// <summary>
/// This script is for linking the object.
/// </summary>
[System.Serializable]
public class XYZBool
{
    /// <summary>
    /// Each link flag chooses whether that axis follows the targets; the matching offset is added
    /// only when the flag is set.
    /// </summary>
    public bool linkX;
    public float xOffset;
    public bool linkY;
    public float yOffset;
    public bool linkZ;
    public float zOffset;
    /// <summary>
    /// 复制一个其他的XYZBool
    /// </summary>
    /// <param name="other"></param>
    public void Assign(XYZBool other)
    {
        // Assigning an instance to itself is skipped, since copying would change nothing.
        if (this == other)
        {
            return;
        }

        this.linkX = other.linkX;
        this.xOffset = other.xOffset;
        this.linkY = other.linkY;
        this.yOffset = other.yOffset;
        this.linkZ = other.linkZ;
        this.zOffset = other.zOffset;
    }
}

/// <summary>
/// Places this object at the average position and Euler rotation of its targets, axis by axis, with
/// optional smoothing.
/// </summary>
[AddComponentMenu("ArtCode/Object Linker")]
public class tp_ObjectLinker : MonoBehaviour {	
	/// <summary>
	/// The tag object.
	/// </summary>
	public Transform[] tagetObject;
	
	/// <summary>
	/// The link position(X,Y,Z).
	/// </summary>
    public XYZBool linkPosition = new XYZBool();
	
	/// <summary>
	/// The link rotation(X,Y,Z).
	/// </summary>
    public XYZBool linkRotation = new XYZBool();
	
	/// <summary>
	/// The object count.
	/// </summary>
	private float objectCount;

    /// <summary>
    /// Turns object smooth when moving?
    /// </summary>
    public bool Smooth
    {
        get;
        set;
    }

    public float SmoothFactor
    {
        get;
        set;
    }

    private Vector3 lastPosition;
    private Vector3 lastRotation;

	// Use this for initialization
	private void Start () {
        // objectCount is reset at the top of every LateUpdate, so this value is only
        // informational.
        objectCount = tagetObject.Length;
	}

    private Quaternion lastRotation_SingleTarget = Quaternion.identity;
	
	// Update is called once per frame
    private void LateUpdate()
    {
		var X1 = 0f;
		var Y1 = 0f;
		var Z1 = 0f;
		var X2 = 0f;
		var Y2 = 0f;
		var Z2 = 0f;
		
		objectCount = 0;
		
		//when the object cotn is 0
		if (tagetObject == null) {
			return;
		}
		
		//when the object cotn is 1
		if (tagetObject.Length == 1 && linkRotation.linkX && linkRotation.linkY && linkRotation.linkZ) {
			Transform obj = tagetObject[0];
			if (Smooth)
            {
                //位置平滑处理
                Vector3 v = obj.transform.position;
                // A zero lastPosition counts as no history, so a target sitting exactly at the
                // world origin is never smoothed.
                if (lastPosition != Vector3.zero)
                {
                    // SmoothFactor is the weight of the new sample, e.g. 0.25 moves a quarter of
                    // the way from the last position each frame; the default 0 keeps the object at
                    // its last position.
                    v = v* SmoothFactor + lastPosition*(1f-SmoothFactor);
                }
                transform.position = v;
                lastPosition = transform.position;

                //旋转平滑处理
                //https://docs.unity3d.com/ScriptReference/Quaternion.html
                if (lastRotation_SingleTarget == Quaternion.identity)
                {
                    transform.rotation =
                        Quaternion.Slerp(lastRotation_SingleTarget, obj.transform.rotation, SmoothFactor);
                }
                else
                {
                    // Only while the stored rotation is still identity is Slerp used; afterwards
                    // the rotation is copied directly, so rotation smoothing affects only the
                    // first frames.
                    transform.rotation = obj.transform.rotation;
                }
				
                lastRotation_SingleTarget = transform.rotation;
			}
			else
			{
				transform.position = obj.transform.position;
				transform.rotation = obj.transform.rotation;
			}
			
			return;
		}
		
		//object cotn more than 1
		foreach (var obj in tagetObject) {
			// Destroyed or empty slots are skipped and left out of the count.
			if (obj == null) {
				continue;
			}//end if == true
			objectCount++;
			X1 += obj.transform.position.x;
			Y1 += obj.transform.position.y;
			Z1 += obj.transform.position.z;
			// Euler angles are averaged as plain numbers, so 350 and 10 average to 180 instead of
			// 0.
			X2 += obj.transform.eulerAngles.x;
			Y2 += obj.transform.eulerAngles.y;
			Z2 += obj.transform.eulerAngles.z;
		}//end foreach
		
		// With no valid targets the divisor becomes 1 so the divisions below do not divide by
		// zero.
		if (objectCount == 0) {
			objectCount = 1;
		}
		
		//get the position
		if (!linkPosition.linkX)
        { 
			// Unlinked axes keep this object's current value.
			X1 = transform.position.x;
		}
        else 
		{
			X1 /= objectCount;
			X1 += linkPosition.xOffset;
		}//end if else
		
		if (!linkPosition.linkY)
        {
			Y1 = transform.position.y;
		}
        else 
		{
			Y1 /= objectCount;
			Y1 += linkPosition.yOffset;
		}//end if else
		
		if (!linkPosition.linkZ)
        {
			Z1 = transform.position.z;
		}
        else 
		{
			Z1 /= objectCount;
			Z1 += linkPosition.zOffset;
		}//end if else
		
		//get the rotation
		if (!linkRotation.linkX)
        {
			X2 = transform.eulerAngles.x;
		}
        else
		{
			X2 /= objectCount;
			X2 += linkRotation.xOffset;
		}//end if else
		
		if (!linkRotation.linkY)
        {
			Y2 =transform.eulerAngles.y;
		}
        else 
		{
			Y2 /= objectCount;
			Y2 += linkRotation.yOffset;
		}//end if else
		
		if (!linkRotation.linkZ) 
        { 
			Z2 = transform.eulerAngles.z;
		}
        else 
		{
			Z2 /= objectCount;
			Z2 += linkRotation.zOffset;
		}//end if else
		
        if (Smooth)
        {
            Vector3 pos = new Vector3(X1, Y1, Z1);
            if (lastPosition!=Vector3.zero)
            {
                pos = pos * SmoothFactor + lastPosition * (1f - SmoothFactor);
            }
            transform.position = pos;
            lastPosition = transform.position;

            Vector3 rata = new Vector3(X2, Y2, Z2);
            // Rotation smoothing blends Euler values linearly and inherits the same wraparound
            // problem at 0/360.
            if (lastRotation != Vector3.zero)
            {
                rata = rata * SmoothFactor + lastRotation * (1f - SmoothFactor);
            }
            transform.eulerAngles = rata;
            lastRotation = transform.eulerAngles;
            
        }
        else
        {
            //transform the position and rotation
            transform.position = new Vector3(X1, Y1, Z1);
            transform.eulerAngles = new Vector3(X2, Y2, Z2);
            
        }
	}//end method LateUpdate()
	
	/// <summary>
	/// Copies the flag values into the existing XYZBool instances rather than holding the caller's
	/// objects.
	/// </summary>
	public void Init (XYZBool position, XYZBool rotation, params Transform[] targets) {
        linkPosition.Assign(position);
        linkRotation.Assign(rotation);
		Init(targets);
	}
	
	public void Init (params Transform[] targets) {
		tagetObject = targets;
		// targets must not be null here, since Length is read directly.
		objectCount = targets.Length;
	}
}//end class tp_ObjectLinker
