using UnityEngine;

namespace EvteVex
{
    /// <summary>
    /// Put on an effect prefab's root: setting Quality (a QUALITY value) shows the parts meant for
    /// that quality and hides the rest. mHighObjects show only at HIGH, mMiddleObjects at HIGH and
    /// MIDDLE.
    /// </summary>
    public class GFXQualityController : MonoBehaviour
    {
        public GameObject[] mHighObjects = new GameObject[0];
        public GameObject[] mMiddleObjects = new GameObject[0];
        int mQuality = (int)QUALITY.HIGH;

        public int Quality
        {
            get { return mQuality; }
            set
            {
                mQuality = value;
                Show(mHighObjects, value <= (int)QUALITY.HIGH);
                Show(mMiddleObjects, value <= (int)QUALITY.MIDDLE);
            }
        }

        static void Show(GameObject[] objects, bool show)
        {
            for (int i = 0; objects != null && i < objects.Length; i++)
            {
                if (objects[i] != null)
                    objects[i].SetActive(show);
            }
        }
    }
}
