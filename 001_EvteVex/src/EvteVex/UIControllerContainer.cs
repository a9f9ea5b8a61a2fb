using UnityEngine;

namespace EvteVex
{
    /// <summary>
    /// Container of the on-screen controllers. DoRelOffset tells it to move them in from the screen
    /// edges, on devices whose screen has a notch (set from the device model at start).
    /// </summary>
    public class UIControllerContainer : MonoBehaviour
    {
        public static bool DoRelOffset = false;
    }
}
