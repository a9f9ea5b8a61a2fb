/*
 * Drives a head-up panel that floats above an actor in the world. Init copies widget references
 * from a PlayerHeaderComponent on the same object. The Set* methods then toggle individual parts
 * and record in the mState bitmask which optional parts should be visible, and Show either hides
 * everything or brings back only the parts whose bit is set. UpdateRotationAndScale is never
 * called from inside this class; each time it runs it turns the panel to match the game camera and
 * scales it by distance. LateUpdate turns any run of SetDirty calls into one delayed table
 * reposition. The static Create*HeaderPanel factories clone the same prefab into different HUD
 * containers, and a static red-castle flag changes how name, guild, appellation and country title
 * are applied on all panels.
 */
using UnityEngine;
using System.Collections.Generic;
namespace EvteVex
{
    /// <summary>
    /// Widget fields are private and only Init fills them, so Set* calls made before Init mostly
    /// find null references and do nothing. SetHp, SetPosition, SetId and GetHpObjActive read
    /// mNameObject, mPositionObject or mHpObject without a null check and throw instead.
    /// </summary>
    public class PlayerHeadPanel : MonoBehaviour
    {
        /// <summary>
        /// State of act onto top view
        /// </summary>
        enum EShowTitle
        {
            /// <summary>
            /// Each flag is one bit of mState. A set bit means the matching part comes back when
            /// Show(true) runs. EST_Title drives the rank object in Show, and EST_POSITION is
            /// written by EnablePosition but never read by Show.
            /// </summary>
            EST_POSITION         = 1 << 0,
            EST_GUILD            = 1 << 1,
            EST_APPE             = 1 << 2,
            EST_Title            = 1 << 3,
            EST_HPSlider         = 1 << 4,
            EST_Country          = 1 << 5,
            EST_CountryWarAttack = 1 << 6,
            EST_CountryWarDefens = 1 << 7,
            EST_NPCTitle = 1 << 8,
        }

        /// <summary>
        /// Compared with the int passed to SetCountryWar. Any other value shows neither the attack
        /// marker nor the defence marker.
        /// </summary>
        enum CountryWarIcon
        {
            COUNTRYCAMP_DEFEND           = 0,
            COUNTRYCAMP_ATTACK           = 1,
        }

        /// <summary>
        /// Tables that LateUpdate repositions once the dirty countdown runs out. SetTaskMask also
        /// repositions mSignTable straight away.
        /// </summary>
        UITable mRootTable;
        UITable mMainTable;
        UITable mSignTable;

        /// <summary>
        /// Extra height above the anchor point. UpdateRotationAndScale multiplies it by the camera
        /// scale coefficient, so the gap grows and shrinks with the panel.
        /// </summary>
        public float RelativeHeight
        {
            get { return mRelHeight; }
            set { mRelHeight = value; }
        }

        public GameObject TargetActor
        {
            get { return m_ActorGameObject; }
            set { m_ActorGameObject = value; }
        }

        /// <summary>
        /// Height added to the actor position without scaling. It sets the anchor from which both
        /// the scale coefficient and RelativeHeight are measured.
        /// </summary>
        public float TargetHeight
        {
            get { return mTargetHeight; }
            set { mTargetHeight = value; }
        }

        /// <summary>
        /// Show and SetGodWeaponMark read this to decide whether the activity object appears.
        /// Setting it changes nothing on screen until one of them runs. Default clears it.
        /// </summary>
        public bool IsGodWeapon
        {
            get { return mIsGodWeapon; }
            set { mIsGodWeapon = value; }
        }

        /// <summary>
        /// Copies every widget reference from the PlayerHeaderComponent on the same GameObject;
        /// that component must exist or the first access throws. Child references are taken only
        /// when their parent object is assigned, so a prefab without a section leaves those fields
        /// null and the matching setters skip it. Must run once before any other call. The closing
        /// SetDirty lets the tables lay themselves out once the panel is shown.
        /// </summary>
        public void Init()
        {
            mTran = transform;

            PlayerHeaderComponent header = gameObject.GetComponent<PlayerHeaderComponent>();
            mRootTable = header.mRootTable;
            mMainTable = header.mMainTable;
            mSignTable = header.mSignTable;
            mNameObject = header.mNameObject;
            if (mNameObject)
            {
                mName = header.mName;
            }
            

            mGuildObject = header.mGuildObject;
            if (mGuildObject)
            {
                mGuildName = header.mGuildName;
                mGuildSprite = header.mGuildSprite;
            }

            mSpeechObject = header.mSpeechObject;
            if (mSpeechObject)
            {
                mSpeechText = header.mSpeechText;
                mSpeechBg = header.mSpeechBg;
            }

            mNpcTaskObject = header.mNpcTaskObject;
            if (mNpcTaskObject)
            {
                mTaskMask = header.mTaskMask;
            }

            mSpyTaskObject = header.mSpyTaskObject;
            if (mSpyTaskObject)
            {
                mSpyTaskMask = header.mSpyTaskMask;
            }

            mStealTaskObject = header.mStealTaskObject;
            if (mStealTaskObject)
            {
                mStealTaskMask = header.mStealTaskMask;
            }

            mAppellation = header.mAppellation;
            if (mAppellation)
            {
                mAppellationName = header.mAppellationName;
            }

            mPositionObject = header.mPositionObject;
            if (mPositionObject)
            {
                mPosition = header.mPosition;
            }

            mTitleObject = header.mTitleObject;
            if (mTitleObject)
            {
                mTitleSprite = header.mTitleSprite;
            }

            mActivityObject = header.mActivityObject;
            mVoiceSprite = header.mVoiceSprite;
            // mVoiceSprite is used here without a null check, so the header must supply it.
            mVoiceSprite2 = mVoiceSprite.GetComponentInChildren<UISprite>();
            if (mActivityObject)
            {
                mActivitySprite = header.mActivitySprite;
            }

            mHpObject = header.mHpObject;
            if (mHpObject)
            {
                mHpSlider = header.mHpSlider;
                if (mHpSlider)
                {
                    mHpLab = header.mHpLab;
                }

                mHpEnemyObject = header.mHpEnemyObject;
                mHpMeObject = header.mHpMeObject;
                mHpStateObject = header.mHpStateObject;
                mHpMeSlider = header.mHpMeSlider;
                mHpStateSlider = header.mHpStateSlider;
            }

            mRankObject = header.mRankObject;
            if (mRankObject)
            {
                mRankLabel = header.mRankLabel;
            }

            mStateObject = header.mStateObject;
            if (mStateObject)
            {
                // State objects are copied in order. SetState and Default index them by state
                // value minus one, and SetState does anything only when there are exactly six.
                for (int i = 0; i < header.mStateObjList.Count; i++ )
                {
                    mStateObjList.Add(header.mStateObjList[i]);
                }
            }
            mStateAttack = header.mStateAttack;
            mStateDefense = header.mStateDefense;

            mCountryTitleObject = header.mCountryTitleObject;
            if (mCountryTitleObject)
            {
                // Keyed by GameObject name, which SetCountryTitle compares with its text.
                // Dictionary.Add throws on a repeated key, so the effect objects need distinct
                // names.
                for (int i = 0; i < header.mCountryEff.Count; i++)
                {
                    mCountryEff.Add(header.mCountryEff[i].name, header.mCountryEff[i]);
                }

                mCountryTitleSprite = header.mCountryTitleSprite;
            }

            mNpcTitleObject = header.mNpcTitleObject;
            mNpcTitleSprite = header.mNpcTitleSprite;
            mNowarMarkObject = header.mNowarObject;

            SetDirty();
        }

