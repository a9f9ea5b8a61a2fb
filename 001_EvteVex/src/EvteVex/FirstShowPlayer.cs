/*
 * Shows a player model at one of the named scene anchors for a first-show presentation. When no
 * anchor is given, the constructor picks one by index, then builds the root and the Character.
 * LoadModel or LoadPlayer loads the skeleton, and OnAllResourceReady optionally starts the
 * first-show action and applies the stored visibility. Once that action's length has passed and no
 * simple action is working, Update pauses the cached particle systems. Rotation and slow-down
 * requests are ignored during the first-show action, and Dispose removes the LastSlowDown
 * time-scale controller.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GardaTra;

namespace EvteVex
{

    public class FirstShowPlayer : Player
    {
        /// <summary>
        /// Start time, in realtimeSinceStartup, and length of the first-show action; rotation and
        /// slow-down requests are ignored until their sum has passed.
        /// </summary>
        float mFirstShowStartTime = 0f;
        float mFirstShowLength = 0f;

        float mIdleStartTime;//idle动画开始播放时间
        float mIdleLength;//idle动画的长度

        protected bool mAutoPlayAnimiation;
        /// <summary>
        /// Anchor object names, looked up by index in the constructor and in SetGameObjectPosition.
        /// </summary>
        string[] positionName = new string[]{ "dwarf_com_position", "human_war_m_position", "human_war_f_position", "elf_ass_m_position",
															"elf_ass_f_position", "elf_arc_m_position", "elf_arc_f_position",
															"human_mag_m_position", "human_mag_f_position", "hobbits_bar_m_position",
															"hobbits_bar_f_position"};

        string mModelName;
        public string ModelName
        {
            get
            {
                return mModelName;
            }
        }

        public Vector3 anchorObjectPosition;
        protected int num;
        protected bool mDoPause = false;

        /// <summary>
        /// False until Show(true) is called, so a loaded model stays hidden until then.
        /// </summary>
        private bool mIsShow;
        public override bool IsModelHide
        {
            get
            {
                return !mIsShow;
            }
        }

        /// <summary>
        /// Particle systems under the root, cached on each character change; PauseGFX does nothing
        /// while this is null.
        /// </summary>
        ParticleSystem[] mPS;

        public FirstShowPlayer(int positionNameIndex = 0, bool autoPlayAnimation = false, GameObject anchorObject = null)
        {
            if (anchorObject == null)
            {
                // With no anchor given and an index outside the list, the constructor returns
                // before the root exists, so the load methods later do nothing.
                if (positionNameIndex >= positionName.Length || positionNameIndex < 0)
                    return;
                anchorObject = GameObject.Find(positionName[positionNameIndex]);
            }

            mID = ClientIDManager.CreateID();

            mRootGameObject = Util.CreateGameObject("firstShowPlayer_" + mID, mID);
            _mRootTran = mRootGameObject.transform;
            // If the named anchor is not found, the root stays at scene level.
            if (anchorObject != null)
                RootTran.parent = anchorObject.transform;
            RootTran.localScale = Vector3.one;

            mCharacter = Character.CreateCharacterClass(mRootGameObject);

            mAutoPlayAnimiation = autoPlayAnimation;

            if (!mRootGameObject.activeSelf)
                mRootGameObject.SetActive(true);
        }

        /// <summary>
        /// 挂载到indexPosition位置上
        /// </summary>
        public void SetGameObjectPosition(int positionNameIndex)
        {
            // An out-of-range index or a missing anchor leaves the current parent unchanged.
            if (positionNameIndex >= positionName.Length || positionNameIndex < 0)
                return;
            GameObject anchorObject = GameObject.Find(positionName[positionNameIndex]);
            if (anchorObject != null)
            {
                RootTran.parent = anchorObject.transform;
                RootTran.localPosition = Vector3.zero;
            }
        }

        public void Show(bool _show)
        {
            mIsShow = _show;
            if (mCharacter != null)
            {
                mCharacter.Show(mIsShow);
            }
            // Hiding also removes this player's effects.
            if (!mIsShow)
            {
                Bean<GFXEffectManager>.Instance.RemoveEffectForCaster(mID);
            }

        }

        public void LoadModel(int prof, string model = null)
        {
            // The name is stored even when the method returns early; a null name loads the default
            // skeleton.
            mModelName = model;
            if (mRootGameObject == null || mCharacter == null)
                return;
            Profession = prof;//保存值，用于判断加载跨服玩家时，剧情进入跨服玩家待机动画的时机
            if (model != null)
            {
                LoadSkeleton(model);
            }
            else
            {
                LoadSkeleton();
            }
        }

        public void LoadPlayer(int prof, int gender)
        {
            if (mRootGameObject == null || mCharacter == null)
                return;
            PLAYER_GENDER mPlayerGender;
            // Any gender value other than GENDER_MALE is treated as female.
            if (gender == (int)PLAYER_GENDER.GENDER_MALE)
                mPlayerGender = PLAYER_GENDER.GENDER_MALE;
            else
                mPlayerGender = PLAYER_GENDER.GENDER_FEMALE;
            Profession = prof;//保存值，用于判断加载跨服玩家时，剧情进入跨服玩家待机动画的时机
            Gender = mPlayerGender;
            LoadSkeleton();
        }

        protected void LoadSkeleton(string modelfile)
        {
            if (mCharacter == null)
                return;

            // The ready flag stays false during loading and is set only after InitGameObjectState,
            // so UpdateEquipments is ignored until the state is set.
            mIsSkeletonReady = false;
            mCharacter.LoadModel(modelfile, null,
                      delegate(Character model)
                      {
                          InitGameObjectState();
                          mIsSkeletonReady = true;

                          OnAllResourceReady();
                      }, true);

        }

        protected override void OnAllResourceReady()
        {
            base.OnAllResourceReady();
            if (mAutoPlayAnimiation)
            {
                PlayFirstShowAnim();
            }

            // Reapplies the stored visibility, since Show may have been called before the
            // Character finished loading.
            if (mCharacter != null)
            {
                mCharacter.Show(mIsShow);
            }
        }

        protected override void OnCharacterChanged()
        {
            base.OnCharacterChanged();

            mPS = mRootGameObject.GetComponentsInChildren<ParticleSystem>();
        }

        public void UpdateEquipments(int[] equips)
        {
            if (!mIsSkeletonReady || mRootGameObject == null || mCharacter == null)
                return;
            ShowEquipments(equips);
        }

        protected override void InitTransformObjectState()
        {
            InitTransformAnimatorState();
        }

        protected override void InitGameObjectState()
        {
            base.InitGameObjectState();
            if (!mRootGameObject)
                return;
            Util.TraverseSetGameObjectLayer(mRootGameObject, (int)LAYER.LAYER_FIRSTSHOW);
            RootTran.localPosition = Vector3.zero;
            // LookRotation(Vector3.forward) equals the identity rotation.
            RootTran.localRotation = Quaternion.LookRotation(Vector3.forward);
            RootTran.localScale = Vector3.one;

        }

        public void ClickRotationModel(float dis)
        {
            if (Time.realtimeSinceStartup - mFirstShowStartTime < mFirstShowLength)
                return;

            // Below 60 fps the turn is scaled up to keep the same speed per second, so at 30 fps
            // dis is doubled.
            if (Singleton<Game>.Instance.GameCamera.CurrentFps >= 60)
            {
                RootTran.Rotate(Vector3.up, dis);
            }
            else
            {
                RootTran.Rotate(Vector3.up, dis * 60 / Singleton<Game>.Instance.GameCamera.CurrentFps);
            }
        }

        public void StartLastDown()
        {
            if (Time.realtimeSinceStartup - mFirstShowStartTime < mFirstShowLength)
                return;
            // The coroutine runs under mBreaker.
            Co.Start(LastDown(), mBreaker, Co.Reason.NONE, "");
        }

        public void EndLastDown()
        {
            Co.Start(ResetLoatDown(), mBreaker, Co.Reason.NONE, "");
        }

        protected IEnumerator LastDown()
        {
            yield return Bean<TimeScaleMan>.Instance.Scale("LastSlowDown", 0.2f, 0.3f);
        }

        protected IEnumerator ResetLoatDown()
        {
            // The finally block removes the controller even if the coroutine's enumerator is
            // disposed before the scale finishes.
            try
            {
                yield return Bean<TimeScaleMan>.Instance.Scale("LastSlowDown", 1.0f, 0.3f);
            }
            finally
            {
                Bean<TimeScaleMan>.Instance.RemoveController("LastSlowDown");
            }
        }

        public void PlayFirstShowAnim()
        {
            // Particle systems resume and the action starts; its length is stored so that Update
            // can pause the effects once it ends.
            mFirstShowStartTime = Time.realtimeSinceStartup;
            PauseAnimAndGFX(false);
            if (ActiveCharacter != null)
            {
                ActiveCharacter.PlaySimpleAction(SIMPLE_ACTION.ACT_FIRSTSHOW);
                mFirstShowLength = ActiveCharacter.GetActionTime("frist_show");
                mDoPause = true;
            }
            if (AnimatorCtrl != null)
                AnimatorCtrl.IsWeaponReady = true;
        }

        public override void Update(float deltaTime)
        {
            base.Update(deltaTime);
            // The pause happens once per first-show action, after its length has passed and no
            // simple action is still working.
            if (mDoPause && Time.realtimeSinceStartup - mFirstShowStartTime > mFirstShowLength
                && AnimatorCtrl != null && !AnimatorCtrl.HasSimpleActionWorking())
            {
                mDoPause = false;
                PauseAnimAndGFX(true);
            }
        }

        /// <summary>
        /// Only the particle systems are paused or resumed here; the animation is not touched.
        /// </summary>
        void PauseAnimAndGFX(bool pause)
        {
            PauseGFX(pause);
        }

        void PauseGFX(bool pause)
        {
            if (mPS != null)
            {
                for (int i = 0; i < mPS.Length; ++i)
                {
                    if (mPS[i])
                    {
                        if (pause)
                            mPS[i].Pause();
                        else
                            mPS[i].Play();
                    }
                }
            }
        }

        public virtual void UpdateRenderQueue()
        {

        }

        public void Dispose()
        {
            base.Dispose();
            // Removes the slow-down controller so that a slow-down started by StartLastDown does
            // not remain after the player is gone.
            Bean<TimeScaleMan>.Instance.RemoveController("LastSlowDown");
        }

        protected void OnDestroy()
        {
        }
    }

}
