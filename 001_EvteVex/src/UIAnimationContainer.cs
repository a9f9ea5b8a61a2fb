using UnityEngine;

/// <summary>
/// Put on a dialog whose closing plays an animation: the Animation and the clip's name, which
/// LuaBehaviour.OnWillClose hands to a UIAnimationExcuter.
/// </summary>
public class UIAnimationContainer : MonoBehaviour
{
    public Animation mAnim;
    public string mAnimName;
}
