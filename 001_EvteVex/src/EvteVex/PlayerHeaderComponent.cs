/*
 * Holds no logic: each public field is one widget or child object of the head-panel prefab, stored
 * by Unity's serialization, so renaming or removing a field drops the link the prefab keeps for it
 * and leaves the field unset.
 */
using System.Collections.Generic;
using UnityEngine;

namespace EvteVex
{
    /// <summary>
    /// The child references of a head-panel prefab, which PlayerHeadPanel.Init copies out.
    /// </summary>
    public class PlayerHeaderComponent : MonoBehaviour
    {
        /// <summary>
        /// NGUI tables, which lay out their child widgets in a grid.
        /// </summary>
        public UITable mRootTable;
        public UITable mMainTable;
        public UITable mSignTable;

        public GameObject mNameObject;
        public UILabel mName;
        public GameObject mGuildObject;
        public UILabel mGuildName;
        public UISprite mGuildSprite;
        public GameObject mSpeechObject;
        public UILabel mSpeechText;
        public UISprite mSpeechBg;

        public GameObject mNpcTaskObject;
        public UISprite mTaskMask;
        public GameObject mSpyTaskObject;
        public UISprite mSpyTaskMask;
        public GameObject mStealTaskObject;
        public UISprite mStealTaskMask;

        public GameObject mAppellation;
        public UILabel mAppellationName;
        public GameObject mPositionObject;
        public UILabel mPosition;
        public GameObject mTitleObject;
        public UISprite mTitleSprite;
        public GameObject mActivityObject;
        public UISprite mActivitySprite;
        public UISprite mVoiceSprite;

        public GameObject mHpObject;
        /// <summary>
        /// NGUI sliders, whose value runs from 0 to 1; a health amount must be turned into a
        /// fraction of its maximum before it is set.
        /// </summary>
        public UISlider mHpSlider;
        public UILabel mHpLab;
        public GameObject mHpEnemyObject;
        public GameObject mHpMeObject;
        public GameObject mHpStateObject;
        public UISlider mHpMeSlider;
        public UISlider mHpStateSlider;

        public GameObject mRankObject;
        public UILabel mRankLabel;

        public GameObject mStateObject;
        /// <summary>One icon per act state, ESTATE_NEUTRAL first.</summary>
        public List<GameObject> mStateObjList = new List<GameObject>();
        public GameObject mStateAttack;
        public GameObject mStateDefense;

        public GameObject mCountryTitleObject;
        /// <summary>
        /// Starts empty rather than null, so code can loop over it even on a prefab that lists no
        /// country effects.
        /// </summary>
        public List<GameObject> mCountryEff = new List<GameObject>();
        public UISprite mCountryTitleSprite;
        public GameObject mNpcTitleObject;
        public UISprite mNpcTitleSprite;
        public GameObject mNowarObject;
    }
}