        /// <summary>
        /// Places, turns and scales the panel for the current camera. Returns early while the panel
        /// is hidden or when the camera or actor is missing. Rotation, position and scale are
        /// cached in mCurRotation, mCurPos and mCurScale, and each is written to the transform only
        /// when it changes.
        /// </summary>
        public void UpdateRotationAndScale()
        {
            if (!mCurShowState)
            {
                return;
            }

            // The game camera supplies rotation, position and forward vector. Without it the panel
            // keeps its last transform.
            ThirdPersonViewCamera camera = Singleton<Game>.Instance.GameCamera;
            if (camera == null
                || m_ActorGameObject == null)
            {
                return;
            }

            // Copying the camera rotation makes the panel face the same way as the camera.
            if (mCurRotation != camera.CurCamRotation)
            {
                mCurRotation = camera.CurCamRotation;
                mTran.rotation = mCurRotation;
            }

            Vector3 pos = m_ActorGameObject.transform.position;
            pos.y += TargetHeight;

            // The coefficient comes from the camera position, the forward vector and the anchor.
            // With the camera disabled it becomes 0, which shrinks the panel to zero scale and
            // drops RelativeHeight from the offset.
            float scale = 1f;
            {
                scale = camera.enabled ? GUIHudHelper.GetScaleCoefficient(camera.CurCamPos, camera.CurCamForward, pos)
                    : 0.0f;
            }


            // Example: with a coefficient of 2 and RelativeHeight 1.5, the panel sits 3 units
            // above the anchor and its local scale becomes 2 × 0.015 = 0.03.
            Vector3 heightOffset = pos;
            heightOffset.y += RelativeHeight * scale;

            if (mCurPos != heightOffset)
            {
                mCurPos = heightOffset;
                mTran.position = heightOffset;
            }

            // 0.015 is the same base scale the Create* factories give new panels, so a coefficient
            // of 1 reproduces the creation scale. The 0.0001 tolerance avoids rewriting localScale
            // for tiny float changes.
            scale *= 0.015f;
            if (!MathUtil.IsFloatCloseEnough(mCurScale, scale, 0.0001f))
            {
                mCurScale = scale;
                mVecScale.x = mVecScale.y = mVecScale.z = mCurScale;
                mTran.localScale = mVecScale;
            }
        }

        /// <summary>
        /// Restarts the five-step countdown even when already dirty. A burst of changes therefore
        /// keeps postponing layout until five qualifying LateUpdate passes go by with no new
        /// change.
        /// </summary>
        public void SetDirty()
        {
            bDirty = true;
            counter = 5;
        }

        public void SetNameColor(Color color)
        {
            if (mName)
            {
                mName.color = color;
            }
        }

        /// <summary>
        /// In red-castle mode the given name is ignored and the label shows the
        /// REDCASTLE_PLAYER_NAME locale string; if that lookup returns null, the old text stays.
        /// Layout is marked dirty even when there is no name label.
        /// </summary>
        public void SetName(string name)
        {
            if (mName)
            {
                if (isRedCastle)
                {
                    if (Bean<Locale>.Instance.GetBaseString("REDCASTLE_PLAYER_NAME") != null)
                        mName.text = Bean<Locale>.Instance.GetBaseString("REDCASTLE_PLAYER_NAME");
                }
                else
                {
                    mName.text = name;
                }
            }

            SetDirty();
        }

        /// <summary>
        /// Shows at most one of the six state icons. The entry at index state - 1 is enabled and
        /// every other entry in the ESTATE_NEUTRAL..ESTATE_SURVIVE range is disabled. Passing the
        /// same value again returns at once.
        /// </summary>
        public void SetState(int state)
        {
            if (mStateMask == state)
            {
                return;
            }

            // Stored before the list check. A call made while the list does not hold exactly six
            // entries is still remembered, and a later identical call then returns early without
            // touching the icons.
            mStateMask = state;

            if (mStateObjList.Count != 6)
            {
                return;
            }

            if (mStateObject)
            {
                SceneCfg curCfg = Bean<DFSceneManager>.Instance.CurSceneCfg;
                // In a duel scene the loop below disables every icon in the range, the chosen one
                // included.
                bool isBattleGround = curCfg != null && curCfg.map_type == (int)SceneMgr.ENTER_SCENE_TYPE.ENTER_SCENE_DUEL;

                if (!mStateObject.activeSelf)
                {
                    mStateObject.SetActive(true);
                }

                // A state outside the range still activates the container but leaves each icon as
                // it was.
                if (mStateMask >= (int)EActState.ESTATE_NEUTRAL && mStateMask <= (int)EActState.ESTATE_SURVIVE)
                {
                    for (int i = ((int)EActState.ESTATE_NEUTRAL - 1); i <= ((int)EActState.ESTATE_SURVIVE - 1); i++ )
                    {
                        if ((mStateMask - 1) == i && !isBattleGround)
                        {
                            if (mStateObjList[i] && !mStateObjList[i].activeSelf)
                            {
                                mStateObjList[i].SetActive(true);
                            }
                        }
                        else
                        {
                            if (mStateObjList[i] && mStateObjList[i].activeSelf)
                            {
                                mStateObjList[i].SetActive(false);
                            }
                        }
                    }
                }
            }

            SetDirty();
        }
           

