using UnityEngine;

namespace EvteVex
{
    /// <summary>
    /// Settings of the barrage (chat comments scrolling across the screen), set on DlgBarrage's
    /// prefab: label speeds, font sizes, how many labels, the interval between two, and the
    /// colours of the three kinds of sender.
    /// </summary>
    public class Barrage : MonoBehaviour
    {
        public float LabelMaxSpeed = 10;
        public float LabelMinSpeed = 5;
        public int LabelMaxScoal = 24;
        public int LabelMinScoal = 18;
        public int MaxLabelNum = 30;
        public float BarrageInterval = 0.2f;
        public Color SelfCountryColor = Color.green;
        public Color EnemyCountryColor = Color.red;
        public Color MyCountryColor = Color.yellow;
    }
}
