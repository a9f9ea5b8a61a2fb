using UnityEngine;

/// <summary>
/// m_materialIndex picks an entry of sharedMaterials; any index out of range falls back to the
/// first material.
/// </summary>
[System.Serializable]
public class UVANI
{
    /// <summary>
    /// xAnimation
    /// </summary>
    public bool useXAnimation;
    /// <summary>
    /// yAnimation
    /// </summary>
    public bool useYAnimation;
    /// <summary>
    /// x speed
    /// </summary>
    public float xScrollSpeed = 0.5f;
    /// <summary>
    /// y speed
    /// </summary>
    public float yScrollSpeed = 0.5f;
    /// <summary>
    /// material index
    /// </summary>
    public int m_materialIndex = -1;
    
}