        /// <summary>
        /// Shows one of three HP bars: friend uses the me slider, HEADPANEL_HP_TYPE_ACT uses the
        /// state slider, and any other type uses the enemy slider. hpRatio is in thousandths, so
        /// 750 gives 0.75. In the big world, or while the name object is inactive, the HP section
        /// is hidden and EST_HPSlider cleared, so Show will not restore it. mNameObject must be set
        /// or this throws.
        /// </summary>
        public void SetHp(int hpRatio, int hpType)
        {
            if (Bean<DFSceneManager>.Instance.IsInBigWorld || !mNameObject.activeSelf)
            {
                if (mHpObject && mHpObject.activeSelf)
                {
                    mHpObject.SetActive(false);
                    SetDirty();
                }
                mState &= ~((int)EShowTitle.EST_HPSlider);
                return;
            }

            if (mHpObject && !mHpObject.activeSelf)
            {
                mHpObject.SetActive(true);
                SetDirty();
            }

            float targetValue = ((float)hpRatio) / 1000.0f;
            if (hpType == (int)HeadPanel.ENUM_HEADPANEL_HP_TYPE.HEADPANEL_HP_TYPE_FRIEND)
            {
                if (mHpMeObject)
                {
                    mHpMeObject.SetActive(true);
                }

                if (mHpEnemyObject)
                {
                    mHpEnemyObject.SetActive(false);
                }

                if (mHpStateObject)
                {
                    mHpStateObject.SetActive(false);
                }

                if (mHpMeSlider)
                {
                    mHpMeSlider.value = targetValue;
                }
            }
            else if(hpType == (int)HeadPanel.ENUM_HEADPANEL_HP_TYPE.HEADPANEL_HP_TYPE_ACT)
            {
                if (mHpMeObject)
                {
                    mHpMeObject.SetActive(false);
                }

                if (mHpEnemyObject)
                {
                    mHpEnemyObject.SetActive(false);
                }

                if (mHpStateObject)
                {
                    mHpStateObject.SetActive(true);
                }

                if (mHpStateSlider)
                {
                    mHpStateSlider.value = targetValue;
                }
    
            }
            else
            {
                if (mHpMeObject)
                {
                    mHpMeObject.SetActive(false);
                }

                if (mHpEnemyObject)
                {
                    mHpEnemyObject.SetActive(true);
                }

                if (mHpStateObject)
                {
                    mHpStateObject.SetActive(false);
                }

                if (mHpSlider)
                {
                    mHpSlider.value = targetValue;
                }
            }

            // The numeric HP label is always hidden once a bar has been set.
            if (mHpLab && mHpLab.gameObject.activeSelf)
            {
                mHpLab.gameObject.SetActive(false);
                SetDirty();
            }

            // Set on every call that reaches here, so Show(true) brings the bar back after a hide.
            mState |= (int)EShowTitle.EST_HPSlider;
        }

        /// <summary>
        /// Throws if the prefab has no HP object.
        /// </summary>
        public bool GetHpObjActive()
        {
            return mHpObject.activeSelf;
        }

        /// <summary>
        /// Does nothing in red-castle mode. Non-empty text selects the sprite and enables only the
        /// effect whose object name equals the text; text with no matching effect shows the sprite
        /// with all effects off. Null or empty text hides the title and clears EST_Country.
        /// </summary>
        public void SetCountryTitle(string text)
        {
            if (isRedCastle)
                return;
            if (mCountryTitleObject != null)
            {
                if (!string.IsNullOrEmpty(text))
                {
                    mCountryTitleObject.SetActive(true);

                    foreach (KeyValuePair<string, GameObject> kvp in mCountryEff)
                    {
                        if (kvp.Key == text)
                        {
                            kvp.Value.SetActive(true);
                        }
                        else
                        {
                            kvp.Value.SetActive(false);
                        }
                    }

                    mCountryTitleSprite.spriteName = text;
                    mState |= (int)EShowTitle.EST_Country;
                }
                else
                {
                    mCountryTitleObject.SetActive(false);
                    mState &= ~((int)EShowTitle.EST_Country);
                }

                SetDirty();
            }
        }

        /// <summary>
        /// Null, "0" and "0.0" all mean no title: the object is hidden and EST_NPCTitle cleared.
        /// Any other text becomes the sprite name, and MakePixelPerfect resizes the sprite to match
        /// it.
        /// </summary>
        public void SetNpcTitle(string npcTitle)
        {
            if (mNpcTitleObject == null)
            {
                return;
            }

            if (npcTitle != "0" && npcTitle != "0.0" && npcTitle != null)
            {
                mNpcTitleObject.SetActive(true);
                if (mNpcTitleSprite)
                {
                    mNpcTitleSprite.spriteName = npcTitle;
                    mNpcTitleSprite.MakePixelPerfect();
                }
                
                mState |= (int)EShowTitle.EST_NPCTitle;
            }
            else
            {
                mNpcTitleObject.SetActive(false);
                mState &= ~((int)EShowTitle.EST_NPCTitle);
            }
            SetDirty();
        }

        public void SetGuildColor(Color color)
        {
            if (mGuildName)
            {
                mGuildName.color = color;
            }
        }

        /// <summary>
        /// In red-castle mode the guild line is hidden and the method returns without touching
        /// EST_GUILD. A bit set earlier therefore still lets Show(true) turn the line back on.
        /// </summary>
        public void SetGuild(string guildName, bool isPlayer = true)
        {
            if(isRedCastle && mGuildObject)
            {
                if(mGuildObject.activeSelf)
                {
                    mGuildObject.SetActive(false);
                    SetDirty();
                }
                return;
            }
       

            // With no host player, or an empty name, the line is hidden and EST_GUILD cleared.
            HostPlayer hostplayer = Singleton<Game>.Instance.GetHostPlayer();
            if (string.IsNullOrEmpty(guildName) || hostplayer == null)
            {
                if (mGuildObject && mGuildObject.activeSelf)
                {
                    mGuildObject.SetActive(false);
                    SetDirty();
                }

                mState &= ~((int)EShowTitle.EST_GUILD);
                return;
            }

            if (mGuildObject && !mGuildObject.activeSelf)
            {
                mGuildObject.SetActive(true);
                SetDirty();
            }

            if (mGuildName)
            {
                mGuildName.text = guildName;
            }

            mState |= (int)EShowTitle.EST_GUILD;
        }

        /// <summary>
        /// Looks up the title record by id. A known id shows its title_pic sprite and sets
        /// EST_Title. An unknown id hides the object, blanks the sprite and clears EST_Title.
        /// Without both the title object and its sprite the call does nothing.
        /// </summary>
        public void SetTitle(int id)
        {
            if (mTitleObject && mTitleSprite)
            {
                title titleData = DataContainer.Instance.gettitleById(id);
                if (titleData != null)
                {
                    if (mTitleObject && !mTitleObject.activeSelf)
                    {
                        mTitleObject.SetActive(true);
                        SetDirty();
                    }

                    mTitleSprite.spriteName = titleData.title_pic;
                    // SetRank also writes EST_Title, and Show(true) uses that bit to restore the
                    // rank object, not the title object. Whichever of the two ran last decides.
                    mState |= (int)EShowTitle.EST_Title;
                }
                else
                {
                    if (mTitleObject && mTitleObject.activeSelf)
                    {
                        mTitleObject.SetActive(false);
                        SetDirty();
                    }
                    mTitleSprite.spriteName = "";
                    mState &= ~((int)EShowTitle.EST_Title);
                }
            }
        }

        /// <summary>
        /// Acts only when isShow differs from the stored mCountryWarShow. Calling it again with a
        /// different icon while already shown changes nothing, so hide first to switch sides.
        /// Returns at once unless both markers exist.
        /// </summary>
        public void SetCountryWar(int countryWarIcon, bool isShow)
        {
            if (mStateAttack == null || mStateDefense == null)
            {
                return;
            }

            if (mCountryWarShow != isShow)
            {
                mCountryWarIcon = countryWarIcon;
                mCountryWarShow = isShow;
                if (isShow)
                {
                    // Example: COUNTRYCAMP_ATTACK (1) enables the attack marker, disables the
                    // defence marker and sets only EST_CountryWarAttack.
                    bool bAttackCountryWar = countryWarIcon == (int)CountryWarIcon.COUNTRYCAMP_ATTACK;
                    if (mStateAttack && mStateAttack.activeSelf != bAttackCountryWar)
                    {
                        mStateAttack.SetActive(bAttackCountryWar);
                        SetDirty();
                    }

                    if (bAttackCountryWar)
                    {
                        mState |= (int)EShowTitle.EST_CountryWarAttack;
                    }

                    bool bDefensCountryWar = countryWarIcon == (int)CountryWarIcon.COUNTRYCAMP_DEFEND;
                    if (mStateDefense && mStateDefense.activeSelf != bDefensCountryWar)
                    {
                        mStateDefense.SetActive(bDefensCountryWar);
                        SetDirty();
                    }
                    
                    if (bDefensCountryWar)
                    {
                        mState |= (int)EShowTitle.EST_CountryWarDefens;
                    }
                }
                else
                {
                    // Hiding clears both bits, so Show(true) restores neither marker.
                    if (mStateAttack && mStateAttack.activeSelf)
                    {
                        mStateAttack.SetActive(false);
                        SetDirty();
                    }
                    mState &= ~((int)EShowTitle.EST_CountryWarAttack);

                    if (mStateDefense && mStateDefense.activeSelf)
                    {
                        mStateDefense.SetActive(false);
                        SetDirty();
                    }
                    mState &= ~((int)EShowTitle.EST_CountryWarDefens);
                }
            }
        }

        /// <summary>
        /// Shows the speech bubble and sets its text. Only CloseSpeech and Default hide it again;
        /// Show leaves it alone.
        /// </summary>
        public void SetSpeechText(string text)
        {
            if (mSpeechObject && !mSpeechObject.activeSelf)
            {
                mSpeechObject.SetActive(true);
                SetDirty();
            }

            if (mSpeechText)
            {
                mSpeechText.text = text;
            }
        }

        public void CloseSpeech()
        {
            if (mSpeechObject && mSpeechObject.activeSelf)
            {
                mSpeechObject.SetActive(false);
                SetDirty();
            }
        }

        /// <summary>
        /// Writes x, y and z with two decimals, followed by the compressed horizontal direction
        /// byte. For example, (1.234, 0, 5.6) becomes 1.23,0.00,5.60-- followed by that byte. F2
        /// follows the current culture, so the decimal mark can differ. Updates only while the
        /// position object is active, and throws if that object is null.
        /// </summary>
        public void SetPosition(Vector3 pos, Vector3 forwardDir)
        {
            if (mPositionObject.activeSelf)
            {
                if (mPosition)
                {
                    byte encodeDir = MathUtil.CompressDirH(forwardDir);

                    mPosition.text = string.Format("{0},{1},{2}--{3}", pos.x.ToString("F2"), pos.y.ToString("F2"), pos.z.ToString("F2"), encodeDir);
                }
            }
        }

        /// <summary>
        /// Shares the position label, so whichever of SetId and SetPosition runs last decides the
        /// text.
        /// </summary>
        public void SetId(ulong id)
        {
            if (mPositionObject.activeSelf)
            {
                if (mPosition)
                {
                    mPosition.text = id.ToString();
                }
            }
        }

        /// <summary>
        /// Acts only when the state changes. Show never reads the EST_POSITION bit, so the position
        /// line is neither hidden nor restored with the rest of the panel.
        /// </summary>
        public void EnablePosition(bool bEnable)
        {
            if (mPositionObject && mPositionObject.activeSelf != bEnable)
            {
                mPositionObject.SetActive(bEnable);
                SetDirty();
                if(bEnable)
                {
                    mState |= (int)EShowTitle.EST_POSITION;
                }
                else
                {
                    mState &= ~((int)EShowTitle.EST_POSITION);
                }
            }
        }

        /// <summary>
        /// Red-castle mode hides the appellation and returns without clearing EST_APPE. Otherwise
        /// any text, even empty, shows the line and sets EST_APPE.
        /// </summary>
        public void SetAppellation(string text)
        {
            if(isRedCastle && mAppellation)
            {
                if(mAppellation.activeSelf)
                {
                    mAppellation.SetActive(false);
                    SetDirty();
                }
                return;
            }
            
            if (mAppellation && !mAppellation.activeSelf)
            {
                mAppellation.SetActive(true);
                SetDirty();
            }

            if (mAppellationName)
            {
                mAppellationName.text = text;
            }

            mState |= (int)EShowTitle.EST_APPE;
        }

        public void SetAppellationColor(Color color)
        {
            if (mAppellationName)
            {
                mAppellationName.color = color;
            }
        }

        /// <summary>
        /// Null hides the rank line and clears EST_Title. Any other string, empty included, shows
        /// it and sets EST_Title, which Show(true) checks before restoring the rank object.
        /// </summary>
        public void SetRank(string text)
        {
            if (text == null)
            {
                if (mRankObject && mRankObject.activeSelf)
                {
                    mRankObject.SetActive(false);
                    SetDirty();
                }
                mState &= ~((int)EShowTitle.EST_Title);
                return;
            }
            mState |= (int)EShowTitle.EST_Title;
            if (mRankObject && !mRankObject.activeSelf)
            {
                mRankObject.SetActive(true);
                SetDirty();
            }

            if (mRankLabel)
            {
                mRankLabel.text = text;
            }
            SetDirty();
        }

        public void SetRankColor(Color color)
        {
            if(mRankLabel)
            {
                mRankLabel.color = color;
            }
        }

        public void SetRankEffColor(Color color)
        {
            if (mRankLabel)
            {
                mRankLabel.effectColor = color;
            }
        }

        /// <summary>
        /// Counterpart of SetTaskMask. It does not reposition the sign table directly and relies on
        /// the delayed pass started by SetDirty.
        /// </summary>
        public void CloseTaskMask()
        { 
            if (mNpcTaskObject && mNpcTaskObject.activeSelf)
            {
                mNpcTaskObject.SetActive(false);
                SetDirty();
            }
        }

        /// <summary>
        /// The first time the mark turns on, the sign table is repositioned at once as well as
        /// marked dirty, so the new icon gets a layout before the delayed pass.
        /// </summary>
        public void SetTaskMask(string spriteName)
        {
            if (mNpcTaskObject && !mNpcTaskObject.activeSelf)
            {
                mNpcTaskObject.SetActive(true);
                if (mSignTable)
                {
                    mSignTable.Reposition();
                }
                SetDirty();
            }

            if (mTaskMask)
            {
                mTaskMask.spriteName = spriteName;
            }
        }

        /// <summary>
        /// Null or empty hides the spy mark; without both the object and its sprite the call does
        /// nothing. The sprite name is updated only on the showing branch.
        /// </summary>
        public void SetSpyTaskMask(string spriteName)
        {
            if (mSpyTaskObject && mSpyTaskMask)
            {
                if (string.IsNullOrEmpty(spriteName))
                {
                    if (mSpyTaskObject.activeSelf)
                    {
                        mSpyTaskObject.SetActive(false);
                        SetDirty();
                    }
                }
                else
                {
                    if (!mSpyTaskObject.activeSelf)
                    {
                        mSpyTaskObject.SetActive(true);
                        SetDirty();
                    }
                    mSpyTaskMask.spriteName = spriteName;
                }
            }
        }

        public void CloseStealTaskMask()
        {
            if (mStealTaskObject && mStealTaskObject.activeSelf)
            {
                mStealTaskObject.SetActive(false);
                SetDirty();
            }
        }

        /// <summary>
        /// Same pattern as SetSpyTaskMask, applied to the steal mark.
        /// </summary>
        public void SetStealTaskMask(string spriteName)
        {
            if (mStealTaskObject && mStealTaskMask)
            {
                if (string.IsNullOrEmpty(spriteName))
                {
                    if (mStealTaskObject.activeSelf)
                    {
                        mStealTaskObject.SetActive(false);
                        SetDirty();
                    }
                }
                else
                {
                    if (!mStealTaskObject.activeSelf)
                    {
                        mStealTaskObject.SetActive(true);
                        SetDirty();
                    }
                    mStealTaskMask.spriteName = spriteName;
                }
            }
        }

        /// <summary>
        /// mActivityObject is shared with SetGodWeaponMark and Show, and either of them may hide it
        /// again depending on IsGodWeapon.
        /// </summary>
        public void SetActivityMask(string spriteName)
        {
            if (mActivityObject && !mActivityObject.activeSelf)
            {
                mActivityObject.SetActive(true);
                SetDirty();
            }

            if (mActivitySprite)
            {
                mActivitySprite.spriteName = spriteName;
            }
        }

        /// <summary>
        /// The special name big10 is split between two sprites: the main sprite shows big1 and the
        /// second shows big0. Any other name goes to the main sprite and hides the second. The
        /// second sprite's name is assigned only when it is turned on.
        /// </summary>
        public void SetVoiceSprite(bool bShow, string spriteName = "")
        {
            if (mVoiceSprite && bShow != mVoiceSprite.gameObject.activeSelf)
            {
                mVoiceSprite.gameObject.SetActive(bShow);
                SetDirty();
            }

            if (bShow && mVoiceSprite)
            {
                if (spriteName == "big10")
                {
                    mVoiceSprite.spriteName = "big1";
                    if (mVoiceSprite2 && !mVoiceSprite2.gameObject.activeSelf)
                    {
                        mVoiceSprite2.spriteName = "big0";
                        mVoiceSprite2.gameObject.SetActive(true);
                    }
                }
                else
                {
                    mVoiceSprite.spriteName = spriteName;
                    if (mVoiceSprite2 && mVoiceSprite2.gameObject.activeSelf)
                    {
                        mVoiceSprite2.gameObject.SetActive(false);
                    }
                }
            }
        }

        /// <summary>
        /// Brings the activity object in line with mIsGodWeapon, so it belongs after setting
        /// IsGodWeapon.
        /// </summary>
        public void SetGodWeaponMark()
        {
            if (mActivityObject == null)
            {
                return;
            }

            if (mIsGodWeapon)
            {
                if (!mActivityObject.activeSelf)
                {
                    mActivityObject.SetActive(true);
                    SetDirty();
                }
            }
            else
            {
                if (mActivityObject.activeSelf)
                {
                    mActivityObject.SetActive(false);
                    SetDirty();
                }
            }
        }
        /// <summary>
        /// Acts only when the state changes. Show never touches this mark; Default turns it off.
        /// </summary>
        public void SetNowarState(bool st)
        {

            if (mNowarMarkObject != null && mNowarMarkObject.activeSelf != st)
            {
                mNowarMarkObject.SetActive(st);
                SetDirty();
            }
        }


        /// <summary>
        /// Runs only when bShow differs from mCurShowState. The name and the state container always
        /// follow bShow, and the activity object is shown only for a god weapon. On show, each
        /// optional part turns on only if its mState bit is set and is never turned off; on hide,
        /// all of them turn off while their bits are kept, so the next show restores the same set.
        /// Speech, task marks, title, position, voice and no-war mark are left alone, and SetDirty
        /// is not called.
        /// </summary>
        public void Show(bool bShow)
        {
            if (mCurShowState != bShow)
            {
                mCurShowState = bShow;

                if (mNameObject && mNameObject.activeSelf != bShow)
                {
                    mNameObject.SetActive(bShow);
                }

                if (mStateObject && mStateObject.activeSelf != bShow)
                {
                    mStateObject.SetActive(bShow);
                }

                if (IsGodWeapon && bShow)
                {
                    if (mActivityObject && !mActivityObject.activeSelf)
                    {
                        mActivityObject.SetActive(true);
                    }
                }
                else
                {
                    if (mActivityObject && mActivityObject.activeSelf)
                    {
                        mActivityObject.SetActive(false);
                    }
                }

                if (bShow)
                {
                    if ((mState & (int)EShowTitle.EST_APPE) != 0
                        && mAppellation && mAppellation.activeSelf != bShow)
                    {
                        mAppellation.SetActive(bShow);
                    }
                    if ((mState & (int)EShowTitle.EST_GUILD) != 0
                        && mGuildObject && mGuildObject.activeSelf != bShow)
                    {
                        mGuildObject.SetActive(bShow);
                    }

                    if ((mState & (int)EShowTitle.EST_Title) != 0
                        && mRankObject && mRankObject.activeSelf != bShow)
                    {
                        mRankObject.SetActive(bShow);
                    }

                    if ((mState & (int)EShowTitle.EST_HPSlider) != 0
                        && mHpObject && mHpObject.activeSelf != bShow)
                    {
                        mHpObject.SetActive(bShow);
                    }

                    if ((mState & (int)EShowTitle.EST_Country) != 0
                        && mCountryTitleObject && mCountryTitleObject.activeSelf != bShow)
                    {
                        mCountryTitleObject.SetActive(bShow);
                    }

                    if ((mState & (int)EShowTitle.EST_CountryWarAttack) != 0)
                    {
                        if (mStateAttack && mStateAttack.activeSelf != bShow)
                        {
                            mStateAttack.SetActive(bShow);
                        }
                    }

                    if ((mState & (int)EShowTitle.EST_CountryWarDefens) != 0)
                    {
                        if (mStateDefense && mStateDefense.activeSelf != bShow)
                        {
                            mStateDefense.SetActive(bShow);
                        }
                    }
                    if ((mState & (int)EShowTitle.EST_NPCTitle) != 0
                        && mNpcTitleObject && mNpcTitleObject.activeSelf != bShow)
                    {
                        mNpcTitleObject.SetActive(bShow);
                    }
                }
                else
                {
                    if (mAppellation && mAppellation.activeSelf != bShow)
                    {
                        mAppellation.SetActive(bShow);
                    }
                    if (mGuildObject && mGuildObject.activeSelf != bShow)
                    {
                        mGuildObject.SetActive(bShow);
                    }

                    if (mRankObject && mRankObject.activeSelf != bShow)
                    {
                        mRankObject.SetActive(bShow);
                    }

                    if (mHpObject && mHpObject.activeSelf != bShow)
                    {
                        mHpObject.SetActive(bShow);
                    }

                    if (mCountryTitleObject && mCountryTitleObject.activeSelf != bShow)
                    {
                        mCountryTitleObject.SetActive(bShow);
                    }

                    if (mStateAttack && mStateAttack.activeSelf != bShow)
                    {
                        mStateAttack.SetActive(bShow);
                    }

                    if (mStateDefense && mStateDefense.activeSelf != bShow)
                    {
                        mStateDefense.SetActive(bShow);
                    }

                    if (mNpcTitleObject && mNpcTitleObject.activeSelf != bShow)
                    {
                        mNpcTitleObject.SetActive(bShow);
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing until the UI camera exists, is enabled and active, and the panel is shown.
        /// While hidden, the dirty flag stays set, so layout happens after the panel is shown
        /// again.
        /// </summary>
        void LateUpdate()
        {
            if (bDirty)
            {
                UICamera uiCamera = Singleton<Game>.Instance.uiCamera;
                if (uiCamera == null
                    || !uiCamera.enabled
                    || !uiCamera.gameObject.activeInHierarchy)
                {
                    return;
                }

                if (!mCurShowState)
                {
                    return;
                }

                // Example: after SetDirty the tables reposition on the fifth qualifying pass.
                // Another SetDirty at the third pass restarts the count from five.
                counter--;
                if (counter <= 0)
                {
                    bDirty = false;
                    if (mSignTable)
                    {
                        // repositionNow asks each table to lay itself out on its own next update
                        // rather than right here.
                        mSignTable.repositionNow = true;
                    }
                    if(mMainTable)
                    {
                        mMainTable.repositionNow = true;
                    }
                    if (mRootTable)
                    {
                        mRootTable.repositionNow = true;
                    }
                }
            }
        }

        /// <summary>
        /// Returns a reused panel to a hidden, empty state. Clearing mState means Show restores
        /// nothing, and every optional part, state icon and country effect is hidden. The state
        /// mask, god-weapon and country-war fields are reset. The name object, state container,
        /// position line and voice sprite are left as they are.
        /// </summary>
        public void Default()
        {
            mState = 0;

            if (mAppellation && mAppellation.activeSelf)
            {
                mAppellation.SetActive(false);
            }

            if (mGuildObject && mGuildObject.activeSelf)
            {
                mGuildObject.SetActive(false);
            }

            if (mNpcTaskObject && mNpcTaskObject.activeSelf)
            {
                mNpcTaskObject.SetActive(false);
            }

            if (mSpyTaskObject && mSpyTaskObject.activeSelf)
            {
                mSpyTaskObject.SetActive(false);
            }

            if (mStealTaskObject && mStealTaskObject.activeSelf)
            {
                mStealTaskObject.SetActive(false);
            }

            if (mSpeechObject && mSpeechObject.activeSelf)
            {
                mSpeechObject.SetActive(false);
            }

            if (mTitleObject && mTitleObject.activeSelf)
            {
                mTitleObject.SetActive(false);
            }

            if (mActivityObject && mActivityObject.activeSelf)
            {
                mActivityObject.SetActive(false);
            }

            if (mHpObject && mHpObject.activeSelf)
            {
                mHpObject.SetActive(false);
            }

            if (mRankObject && mRankObject.activeSelf)
            {
                mRankObject.SetActive(false);
            }

            if (mStateDefense && mStateDefense.activeSelf)
            {
                mStateDefense.SetActive(false);
            }

            if (mStateAttack && mStateAttack.activeSelf)
            {
                mStateAttack.SetActive(false);
            }

            if (mCountryTitleObject && mCountryTitleObject.activeSelf)
            {
                mCountryTitleObject.SetActive(false);
            }

            if (mNpcTitleObject && mNpcTitleObject.activeSelf)
            {
                mNpcTitleObject.SetActive(false);
            }

            if (mNowarMarkObject != null)
            {
                mNowarMarkObject.SetActive(false);
            }

            // Indexes the list directly across the whole state range, so the list must already
            // hold those entries.
            for (int i = (int)EActState.ESTATE_NEUTRAL;
                i <= (int)EActState.ESTATE_SURVIVE;
                ++i)
            {
                if (mStateObjList[i - 1] && mStateObjList[i - 1].activeSelf)
                {
                    mStateObjList[i - 1].SetActive(false);
                }
            }
            foreach (KeyValuePair<string, GameObject> kvp in mCountryEff)
            {
                if (kvp.Value.activeSelf)
                {
                    kvp.Value.SetActive(false);
                }
            }

            mStateMask = 0;

            mIsGodWeapon = false;

            mCountryWarShow = false;
            mCountryWarIcon = 0;

            // Resetting the cached rotation forces the next UpdateRotationAndScale to write the
            // rotation again. mCurPos and mCurScale keep their old values.
            mCurRotation = Quaternion.identity;

            mCountryWarShow = false;
            // Cleared without hiding the name, so the next Show(true) counts as a change and runs
            // its full restore.
            mCurShowState = false;

            SetDirty();
        }

        /// <summary>
        /// Clones the pate_top prefab under the player HUD container and resets its local transform
        /// with the 0.015 base scale. It then moves the whole hierarchy to layer 11. A clone that
        /// already carries the component is reset with Default; otherwise the component is added
        /// and Init wires it up. Returns null if cloning fails.
        /// </summary>
        public static PlayerHeadPanel CreateHeaderPanel()
        {
            GameObject obj = null;
            obj = Bean<ResourceMan>.Instance.CloneGameObj("pate_top", true);
            if (obj)
            {
                Transform tran = obj.transform;
                tran.parent = GUIHudObject.HudContainer.transform;
                tran.localPosition = Vector3.zero;
                tran.localRotation = Quaternion.identity;
                tran.localScale = new Vector3(0.015f, 0.015f, 0.015f);

                Util.TraverseSetGameObjectLayer(obj, 11);

                PlayerHeadPanel header = obj.GetComponent<PlayerHeadPanel>();
                if (header == null)
                {
                    header = obj.AddComponent<PlayerHeadPanel>();
                    header.Init();
                }
                else
                {
                    header.Default();
                }

                return header;
            }

            return null;
        }

        /// <summary>
        /// Same steps as CreateHeaderPanel, but parented under NpcHudContainer.
        /// </summary>
        public static PlayerHeadPanel CreateNpcHeaderPanel()
        {
            GameObject obj = null;
            obj = Bean<ResourceMan>.Instance.CloneGameObj("pate_top", true);
            if (obj)
            {
                Transform tran = obj.transform;
                tran.parent = GUIHudObject.NpcHudContainer.transform;
                tran.localPosition = Vector3.zero;
                tran.localRotation = Quaternion.identity;
                tran.localScale = new Vector3(0.015f, 0.015f, 0.015f);

                Util.TraverseSetGameObjectLayer(obj, 11);

                PlayerHeadPanel header = obj.GetComponent<PlayerHeadPanel>();
                if (header == null)
                {
                    header = obj.AddComponent<PlayerHeadPanel>();
                    header.Init();
                }
                else
                {
                    header.Default();
                }

                return header;
            }

            return null;
        }

        /// <summary>
        /// Same steps as CreateHeaderPanel, but parented under HostHudContainer.
        /// </summary>
        public static PlayerHeadPanel CreateHostHeaderPanel()
        {
            GameObject obj = null;
            obj = Bean<ResourceMan>.Instance.CloneGameObj("pate_top", true);
            if (obj)
            {
                Transform tran = obj.transform;
                tran.parent = GUIHudObject.HostHudContainer.transform;
                tran.localPosition = Vector3.zero;
                tran.localRotation = Quaternion.identity;
                tran.localScale = new Vector3(0.015f, 0.015f, 0.015f);

                Util.TraverseSetGameObjectLayer(obj, 11);

                PlayerHeadPanel header = obj.GetComponent<PlayerHeadPanel>();
                if (header == null)
                {
                    header = obj.AddComponent<PlayerHeadPanel>();
                    header.Init();
                    
                }
                else
                {
                    header.Default();
                }

                return header;
            }

            return null;
        }

        /// <summary>
        /// Same steps as CreateHeaderPanel, but parented under ElseHudContainer.
        /// </summary>
        public static PlayerHeadPanel CreateElseHeaderPanel()
        {
            GameObject obj = null;
            obj = Bean<ResourceMan>.Instance.CloneGameObj("pate_top", true);
            if (obj)
            {
                Transform tran = obj.transform;
                tran.parent = GUIHudObject.ElseHudContainer.transform;
                tran.localPosition = Vector3.zero;
                tran.localRotation = Quaternion.identity;
                tran.localScale = new Vector3(0.015f, 0.015f, 0.015f);

                Util.TraverseSetGameObjectLayer(obj, 11);

                PlayerHeadPanel header = obj.GetComponent<PlayerHeadPanel>();
                if (header == null)
                {
                    header = obj.AddComponent<PlayerHeadPanel>();
                    header.Init();

                }
                else
                {
                    header.Default();
                }

                return header;
            }

            return null;
        }

        /// <summary>
        /// Sets the flag shared by all panels. It affects only later calls to SetName, SetGuild,
        /// SetAppellation and SetCountryTitle, not what panels already show.
        /// </summary>
        public static void EnterRedCastle()
        {
            isRedCastle = true;
        }

        /// <summary>
        /// Clears the shared flag. Guild and appellation lines hidden in red-castle mode come back
        /// only when their setters run again.
        /// </summary>
        public static void ExitRedCastle()
        {
            isRedCastle = false;
        }

        UILabel mName;
        UILabel mGuildName;
        UILabel mSpeechText;
        UISprite mSpeechBg;
        UILabel mPosition;

        UISprite mTaskMask;
        UISprite mSpyTaskMask;
        UISprite mStealTaskMask;

        UILabel mAppellationName;
        UISprite mGuildSprite;
        UISprite mTitleSprite;
        UISprite mActivitySprite;
        UISprite mVoiceSprite;
        UISprite mVoiceSprite2;
        UILabel mHpLab;

        UILabel mRankLabel;
        UISprite mCountryTitleSprite;
        UISprite mNpcTitleSprite;

        UISlider mHpMeSlider;
        UISlider mHpStateSlider;
        GameObject mNameObject;
        GameObject mGuildObject;
        GameObject mSpeechObject;
        GameObject mNpcTaskObject;
        GameObject mSpyTaskObject;
        GameObject mStealTaskObject;

        /// <summary>
        /// Filled by Init from the header. SetState acts only when it holds exactly six entries.
        /// </summary>
        List<GameObject> mStateObjList = new List<GameObject>();

        GameObject mAppellation;
        GameObject mPositionObject;
        GameObject mTitleObject;
        GameObject mActivityObject;
        GameObject mHpObject;
        GameObject mRankObject;
        GameObject mStateObject;
        GameObject mCountryTitleObject;
        GameObject mNpcTitleObject;

        GameObject mHpEnemyObject;
 
        GameObject mHpMeObject;
        GameObject mHpStateObject;

        GameObject mNowarMarkObject;

        /// <summary>
        /// Last value passed to SetState, used to skip repeats. Default resets it to 0.
        /// </summary>
        int mStateMask = 0;

        /// <summary>
        /// Country effect objects keyed by GameObject name, filled once by Init.
        /// </summary>
        Dictionary<string, GameObject> mCountryEff = new Dictionary<string, GameObject>();

        private GameObject mStateAttack;
        private GameObject mStateDefense;

        /// <summary>
        /// Whether the panel is currently shown. UpdateRotationAndScale and the LateUpdate layout
        /// both wait on it.
        /// </summary>
        bool mCurShowState = false;
        /// <summary>
        /// Bitmask of EShowTitle flags recording which optional parts Show(true) should restore.
        /// </summary>
        int mState = 0;       

        /// <summary>
        /// Last values written to the transform, compared before each write so unchanged values are
        /// skipped.
        /// </summary>
        Vector3 mCurPos = Vector3.zero;
        float mCurScale = 1.0f;
        Vector3 mVecScale = Vector3.zero;
        Quaternion mCurRotation = Quaternion.identity;

        /// <summary>
        /// Static, so red-castle mode applies to all panels at once.
        /// </summary>
        static bool isRedCastle = false;
        float mRelHeight;

        UISlider mHpSlider;

        GameObject m_ActorGameObject = null;
        float mTargetHeight;
        bool mIsGodWeapon;

        Transform mTran;

        /// <summary>
        /// Last isShow given to SetCountryWar. Only a change in this value lets SetCountryWar act.
        /// mCountryWarIcon keeps the icon from that change.
        /// </summary>
        bool mCountryWarShow;
        int mCountryWarIcon;

        /// <summary>
        /// Dirty flag and countdown read by LateUpdate. SetDirty sets the counter to 5.
        /// </summary>
        bool bDirty;
        int counter;
    }
}
