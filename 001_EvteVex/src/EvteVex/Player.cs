/*
 * Drives one player character in a Unity scene. It owns a root GameObject, a base skeleton
 * Character, and optional mount, transform and bath-form Characters, plus up to two weapon models.
 * It keeps their animators, colliders, head panel and buff graphics in line with the AO_STATE bit
 * mask held in mState. Model swaps load asynchronously, and the completion callbacks are delayed
 * through Co.Start coroutines that wait for the skeleton or for every pending skin; all of them
 * share mBreaker, which Dispose and Reset break. Update does the per-frame work: model updates,
 * the timed ride effect, floating HUD text, attack-warning decals, mount and wedding attachment,
 * and head-panel refresh. TimeMan timers handle weapon-ready, target locking, speech bubbles and
 * protection expiry, and each handle is set back to 0 when it fires or on teardown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using GNET;
using EvteVex.Unity;
using UnityEngine;

namespace EvteVex
{
    /// <summary>
    /// Shared base for the host and other players; the casts to HostPlayer and ElsePlayer below
    /// show that both derive from it. The visible model is picked by state: the transform model
    /// while AO_STATE_TRANSFORM is set, otherwise the base character, which can ride mMounts. Timer
    /// fields use 0 to mean "no timer running".
    /// </summary>
    public class Player : System.IDisposable, IPlayer
    {

        #region Common Functions

        /// <summary>
        /// Every shown-equipment slot starts at -1, so the first ShowEquipments call sees all three
        /// slots as changed and loads them. mTempEquips gets the same start value. PK protection
        /// starts on here, while Reset later sets it to false.
        /// </summary>
        public Player()
        {
            mID = 0;
            mBuffGfxState = 0;
            IsChariot = 0;
            mShowEquips = new int[3];
            mTempEquips = new int[3];
            for (int i = 0; i < 3; i++)
            {
                mShowEquips[i] = -1;
                mTempEquips[i] = -1;
            }
            mIsPKProtecting = true;
        }

        /// <summary>
        /// Per-frame driver. It updates the three possible models, then timed effects, floating
        /// text and the warning decal. It ends by re-attaching the rider to the mount and the
        /// wedding partner, and by refreshing the head panel.
        /// </summary>
        public virtual void Update(float deltaTime)
        {
            if (mCharacter != null) mCharacter.Update();
            if (mMounts != null) mMounts.Update();
            if (mTransformCharacter != null) mTransformCharacter.Update();
            // The ride effect started by OnMountsLoadCompleted is hidden once more than 2 seconds
            // of deltaTime have added up; at 60 fps (deltaTime about 0.0167) that is roughly 120
            // frames.
            if (mIsRideEffectShow)
            {
                mRideEffectShowTime += deltaTime;
                if (mRideEffectShowTime > 2.0f)
                {
                    mRideEffectShowTime = 0.0f;
                    mIsRideEffectShow = false;
                    if (mRideEffect)
                    {
                        mRideEffect.SetActive(false);
                    }
                }
            }
            // The list is walked from the end so that RemoveAt on a finished HUD object does not
            // shift an unvisited entry into the current index.
            for (int i = m_HudObjects.Count-1; i >= 0; --i)
            {
                GUIHudObject hud = m_HudObjects[i];
                hud.Update();
                if (hud.IsFinished())
                {
                    m_HudObjects.RemoveAt(i);
                }
            }
            if (mWarningRender != null)
            {
                // DisappearTime is in Time.realtimeSinceStartup seconds, and 0 or less means no
                // expiry, so only a positive time already in the past disposes the decal. A decal
                // that follows the player is moved to 0.3 units above the root each frame and
                // turned with it.
                if (mWarningRender.DisappearTime > 0.0f && mWarningRender.DisappearTime < Time.realtimeSinceStartup)
                {
                    mWarningRender.Dispose();
                    mWarningRender = null;
                }
                else if (mWarningRender.FollowPlayer)
                {
                    mWarningRender.SetPosition(GetPos() + Vector3.up * 0.3f);
                    mWarningRender.SetRotation(RootTran.rotation);
                }
            }
            // These re-attach the rider to the mount seat and the wedding partner to its seat
            // every frame, then refresh the name color and panel facing.
            UpdateParallelCharacter();
            UpdateTitle();
            UpdateWedding();
        }

        /// <summary>
        /// Forwards LateUpdate to whichever of the base, mount and transform models exist; the bath
        /// model gets neither Update nor LateUpdate here.
        /// </summary>
        public virtual void LateUpdate()
        {
            if (mCharacter != null) mCharacter.LateUpdate();
            if (mMounts != null) mMounts.LateUpdate();
            if (mTransformCharacter != null) mTransformCharacter.LateUpdate();
        }

        /// <summary>
        /// Full teardown. The breaker is broken first, before any model is recycled; it is the one
        /// given to every Co.Start and PushCoroutine call in this class. Buff graphics are cleared
        /// with SetBuffGfxState(0) while the models still exist, because removing them goes through
        /// mCharacter or mTransformCharacter.
        /// </summary>
        public void Dispose()
        {
            if (mBreaker != null)
            {
                mBreaker.Break();
                mBreaker = null;
            }
            SetBuffGfxState(0);
            if (mScalarRender != null)
            {
                mScalarRender.Destroy();
                UnityEngine.Object.Destroy(mScalarRender);
                mScalarRender = null;
            }
            if (mMatEffect != null)
            {
                mMatEffect.Destroy();
                UnityEngine.Object.Destroy(mMatEffect);
                mMatEffect = null;
            }
            if (mGhostEffectRenderer != null)
            {
                UnityEngine.Object.Destroy(mGhostEffectRenderer);
                mGhostEffectRenderer = null;
            }
            if (mShadowRender)
            {
                UnityEngine.Object.Destroy(mShadowRender);
                mShadowRender = null;
            }
            if (mWeapon_01 != null)
            {
                mWeapon_01.Dispose();
                mWeapon_01 = null;
            }
            if (mWeapon_02 != null)
            {
                mWeapon_02.Dispose();
                mWeapon_02 = null;
            }
            // Character models are handed back to ResourceMan under the shared key
            // "Character_Class" instead of being disposed directly.
            if (mCharacter != null)
            {
                Bean<ResourceMan>.Instance.RecycleDisposable<Character>("Character_Class", mCharacter);
                mCharacter = null;
            }
            if (mMounts != null)
            {
                Bean<ResourceMan>.Instance.RecycleDisposable<Character>("Character_Class", mMounts);
                mMounts = null;
            }
            if (mTransformCharacter != null)
            {
                Bean<ResourceMan>.Instance.RecycleDisposable<Character>("Character_Class", mTransformCharacter);
                mTransformCharacter = null;
            }
            if (mTransToBathCharcter != null)
            {
                Bean<ResourceMan>.Instance.RecycleDisposable<Character>("Character_Class", mTransToBathCharcter);
                mTransToBathCharcter = null;
            }
            if (mWarningRender != null)
            {
                mWarningRender.Dispose();
                mWarningRender = null;
            }
            // The selection collider and the root go through DelayDestroy; _mRootTran is cleared
            // together with the root, so RootTran stops pointing at the old transform.
            if (mSelectionCollider != null)
            {
                Bean<ResourceMan>.Instance.DelayDestroy(mSelectionCollider.gameObject);
                mSelectionCollider = null;
            }
            if (mRootGameObject)
            {
                Bean<ResourceMan>.Instance.DelayDestroy(mRootGameObject);
                mRootGameObject = null;
                _mRootTran = null;
            }
            // Each floating text is recycled under its own TYPE_NAME key before the list is
            // emptied.
            for (int i = 0; i < m_HudObjects.Count; i++)
            {
                GUIHudObject hud = m_HudObjects[i];
                Bean<ResourceMan>.Instance.RecycleDisposable<GUIHudObject>(hud.TYPE_NAME, hud);
            }
            m_HudObjects.Clear();
            // A timer handle of 0 means nothing is scheduled; each live handle is removed and
            // zeroed so no timer for this player stays registered with TimeMan.
            if (mSpeachTimer > 0)
            {
                TimeMan.RemoveTimer(mSpeachTimer);
                mSpeachTimer = 0;
            }
            if (mWeaponReadyTimer > 0)
            {
                TimeMan.RemoveTimer(mWeaponReadyTimer);
                mWeaponReadyTimer = 0;
            }
            if (mLockingTargetTimer > 0)
            {
                TimeMan.RemoveTimer(mLockingTargetTimer);
                mLockingTargetTimer = 0;
            }
            if (mProtectedEndTimer > 0)
            {
                TimeMan.RemoveTimer(mProtectedEndTimer);
                mProtectedEndTimer = 0;
            }
            if (mHeaderPanel && mHeaderPanel.gameObject)
            {
                Bean<ResourceMan>.Instance.RecycleObject("pate_top", mHeaderPanel.gameObject);
                mHeaderPanel = null;
            }

            // The culling bound is registered by CID, so it is removed by the same id.
            CullManager.Instance.RemoveBound(CID);
        }

        /// <summary>
        /// Wraps a ResourceMan load in an IEnumerator so it can be queued through
        /// LoadingCoroutine.PushCoroutine; onComplete receives the loaded object.
        /// </summary>
        public IEnumerator LoadGfxRoutine(string file, System.Action<GameObject> onComplete)
        {
            yield return Bean<ResourceMan>.Instance.LoadGameObj(file, onComplete);
            yield break;
        }

        /// <summary>
        /// Replaces both weapon models. The old ones are disposed first, and a null or empty name
        /// leaves that slot empty. Each new SingleModel is stored in its field before loading, so a
        /// later ChangeWeapon or teardown can dispose it while it is still loading. Each load
        /// callback passes slot 0 or 1 to OnWeaponLoadCompleted, along with that slot's effect name
        /// and the shared attach name gfxAttach.
        /// </summary>
        public void ChangeWeapon(string weaponName01, string weaponName02, string gfxAttach, string gfxName01, string gfxName02)
        {
            SingleModel singleModel01 = null;
            SingleModel singleModel02 = null;
            bool isWeapon01Null = false;
            bool isWeapon02Null = false;

            if (mWeapon_01 != null)
            {
                mWeapon_01.Dispose();
                mWeapon_01 = null;
            }
            if (mWeapon_02 != null)
            {
                mWeapon_02.Dispose();
                mWeapon_02 = null;
            }
            if (string.IsNullOrEmpty(weaponName01))
            {
                isWeapon01Null = true;
            }
            else
            {
                singleModel01 = new SingleModel(null);
                mWeapon_01 = singleModel01;
            }
            if (string.IsNullOrEmpty(weaponName02))
            {
                isWeapon02Null = true;
            }
            else
            {
                singleModel02 = new SingleModel(null);
                mWeapon_02 = singleModel02;
            }
            if (!isWeapon01Null)
            {
                singleModel01.LoadModel (weaponName01, (SingleModel weapon) => {
                    OnWeaponLoadCompleted(weapon, gfxAttach, gfxName01, 0);
                });
            }
            if (!isWeapon02Null)
            {
                singleModel02.LoadModel (weaponName02, (SingleModel weapon) => {
                    OnWeaponLoadCompleted(weapon, gfxAttach, gfxName02, 1);
                });
            }
        }

        public void ResetWeaponPosition()
        {
            return;
        }

        /// <summary>
        /// Turns a refine level into an effect tier with integer division, floored at 0: levels 0
        /// to 9 give 0, 10 to 14 give 1, 25 to 29 give 4, and 30 gives 5. ShowEquipments uses only
        /// tiers 1 to 4.
        /// </summary>
        private int GetWeaponGfxShowIndex(int refineLv)
        {
            return Math.Max(refineLv / 5 - 1, 0);
        }

        /// <summary>
        /// Hides the loaded weapon at once, then waits in WaitForSkinReady until every pending skin
        /// bit has cleared before mounting it. If the base character is gone by then, the weapon is
        /// disposed. The slot index picks the bone name from WeaponAttachPoint_01 or
        /// WeaponAttachPoint_02 by profession and gender; a missing bone disposes the weapon and
        /// logs an error. OnCharacterChanged then re-targets the material effect and recomputes the
        /// model speed.
        /// </summary>
        public void OnWeaponLoadCompleted(SingleModel weapon, string gfxAttach, string gfxName, int idx)
        {
            if (!Util.CheckObjIsNull(weapon) && weapon.gameObject && weapon.gameObject.activeSelf)
            {
                weapon.gameObject.SetActive(false);
            }
            System.Action act = () =>
            {
                if (weapon == null || weapon.gameObject == null)
                {
                    return;
                }
                if (mCharacter == null || mCharacter.gameObject == null)
                {
                    weapon.Dispose();
                    return;
                }
                // A refine effect is loaded only when both the effect name and its attach name are
                // given; ShowEquipments passes null names for tier 0.
                if (!(string.IsNullOrEmpty(gfxName) || string.IsNullOrEmpty(gfxAttach)))
                {
                    weapon.LoadExternalGfx(gfxName, gfxAttach);
                }
                GameObject attachGoj = null;
                // Slot 0 and slot 1 use separate attach tables; any other index leaves attachGoj
                // null and only logs.
                if (idx == 0)
                {
                    attachGoj = Util.FindChild(mCharacter.gameObject, PlayerUtil.WeaponAttachPoint_01[mProfession][(int)mGender]);
                }
                else if (idx == 1)
                {
                    attachGoj = Util.FindChild(mCharacter.gameObject, PlayerUtil.WeaponAttachPoint_02[mProfession][(int)mGender]);
                }else{
                    LogMan.Logout(LogMan.Tag.Log, "OnWeaponLoadCompleted Error: idx should be 0 or 1, but this time it is " + idx);
                }
                if (idx == 0)
                {
                    if (attachGoj != null)
                    {
                        // The root was hidden at load time, so it is switched back on before it is
                        // moved under the bone.
                        if (weapon.RootGameObject.activeSelf == false)
                        {
                            weapon.RootGameObject.SetActive(true);
                        }
                        weapon.ChangeContainer(attachGoj);
                    }else{
                        weapon.Dispose();
                        LogMan.Logout(LogMan.Tag.Error, "Can Not Find HH_w01 When Equipping Weapon");
                    }
                }
                else if (idx == 1)
                {
                    if (attachGoj != null)
                    {
                        if (weapon.RootGameObject.activeSelf == false)
                        {
                            weapon.RootGameObject.SetActive(true);
                        }
                        weapon.ChangeContainer(attachGoj);
                    }else{
                        weapon.Dispose();
                        LogMan.Logout(LogMan.Tag.Error, "Can Not Find HH_w01 When Equipping Weapon");
                    }
                }
                OnCharacterChanged();
            };
            Co.Start(WaitForSkinReady(act), mBreaker, Co.Reason.WaitForSkinReady);
        }

        /// <summary>
        /// Yields one frame at a time until IsSkinReady (mSkinMaskReady == 0), then runs act once.
        /// Weapon and mount completion use it so that they attach only after the skin loads started
        /// by ChangeSkin have finished.
        /// </summary>
        IEnumerator WaitForSkinReady(System.Action act)
        {
            while(!IsSkinReady){
                yield return null;
            }
            if (act != null){
                act();
            }
        }
        /// <summary>
        /// The same pattern on mIsSkeletonReady, which LoadSkeleton sets to false before loading
        /// and to true in its callback; ChangeSkin waits on it before calling SetEquip.
        /// </summary>
        IEnumerator WaitForSkeletonReady(System.Action act)
        {
            while (!mIsSkeletonReady)
            {
                yield return null;
            }
            if (act != null)
            {
                act();
            }
        }
        #endregion
        #region Ride And Transform Functions

        /// <summary>
        /// The reason decides which id is cleared. A normal ride clears the MOUNT state bit and
        /// mMountId; trusteeship clears only mTrusteeMountId; any other reason clears neither. The
        /// mount model is removed in every case.
        /// </summary>
        public void UnRide(EApperanceChangeReason reason = EApperanceChangeReason.EACR_RIDE)
        {
            if (reason == EApperanceChangeReason.EACR_RIDE)
            {
                ClearState(GNET.AO_STATE.AO_STATE_MOUNT);
                mMountId = 0;
            }
            else if (reason == EApperanceChangeReason.EACR_TRUSTEESHIP)
            {
                mTrusteeMountId = 0;
            }
            UnRideModel();
        }

        /// <summary>
        /// Riding had attached the base character to the mount's seat, so it is first moved back
        /// under the root with unit scale and zero offset. Then the mount is dropped, the
        /// controller is re-fitted to the remaining model, and effects and speed are recomputed.
        /// </summary>
        public void UnRideModel()
        {
            if (mCharacter != null)
            {
                if (mCharacter.gameObject)
                {
                    mCharacter.ChangeContainer(mRootGameObject);
                    Transform tran = mCharacter.gameObject.transform;
                    tran.localScale = Vector3.one;
                    tran.localPosition = Vector3.zero;
                }
            }
            if (mMounts != null)
            {
                mMounts.Dispose();
                mMounts = null;
            }
            mMountReady = false;
            ResetCollider();
            OnCharacterChanged();
            if (AnimatorCtrl != null) AnimatorCtrl.IsRiding = false;
        }

        /// <summary>
        /// Switches which layers the player layer collides with: in flight it hits LM_STATIC and
        /// LM_CHARACTER_COLLIDE and ignores LM_COLLIDER, and on the ground the reverse.
        /// Physics.IgnoreLayerCollision works on a layer pair as a whole, so it applies to every
        /// object on LM_HOSTPLAYER, the layer that ResetCollider and InitGameObjectState give to
        /// every player model.
        /// </summary>
        protected void UpdateCollisionSetting(bool bFly)
        {
            if (bFly)
            {
                Physics.IgnoreLayerCollision((int)GameLayer.LM_HOSTPLAYER, (int)GameLayer.LM_STATIC, false);
                Physics.IgnoreLayerCollision((int)GameLayer.LM_HOSTPLAYER, (int)GameLayer.LM_COLLIDER, true);
                Physics.IgnoreLayerCollision((int)GameLayer.LM_HOSTPLAYER, (int)GameLayer.LM_CHARACTER_COLLIDE, false);
            }
            else
            {
                Physics.IgnoreLayerCollision((int)GameLayer.LM_HOSTPLAYER, (int)GameLayer.LM_STATIC, true);
                Physics.IgnoreLayerCollision((int)GameLayer.LM_HOSTPLAYER, (int)GameLayer.LM_COLLIDER, false);
                Physics.IgnoreLayerCollision((int)GameLayer.LM_HOSTPLAYER, (int)GameLayer.LM_CHARACTER_COLLIDE, true);
            }
        }

        /// <summary>
        /// Every player sets the FLY bit and its animators' flying flags; only the host player also
        /// changes layer collisions, raises its behavior agent and reports the state change.
        /// </summary>
        public void StartFly()
        {
            SetState(GNET.AO_STATE.AO_STATE_FLY);
            if (IsHostPlayer())
            {
                UpdateCollisionSetting(true);
                (this as HostPlayer).BehaviorAgent.mIsRise = true;
                if (IsHostPlayer()) { ((HostPlayer)this).OnHostPlayerStateChange(); }
            }

            if (AnimatorCtrl != null) AnimatorCtrl.IsFlying = true;
            if (MountAnimatorCtrl != null) MountAnimatorCtrl.IsFlying = true;
        }

        /// <summary>
        /// Clears FLY for everyone. The host player also restores ground collisions and reports the
        /// change; when LuaUtil.IsOverseaVersion holds, it sends SendRideUnRideNew with one set of
        /// arguments while IsFighting and another otherwise.
        /// </summary>
        public void StopFly()
        {
            ClearState(GNET.AO_STATE.AO_STATE_FLY);
            if (IsHostPlayer())
            {
                UpdateCollisionSetting(false);
                if (IsHostPlayer())
                {
                    ((HostPlayer)this).OnHostPlayerStateChange();
                    if (LuaUtil.IsOverseaVersion ())
                    {
                        if (IsFighting)
                        {
                            LuaUtil.SendRideUnRideNew (false, false, false, 0);
                        }
                        else
                        {
                            LuaUtil.SendRideUnRideNew (true, false, false, -1);
                        }
                    }
                }
            }

            if (AnimatorCtrl != null) AnimatorCtrl.IsFlying = false;
            if (MountAnimatorCtrl != null) MountAnimatorCtrl.IsFlying = false;
        }

        /// <summary>
        /// Fits the CharacterController to the visible model, chosen in this order: transform, then
        /// mount, then base character. It uses the first Collider found under that model, inactive
        /// ones included. A capsule is copied directly; any other shape is sized from its bounds,
        /// so extents (0.4, 1, 0.3) give center (0, 1, 0), height 2 and radius 0.4. The selection
        /// capsule becomes 1.5 times each value, and the source colliders are switched off.
        /// </summary>
        public void ResetCollider()
        {
            GameObject actor = null;
            if (mTransformCharacter != null)
            {
                actor = mTransformCharacter.gameObject;
            }
            else if (mMounts != null)
            {
                actor = mMounts.gameObject;
            }
            else if (mCharacter != null)
            {
                actor = mCharacter.gameObject;
            }
            if (actor != null)
            {
                actor.layer = (int)GameLayer.LM_HOSTPLAYER;
                Collider actorCollider = actor.GetComponentInChildren<Collider>(true);
                
                CapsuleCollider capsuleCollider = actorCollider as CapsuleCollider;
                // _height changes only when the found collider is a capsule; otherwise the last
                // value, or 1.0, stays.
                if ( capsuleCollider != null )
                {
                    _height = capsuleCollider.height;
                }

                if (actorCollider && mController)
                {
                    actorCollider.gameObject.layer = (int)GameLayer.LM_HOSTPLAYER;
                    if (actorCollider is CapsuleCollider)
                    {
                        CapsuleCollider actorCapsuleCollider = actorCollider as CapsuleCollider;
                        mController.center = actorCapsuleCollider.center;
                        mController.height = actorCapsuleCollider.height;
                        mController.radius = actorCapsuleCollider.radius;
                    }
                    else
                    {
                        mController.center = new Vector3(0.0f, actorCollider.bounds.extents.y, 0.0f);
                        mController.height = actorCollider.bounds.extents.y * 2.0f;
                        mController.radius = Mathf.Max(actorCollider.bounds.extents.x, actorCollider.bounds.extents.z);
                    }
                    if (mSelectionCollider != null)
                    {
                        mSelectionCollider.center = mController.center * 1.5f;
                        mSelectionCollider.height = mController.height * 1.5f;
                        mSelectionCollider.radius = mController.radius * 1.5f;
                    }
                    if (mHeaderPanel != null)
                    {
                        mHeaderPanel.TargetHeight = mController.height;
                    }
                    // The model's own collider is disabled once the controller has copied its
                    // size, so only the controller and the selection capsule stay active.
                    actorCollider.enabled = false;
                }
                // GetComponentsInChildren without an argument finds colliders on active objects
                // only; each one found is disabled.
                Collider[] childCols = actor.GetComponentsInChildren<Collider>();
                foreach (Collider childCol in childCols)
                {
                    actorCollider.gameObject.layer = (int)GameLayer.LM_HOSTPLAYER;
                    childCol.enabled = false;
                }
            }
        }
        /// <summary>
        /// The capsule height recorded by the last ResetCollider that found a capsule, 1.0 before
        /// any.
        /// </summary>
        public float ModeleHeight {
            get { return _height; }
        }

        /// <summary>
        /// Does nothing unless a transform model exists. It finds the direct child fx_zhaohuan by
        /// name, activates it and plays its ParticleSystem.
        /// </summary>
        public void PlayGoldMineDupAnimation()
        {
            if (mTransformCharacter != null)
            {
                GameObject goj = mTransformCharacter.gameObject.transform.FindChild("fx_zhaohuan").gameObject;
                goj.SetActive(true);
                goj.GetComponent<ParticleSystem>().Play();
            }
        }

        /// <summary>
        /// With reason RIDE, the MOUNT bit is set even when the call then returns early because the
        /// same mount is already loaded. The new id is stored before the config lookup, so an
        /// unknown id changes the stored id but loads nothing. The mount model name comes from
        /// MountConfig.mount_pos.
        /// </summary>
        public virtual void Ride(int id, EApperanceChangeReason reason = EApperanceChangeReason.EACR_RIDE, bool isPlayEffect = false)
        {
            if (reason == EApperanceChangeReason.EACR_RIDE)
            {
                SetState(GNET.AO_STATE.AO_STATE_MOUNT);
                if (mMountId == id && mMounts != null) return;
                mMountId = id;
            }
            else if (reason == EApperanceChangeReason.EACR_TRUSTEESHIP)
            {
                if (mTrusteeMountId == id && mMounts != null) return;
                mTrusteeMountId = id;
            }
            
            MountConfig mountConfig = DataContainer.Instance.getMountConfigById (id);
            if (mountConfig != null)
            {
                RideModel(mountConfig.mount_pos, isPlayEffect);
            }
        }

        /// <summary>
        /// An existing mount is replaced: the rider is moved back under the root before the old
        /// mount is disposed, and its riding flag is cleared. mMountReady stays false until
        /// OnMountsLoadCompleted runs.
        /// </summary>
        public void RideModel(string mountName, bool isPlayEffect)
        {
            if (mMounts != null)
            {
                if(mCharacter != null)
                    mCharacter.ChangeContainer(mRootGameObject);
                mMounts.Dispose();
                mMounts = null;
                if (AnimatorCtrl != null) AnimatorCtrl.IsRiding = false;
            }
            mMounts = Character.CreateCharacterClass(mRootGameObject);
            mMountReady = false;
            if (LogMan.IS_SHOW_DEBUG) LogMan.Logout(LogMan.Tag.Log, "Player.RideModel Name {0}, mountName {1}", mName, mountName);
            mMounts.LoadSingleModel(mountName, (Character mountsGameObject) =>
            {
                OnMountsLoadCompleted(mountsGameObject, isPlayEffect);
            });
        }

        /// <summary>
        /// Marks the mount ready at once but delays the attachment until all skins are ready. It
        /// copies the rider's animator state to the mount, gives the mount capsule the rider's
        /// radius, finds seat HH_ride01 on the mount and CH_ride on the rider, joins them, and
        /// moves the mount to the rider's layer. With isPlayEffect, the fx_bianshen child and its
        /// xian particles play, and Update hides them 2 seconds later.
        /// </summary>
        void OnMountsLoadCompleted(Character model, bool isPlayEffect)
        {
            mMountReady = true;

            System.Action act = () =>
            {
                if (model == null)
                {
                    return;
                }
                if (mCharacter != null && 
                    mCharacter.AnimatorCtrl != null && 
                    model.AnimatorCtrl != null)
                {
                    CharacterAnimatorController.CopyState(mCharacter.AnimatorCtrl, model.AnimatorCtrl);
                }
                GameObject mountsGameObject = model.gameObject;
                if (mountsGameObject)
                {
                    if ((mCharacter != null) && mCharacter.gameObject)
                    {
                        CapsuleCollider rideCollider = mountsGameObject.GetComponent<CapsuleCollider>();
                        CapsuleCollider playerCollider = mCharacter.gameObject.GetComponent<CapsuleCollider>();
                        if (rideCollider != null && playerCollider != null)
                        {
                            rideCollider.radius = playerCollider.radius;
                        }
                        mMountMajor = Util.FindChild(mountsGameObject, "HH_ride01");
                        mMountMinor = Util.FindChild(mCharacter.gameObject, "CH_ride");
                        if (isPlayEffect)
                        {
                            Transform rideEffect = mountsGameObject.transform.FindChild("fx_bianshen");
                            if (mountsGameObject && rideEffect != null)
                            {
                                mRideEffect = rideEffect.gameObject;
                                mRideEffect.SetActive(true);
                                rideEffect = rideEffect.FindChild("xian");
                                if (rideEffect != null)
                                {
                                    ParticleSystem ps;
                                    ps = rideEffect.GetComponent<ParticleSystem>();
                                    if (ps != null)
                                    {
                                        ps.Play();
                                        mRideEffectShowTime = 0.0f;
                                        mIsRideEffectShow = true;
                                    }
                                }
                            }
                        }
                        Util.Attatch(mMountMajor, mCharacter.gameObject, mMountMinor);

                        Util.TraverseSetGameObjectLayer(model.gameObject, mCharacter.gameObject.layer);

                    }

                    // The controller is re-fitted to the mount because ResetCollider now prefers
                    // it over the base character; the mount animator is then given the current
                    // state.
                    ResetCollider();
                    InitMountAnimatorState();
                    if (LogMan.IS_SHOW_DEBUG) LogMan.Logout(LogMan.Tag.Log, "Player.OnMountsLoadCompleted Name {0}", mName);
                    OnCharacterChanged();
                }
            };
            Co.Start(WaitForSkinReady(act), mBreaker, Co.Reason.WaitForSkinReady);
        }

        /// <summary>
        /// Re-joins the rider to the seat points cached by OnMountsLoadCompleted each frame, and
        /// only while both models have GameObjects.
        /// </summary>
        protected void UpdateParallelCharacter()
        {
            if ( (mCharacter!=null) && mCharacter.gameObject
                && (mMounts!=null) && mMounts.gameObject)
            {
                Util.Attatch(mMountMajor, mCharacter.gameObject, mMountMinor);
            }
        }

        /// <summary>
        /// Sets bit skinIdx in mSkinMaskReady before the load starts, so IsSkinReady stays false
        /// until SkinEquipedComplete clears it; skinIdx 2, for example, sets 0x4. NONE returns
        /// before the mask is touched. SetEquip itself runs only after the skeleton is ready, and
        /// gets the avatar name for the player's gender.
        /// </summary>
        protected void ChangeSkin(CHARACTER_SKIN skinIdx, Illusion itemSkin)
        {
            if (LogMan.IS_SHOW_DEBUG) LogMan.Logout(LogMan.Tag.Log, "Player.ChangeSkin Name {0}, skinIdx {1}, skinName {2},{3}", mName, skinIdx, itemSkin.man_equ_avator, itemSkin.woman_equ_avator);
            if (skinIdx == CHARACTER_SKIN.NONE) return;
            mSkinMaskReady |= (0x1 << (int)skinIdx);
            System.Action act = () =>
            {
                if (mCharacter != null)
                {
                    mCharacter.SetEquip(skinIdx, GetMatchedEquipAvator(itemSkin), SkinEquipedComplete);
                }
            };
            Co.Start(WaitForSkeletonReady(act), mBreaker, Co.Reason.WaitForSkeletonReady);
        }

        /// <summary>
        /// Clears exactly the bits that finished. A pending mask of 0x6 with skinMask 0x4 leaves
        /// 0x2, so skins are not ready yet and weapon and mount attachment keep waiting.
        /// </summary>
        void SkinEquipedComplete(GameObject[] skins, int skinMask)
        {
            if (LogMan.IS_SHOW_DEBUG) LogMan.Logout(LogMan.Tag.Log, "Player.SkinEquipedComplete Name {0}, skinMask {1}, mSkinMaskReady {2}", mName, skinMask, mSkinMaskReady);
            mSkinMaskReady &= ~skinMask;
            OnCharacterChanged();
        }

        /// <summary>
        /// Runs after every model swap. The material effect is re-targeted, and other players also
        /// enter the UNDEAD layer. Sneak and capture visuals are re-applied, and the speed
        /// reciprocal is recomputed. A model speed of 0 is replaced with 5, so the reciprocal is
        /// never a division by zero: speed 8 gives 0.125 and speed 0 gives 0.2.
        /// </summary>
        protected virtual void OnCharacterChanged()
        {
            if (mMatEffect != null)
            {
                mMatEffect.InitTarget();
                if (!IsHostPlayer())
                {
                    mMatEffect.TriggerInLayer((int)MAT_EFFECT_LAYER.MAT_EFFECT_LAYER_UNDEAD);
                }
            }
            if (IsSneak)
            {
                OnPlayerSneakStateChange();
            }
            if (IsCapture)
            {
                ShowCatureEffects();
            }
            mModelSpeed = GetModelSpeed();
            if (mModelSpeed == 0.0f ) mModelSpeed = 5.0f;
            mModelSpeedRecip = 1.0f / mModelSpeed;
        }
        /// <summary>
        /// Replaces any previous bath model. Profession 3 loads the Psa body, 2 the Pwa body, and
        /// any other profession the Pso body; OnTransformtoBathCharacterLoadComplete takes over
        /// once it has loaded.
        /// </summary>
        public virtual void TransformToBathCharcter()
        {
            if (mTransToBathCharcter != null)
            {
                mTransToBathCharcter.Dispose();
                mTransToBathCharcter = null;
            }
            mTransToBathCharcter = Character.CreateCharacterClass(mRootGameObject);
            if (mProfession == 3)
            {
                mTransToBathCharcter.LoadSingleModel(transBathPsaName, OnTransformtoBathCharacterLoadComplete);
            }
            else if (mProfession == 2)
            {
                mTransToBathCharcter.LoadSingleModel(transBathPwaName, OnTransformtoBathCharacterLoadComplete);
            }
			else
            {
                mTransToBathCharcter.LoadSingleModel(transBathPsoName, OnTransformtoBathCharacterLoadComplete);
            }
        }

        /// <summary>
        /// A null load or one without a GameObject leaves everything as it was. Otherwise the bath
        /// model becomes the only model: the base character's animator state is copied into it,
        /// then the base, transform, weapons and mount are all disposed. mTransBathReady is set
        /// only on this success path.
        /// </summary>
        void OnTransformtoBathCharacterLoadComplete(Character loadedCharacter)
        {
            if (loadedCharacter != null && loadedCharacter.gameObject)
            {
                if (mCharacter != null)
                {
                    if(mCharacter.AnimatorCtrl != null && loadedCharacter.AnimatorCtrl != null)
                    {
                        CharacterAnimatorController.CopyState(mCharacter.AnimatorCtrl, loadedCharacter.AnimatorCtrl);
                    }
                    mCharacter.Dispose();
                    mCharacter = null;
                }

                if (mTransformCharacter != null)
                {
                    mTransformCharacter.Dispose();
                    mTransformCharacter = null;
                }

                if (mWeapon_01 != null)
                {
                    mWeapon_01.Dispose();
                    mWeapon_01 = null;
                }
                if (mWeapon_02 != null)
                {
                    mWeapon_02.Dispose();
                    mWeapon_02 = null;
                }
                if (mMounts != null)
                {
                    mMounts.Dispose();
                    mMounts = null;
                }
                
                InitTransformBathState();
                ResetCollider();
                mTransBathReady = true;
                OnCharacterChanged();
            }
        }

        /// <summary>
        /// Rebuilds the base character from scratch: a new Character under the root and a skeleton
        /// load, whose callback runs InitGameObjectState and sets the skeleton flag.
        /// </summary>
        public virtual void TransforBathBack()
        {
            if (mCharacter != null)
            {
                mCharacter.Dispose();
            }
            if (mTransToBathCharcter != null)
            {
                mTransToBathCharcter.Dispose();
                mTransToBathCharcter = null;
            }
            mCharacter = Character.CreateCharacterClass(mRootGameObject);
            LoadSkeleton();
            mTransBathReady = false;
        }

        /// <summary>
        /// With reason TRANSFORM, the TRANSFORM bit, TransId and IsChariot are cleared and the head
        /// panel falls back to the plain name. Trusteeship clears only mTrusteeTransId. The base
        /// model is rebuilt in every case, and the host reports the state change.
        /// </summary>
        public virtual void TransformBack(EApperanceChangeReason reason = EApperanceChangeReason.EACR_TRANSFORM)
        {
            if (reason == EApperanceChangeReason.EACR_TRANSFORM)
            {
                ClearState(GNET.AO_STATE.AO_STATE_TRANSFORM);
                TransId = 0;
                IsChariot = 0;
                if (mHeaderPanel != null)
                {
                    mHeaderPanel.SetName(GetShowName());
                }
            }
            else if (reason == EApperanceChangeReason.EACR_TRUSTEESHIP)
            {
                mTrusteeTransId = 0;
            }
            
            UnTransformModel();

            if (IsHostPlayer()) ((HostPlayer)this).OnHostPlayerStateChange();
        }

        /// <summary>
        /// Disposes both the current base and the transform model and starts a new skeleton load;
        /// both transform-ready flags become false until a new transform or bath load finishes.
        /// </summary>
        public void UnTransformModel()
        {
            if (mCharacter != null)
            {
                mCharacter.Dispose();
            }

            if (mTransformCharacter != null)
            {
                mTransformCharacter.Dispose();
                mTransformCharacter = null;
            }

            mCharacter = Character.CreateCharacterClass(mRootGameObject);
            LoadSkeleton();
            mTransReady = false;
            mTransBathReady = false;
        }

        /// <summary>
        /// With reason TRANSFORM, the TRANSFORM bit is set before the early return on the same id.
        /// change_type 1 builds a display name from Name and change_name through the
        /// PLAYER_SHOW_NAME locale format. careerIds is indexed by Profession to get the career
        /// row, and female players use change_model_female. A non-zero if_person_change keeps the
        /// profession for animation. bInitialize stops the host state-change report.
        /// </summary>
        public virtual void TransformCharacter(int id, bool bInitialize = false, EApperanceChangeReason reason = EApperanceChangeReason.EACR_TRANSFORM)
        {
            if (reason == EApperanceChangeReason.EACR_TRANSFORM)
            {
                SetState(GNET.AO_STATE.AO_STATE_TRANSFORM);
                if (TransId == id && mTransformCharacter != null) return;
                TransId = id;
            }
            else if (reason == EApperanceChangeReason.EACR_TRUSTEESHIP)
            {
                if (mTrusteeTransId == id && mTransformCharacter != null) return;
                mTrusteeTransId = id;
            }

            TransformConfig transformConfig = DataContainer.Instance.getTransformConfigById(id);
            if (transformConfig != null)
            {
                IsChariot = transformConfig.change_type;
                if (IsChariot == 1)
                {
                    ShowName = string.Format(Bean<Locale>.Instance.GetBaseString("PLAYER_SHOW_NAME"), Name, transformConfig.change_name);
                }
                if (mHeaderPanel != null)
                {
                    mHeaderPanel.SetName(GetShowName());
                }
                TransformCareer transformCareer = DataContainer.Instance.getTransformCareerById(transformConfig.careerIds[Profession]);
                if (transformCareer != null)
                {
                    string transName = transformCareer.change_model_male;
                    if (mGender == PLAYER_GENDER.GENDER_FEMALE)
                    {
                        transName = transformCareer.change_model_female;
                    }
                    TransformModel(transName, transformCareer.if_person_change != 0);
                    if (!bInitialize && IsHostPlayer())
                    {
                        ((HostPlayer)this).OnHostPlayerStateChange();
                    }
                }
            }
        }

        /// <summary>
        /// The old transform model is disposed and a new one loaded; mTransReady stays false until
        /// OnTransformCharacterLoadComplete.
        /// </summary>
        public void TransformModel(string transName, bool isPersonChange)
        {
            if (mTransformCharacter != null)
            {
                mTransformCharacter.Dispose();
                mTransformCharacter = null;
            }
            mIsPersonChange = isPersonChange;
            mTransformCharacter = Character.CreateCharacterClass(mRootGameObject);
            mTransReady = false;
            if (LogMan.IS_SHOW_DEBUG) LogMan.Logout(LogMan.Tag.Log, "Player.TransformModel Name {0}, transName {1}", mName, transName);
            mTransformCharacter.LoadSingleModel(transName, OnTransformCharacterLoadComplete);
        }

        /// <summary>
        /// Sets up the bath animator, then creates a head panel only if none exists. The host gets
        /// the host panel and others get the other-player panel, decided by comparing CID with the
        /// host's. The panel sits 0.2 above the controller height and is filled with name, country,
        /// titles, task icons and a hidden voice sprite. Buff graphics are then re-applied to the
        /// new model.
        /// </summary>
        protected virtual void InitTransformBathState()
        {
            InitTransToBathAnimator();
            float relativeHeight = 0.0f;
            if (mHeaderPanel == null)
            {
                if (Singleton<Game>.Instance.GetHostPlayer() != null
                    && this.CID == Singleton<Game>.Instance.GetHostPlayer().CID)
                {
                    mHeaderPanel = PlayerHeadPanel.CreateHeaderPanel();
                }
                else
                {
                    mHeaderPanel = PlayerHeadPanel.CreateElseHeaderPanel();
                }
                if (mHeaderPanel)
                {
                    mHeaderPanel.TargetActor = mRootGameObject;
                    mHeaderPanel.TargetHeight = mController.height;
                    relativeHeight += 0.2f;
                    mHeaderPanel.RelativeHeight = relativeHeight;

                    mHeaderPanel.SetNameColor(GetNameColor());
                    mHeaderPanel.SetName(GetShowName());
                    mHeaderPanel.SetState(Country);

                    mHeaderPanel.SetAppellation(mCurrentTitle1);
                    mHeaderPanel.SetAppellationColor(Color.white);
                    mHeaderPanel.SetRank(mCurrentTitle2);
                    mHeaderPanel.SetRankColor(Color.white);
                    mHeaderPanel.SetNowarState(IsNoWar);

                    ResetTaskParam1Head();
                    ResetTaskParam2Head();

                    mHeaderPanel.SetVoiceSprite(false,"");
                }
                mHeaderPanel.Show(IsPlayerHeaderVisiable());
            }
            ResetBuffGfxState();
        }

        /// <summary>
        /// mTransReady is set even when the load returned nothing. On a real model, the base
        /// character's animator state is copied in, then the base, bath, weapons and mount are
        /// disposed, leaving the transform as the only model.
        /// </summary>
        void OnTransformCharacterLoadComplete(Character loadedCharacter)
        {
            mTransReady = true;
            if (loadedCharacter != null && loadedCharacter.gameObject)
            {
                if (mCharacter != null)
                {
                    if(mCharacter.AnimatorCtrl != null && loadedCharacter.AnimatorCtrl != null)
                    {
                        CharacterAnimatorController.CopyState(mCharacter.AnimatorCtrl, loadedCharacter.AnimatorCtrl);
                    }
                    mCharacter.Dispose();
                    mCharacter = null;
                }

                if (mTransToBathCharcter != null)
                {
                    mTransToBathCharcter.Dispose();
                    mTransToBathCharcter = null;
                }

                if (mWeapon_01 != null)
                {
                    mWeapon_01.Dispose();
                    mWeapon_01 = null;
                }
                if (mWeapon_02 != null)
                {
                    mWeapon_02.Dispose();
                    mWeapon_02 = null;
                }
                if (mMounts != null)
                {
                    mMounts.Dispose();
                    mMounts = null;
                }
                
                InitTransformObjectState();
                ResetCollider();
                if (LogMan.IS_SHOW_DEBUG) LogMan.Logout(LogMan.Tag.Log, "Player.OnTransformCharacterLoadComplete Name {0}", mName);
                OnCharacterChanged();
            }
        }

        /// <summary>
        /// Same panel setup as InitTransformBathState, except that the voice sprite is not reset;
        /// it ends by re-applying buff graphics to the transform model.
        /// </summary>
        protected virtual void InitTransformObjectState()
        {
            InitTransformAnimatorState();
            float relativeHeight = 0.0f;
            if (mHeaderPanel == null)
            {
                if (Singleton<Game>.Instance.GetHostPlayer() != null
                    && this.CID == Singleton<Game>.Instance.GetHostPlayer().CID)
                {
                    mHeaderPanel = PlayerHeadPanel.CreateHeaderPanel();
                }
                else
                {
                    mHeaderPanel = PlayerHeadPanel.CreateElseHeaderPanel();
                }
                if (mHeaderPanel)
                {
                    mHeaderPanel.TargetActor = mRootGameObject;
                    mHeaderPanel.TargetHeight = mController.height;
                    relativeHeight += 0.2f;
                    mHeaderPanel.RelativeHeight = relativeHeight;

                    mHeaderPanel.SetNameColor(GetNameColor());
                    mHeaderPanel.SetName(GetShowName());
                    mHeaderPanel.SetState(Country);

                    mHeaderPanel.SetAppellation(mCurrentTitle1);
                    mHeaderPanel.SetAppellationColor(Color.white);
                    mHeaderPanel.SetRank(mCurrentTitle2);
                    mHeaderPanel.SetRankColor(Color.white);
                    mHeaderPanel.SetNowarState(IsNoWar);

                    ResetTaskParam1Head();
                    ResetTaskParam2Head();
                }
                mHeaderPanel.Show(IsPlayerHeaderVisiable());
            }
            ResetBuffGfxState();
        }

        /// <summary>
        /// Pushes the current logical state into the base animator: dead from the state bits,
        /// animation enabled unless forbid bit 8 is set, rooting, riding, grounded from the motor
        /// (true without one), weapon ready, locking and flying. AlwaysAnimate keeps it animating
        /// while off screen. Returns false when there is no base model or controller.
        /// </summary>
        protected bool InitAnimatorState()
        {
            if (mCharacter == null || mCharacter.AnimatorCtrl == null) return false;
            mCharacter.Animator.cullingMode = AnimatorCullingMode.AlwaysAnimate;
            var ctrl = mCharacter.AnimatorCtrl;
            if (ctrl != null)
            {
                ctrl.Profession = mProfession;
                ctrl.IsDead = IsDead();
                ctrl.EnableAnim(!IsForbidAnim);
                ctrl.IsRooting = IsRooting;
                ctrl.IsRiding = IsOnMount;
                ctrl.IsOnGround = (Motor) ? Motor.grounded : true;
                ctrl.IsWeaponReady = mIsWeaponReady;
                ctrl.IsLockingTarget = mIsLockingTarget;
                ctrl.IsFlying = IsFlying;
            }
            return true;
        }

        /// <summary>
        /// Like InitAnimatorState, but the transform animator gets profession 0 unless the
        /// transform is a person change, and riding is always false.
        /// </summary>
        protected bool InitTransformAnimatorState()
        {
            if (mTransformCharacter == null || mTransformCharacter.Animator == null) return false;
            mTransformCharacter.Animator.cullingMode = AnimatorCullingMode.AlwaysAnimate;
            var ctrl = mTransformCharacter.AnimatorCtrl;
            if (ctrl != null)
            {
                ctrl.Profession = (mIsPersonChange) ? mProfession : 0;
                ctrl.IsDead = IsDead();
                ctrl.EnableAnim(!IsForbidAnim);
                ctrl.IsRooting = IsRooting;
                ctrl.IsRiding = false;
                ctrl.IsOnGround = (Motor) ? Motor.grounded : true;
                ctrl.IsWeaponReady = mIsWeaponReady;
                ctrl.IsLockingTarget = mIsLockingTarget;
                ctrl.IsFlying = IsFlying;
            }
            return true;
        }

        /// <summary>
        /// The rider's animator is flagged as riding only here, once the mount has loaded, not when
        /// Ride is called.
        /// </summary>
        protected bool InitMountAnimatorState()
        {
            if (mMounts == null || mMounts.Animator == null) return false;
            if (AnimatorCtrl != null) AnimatorCtrl.IsRiding = true;
            mMounts.Animator.cullingMode = AnimatorCullingMode.AlwaysAnimate;
            var ctrl = mMounts.AnimatorCtrl;
            if (ctrl != null)
            {
                ctrl.IsDead = IsDead();
                ctrl.EnableAnim(!IsForbidAnim);
                ctrl.IsRooting = IsRooting;
                ctrl.IsLockingTarget = mIsLockingTarget;
                ctrl.IsOnGround = (Motor) ? Motor.grounded : true;
                ctrl.IsWeaponReady = mIsWeaponReady;
                ctrl.IsFlying = IsFlying;
            }
            return true;
        }

        /// <summary>
        /// The bath animator gets no profession and no flying flag; riding is forced off.
        /// </summary>
        void InitTransToBathAnimator()
        {
            if (mTransToBathCharcter == null || mTransToBathCharcter.Animator == null) return;
            mTransToBathCharcter.Animator.cullingMode = AnimatorCullingMode.AlwaysAnimate;
            var ctrl = mTransToBathCharcter.AnimatorCtrl;
            if (ctrl != null)
            {
                ctrl.IsDead = IsDead();
                ctrl.EnableAnim(!IsForbidAnim);
                ctrl.IsRooting = IsRooting;
                ctrl.IsRiding = false;
                ctrl.IsOnGround = (Motor) ? Motor.grounded : true;
                ctrl.IsWeaponReady = mIsWeaponReady;
                ctrl.IsLockingTarget = mIsLockingTarget;
            }
        }

        #endregion

        // settings
        public virtual void OnSettingsChange()
        {
        }

        /// <summary>
        /// Does nothing while titles are hidden, unless Config.ShowPos is on. Otherwise it
        /// refreshes the name color every frame, keeps the panel facing the view through
        /// UpdateRotationAndScale, and shows the root position and forward vector while ShowPos is
        /// on.
        /// </summary>
        protected void UpdateTitle()
        {
            if (Bean<Config>.Instance.GameSetting.HideTitle && !Bean<Config>.Instance.ShowPos)
            {
                return;
            }

            if (mHeaderPanel != null)
            {
                mHeaderPanel.SetNameColor(GetNameColor());
                mHeaderPanel.UpdateRotationAndScale();
                mHeaderPanel.EnablePosition(Bean<Config>.Instance.ShowPos);
                if (Bean<Config>.Instance.ShowPos)
                {
                    mHeaderPanel.SetPosition(RootTran.position, RootTran.forward);
                }
            }
        }

        /// <summary>
        /// While mIsInWedding is set, each partner attaches the minor partner every frame. On the
        /// major player's side, the minor's model hangs from CC_ride02 on this player's mount. On
        /// the minor player's side, this character hangs from CC_ride02 on the major player's
        /// cached model. Both sides use breadth-first searches for the bone names.
        /// </summary>
        protected void UpdateWedding()
        {
            if (mIsInWedding)
            {
                if (mWeddingMajorPlayerId == CID)
                {
                    if (mWeddingMinorCharacter!=null
                        && mWeddingMinorCharacter.gameObject != null
                        && mMounts != null
                        && mMounts.gameObject != null)
                    {
                        GameObject parent = Util.FindChildBreadth(mMounts.gameObject, "CC_ride02");
                        GameObject child = Util.FindChildBreadth(mWeddingMinorCharacter.gameObject, "HH_ride02");
                        Util.Attatch(parent, mWeddingMinorCharacter.gameObject, child);
                    }
                }
                else if (mWeddingMinorPlayerId == CID)
                {
                    if (mWeddingMajorCharacter != null
                        && mWeddingMajorCharacter.gameObject != null
                        && mCharacter != null
                        && mCharacter.gameObject != null)
                    {
                        GameObject parent = Util.FindChildBreadth(mWeddingMajorCharacter.gameObject, "CC_ride02");
                        GameObject child = Util.FindChildBreadth(mCharacter.gameObject, "HH_ride02");
                        Util.Attatch(parent, mCharacter.gameObject, child);
                    }
                }
            }
        }
        /// <summary>
        /// Stores both ids and caches the partner's model: the major keeps the minor's
        /// ActiveCharacter, and the minor keeps the major's MountCharacter, matching how
        /// UpdateWedding attaches them. When neither id is this player's CID, only the ids are
        /// stored.
        /// </summary>
        public void BeginWedding(ulong majorId, ulong minorId)
        {
            mWeddingMajorPlayerId = majorId;
            mWeddingMinorPlayerId = minorId;
            if (mWeddingMajorPlayerId == CID)
            {
                Player player = Singleton<Game>.Instance.PlayerMan.GetPlayer(minorId);
                if (player != null)
                {
                    mWeddingMinorCharacter = player.ActiveCharacter;
                }
            }
            else if (mWeddingMinorPlayerId == CID)
            {
                Player player = Singleton<Game>.Instance.PlayerMan.GetPlayer(majorId);
                if (player != null)
                {
                    mWeddingMajorCharacter = player.MountCharacter;
                }
            }
        }

        /// <summary>
        /// mTaskParam1 is a 1-based index into spy_task_icon of counter config 1: 0 shows no icon,
        /// 1 shows the first entry, and a value above the array length also passes null.
        /// </summary>
        public void ResetTaskParam1Head()
        {
            if (mHeaderPanel != null)
            {
                string sprName = null;
                if (mTaskParam1 > 0)
                {
                    npc_change_task_counter_out_head_show info = DataContainer.Instance.GetTaskCounterHeadShowById(1);
                    if (info != null && mTaskParam1 <= info.spy_task_icon.Length)
                    {
                        sprName = info.spy_task_icon[mTaskParam1 - 1];
                    }
                }
                mHeaderPanel.SetSpyTaskMask(sprName);
            }
        }

        /// <summary>
        /// Same rule as ResetTaskParam1Head, but using mTaskParam2, counter config 2 and the steal
        /// mask.
        /// </summary>
        public void ResetTaskParam2Head()
        {
            if (mHeaderPanel != null)
            {
                string sprName = null;
                if (mTaskParam2 > 0)
                {
                    npc_change_task_counter_out_head_show info = DataContainer.Instance.GetTaskCounterHeadShowById(2);
                    if (info != null && mTaskParam2 <= info.spy_task_icon.Length)
                    {
                        sprName = info.spy_task_icon[mTaskParam2 - 1];
                    }
                }
                mHeaderPanel.SetStealTaskMask(sprName);
            }
        }

        /// <summary>
        /// The icon value is stored even without a panel; a negative value is passed with
        /// visibility false, and 0 or more with true.
        /// </summary>
        public void ResetCountryWarTitle(int countryWarIcon)
        {
            SelfCountryWarIcon = countryWarIcon;
            if (mHeaderPanel != null)
            {
                if (SelfCountryWarIcon < 0)
                {
                    mHeaderPanel.SetCountryWar(SelfCountryWarIcon, false);
                }
                else
                {
                    mHeaderPanel.SetCountryWar(SelfCountryWarIcon, true);
                }
            }
        }

        /// <summary>
        /// Only IsChariot 1 uses the composed ShowName; 0 and any other value fall back to Name.
        /// </summary>
        public String GetShowName()
        {
            if (IsChariot == 0)
            {
                return Name;
            }
            else if (IsChariot == 1)
            {
                return ShowName;
            }
            return Name;
        }

        /// <summary>
        /// Recomputes IsChariot from the current TransId. An unknown id resets it to 0. A
        /// change_type other than 1 is stored but leaves ShowName as it was.
        /// </summary>
        public void ResetShowName()
        {
            TransformConfig transformConfig = DataContainer.Instance.getTransformConfigById(TransId);
            if (transformConfig != null)
            {
                IsChariot = transformConfig.change_type;
                if (IsChariot == 1)
                {
                    ShowName = string.Format(Bean<Locale>.Instance.GetBaseString("PLAYER_SHOW_NAME"), Name, transformConfig.change_name);
                    return;
                }
            }
            else
            {
                IsChariot = 0;
            }
        }

        /// <summary>
        /// Picks an entry of PlayerUtil.NAMECOLS by scene, checked in order. Group PVE instances
        /// use 2. Fortress instances use 2 for the host's camp and 1 otherwise. 3v3 and camp or
        /// guild PVP read camp bits (bit 1 gives 1, bit 2 gives 3, neither gives 2), except the
        /// strongpoint star-city instance, which compares camps with the host. Elsewhere, the host
        /// and same-country players get 2 unless Lua overrides, allies get 3 and everyone else 1.
        /// mCamp 3 in 3v3 has bit 1, so it gets 1.
        /// </summary>
        public Color GetNameColor()
        {
            // Without a scene config, the map type falls back to 0 and the instance type to -1.
            SCENE_TYPE type = (SCENE_TYPE)((Bean<DFSceneManager>.Instance.CurSceneCfg != null) ? Bean<DFSceneManager>.Instance.CurSceneCfg.map_type : 0);
            INSTANCE_TYPE instType = (INSTANCE_TYPE)((Bean<DFSceneManager>.Instance.CurSceneCfg != null) ? Bean<DFSceneManager>.Instance.CurSceneCfg.instType : -1);
            // group pve faction.
            if (instType == INSTANCE_TYPE.INSTANCE_TYPE_PVE_JUDGE_TEAM ||
                instType == INSTANCE_TYPE.INSTANCE_TYPE_PVE_GROUP)
            {
                return PlayerUtil.NAMECOLS[2];
            }
            // group pve fortress.
            else if (instType == INSTANCE_TYPE.INSTANCE_TYPE_PVE_FORTRESSES)
            {
                if (mCamp == Singleton<Game>.Instance.GetHostPlayer().Camp)
                {
                    return PlayerUtil.NAMECOLS[2];
                }
                else
                {
                    return PlayerUtil.NAMECOLS[1];
                }
            }
            else if (type == SCENE_TYPE.PK_3V3)
            {
                if ((mCamp & 1ul) != 0)
                {
                    return PlayerUtil.NAMECOLS[1];
                }
                else if ((mCamp & 2ul) != 0)
                {
                    return PlayerUtil.NAMECOLS[3];
                }
                else
                {
                    return PlayerUtil.NAMECOLS[2];
                }
            }
            else if (type == SCENE_TYPE.CAMP_PVP
                  || type == SCENE_TYPE.GUILD_PVP)
            {
                if (instType == INSTANCE_TYPE.INSTANCE_TYPE_STRONGPOINT_STARCITY)  // 星城
                {
                    if (mCamp == Singleton<Game>.Instance.GetHostPlayer().Camp)
                    {
                        return PlayerUtil.NAMECOLS[2];
                    }
                    else
                    {
                        return PlayerUtil.NAMECOLS[1];
                    }
                }
                else
                {
                    if ((mCamp & 1ul) != 0)
                    {
                        return PlayerUtil.NAMECOLS[1];
                    }
                    else if ((mCamp & 2ul) != 0)
                    {
                        return PlayerUtil.NAMECOLS[3];
                    }
                    else
                    {
                        return PlayerUtil.NAMECOLS[2];
                    }
                }
            }
            else
            {
                if (Singleton<Game>.Instance.GetHostPlayer() == null) return PlayerUtil.NAMECOLS[2];
                if (this.CID == Singleton<Game>.Instance.GetHostPlayer().CID)
                {
                    return PlayerUtil.NAMECOLS[2];
                }
                else
                {
                    if (mCountry == Singleton<Game>.Instance.GetHostPlayer().mCountry)
                    {
                        // The Lua call returns a flag and a color; the color is used only when the
                        // flag is true, otherwise the same-country default applies.
                        object[] result = Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.CleckElsePlayerNameColor", CID);
                        if ((bool)result[0])
                        {
                            return (Color)result[1];
                        }
                        else
                        {
                            return PlayerUtil.NAMECOLS[2];
                        }
                    }
                    else if (mCountry == Singleton<Game>.Instance.GetHostPlayer().AllyCountry)
                    {
                        return PlayerUtil.NAMECOLS[3];
                    }
                    else
                    {
                        return PlayerUtil.NAMECOLS[1];
                    }
                }
            }
        }

        /// <summary>
        /// Snaps a point to the ground, using the actor's radius when the controller exists and has
        /// a positive radius, and a plain ground probe otherwise.
        /// </summary>
        public Vector3 CalculatePositionAt(Vector3 pos)
        {
            Vector3 posInFloor;
            if (mController != null && mController.radius > 0.0f)
            {
                posInFloor = Util.GetActorGroundPos(pos, mController.radius);
            }
            else
            {
                posInFloor = Util.GetGroundPos(pos);
            }
            return posInFloor;
        }

        /// <summary>
        /// Both setters write straight to RootTran, so they need the root to exist, unlike GetPos
        /// and GetDirection, which fall back to defaults.
        /// </summary>
        public void SetRotate(Quaternion rot)
        {
            RootTran.rotation = rot;
        }
        public void SetPos(Vector3 pos)
        {
            RootTran.position = pos;
        }
        /// <summary>
        /// Returns the world origin when there is no root.
        /// </summary>
        public Vector3 GetPos()
        {
            if (mRootGameObject==null)
            {
                return Vector3.zero;
            }
            else
            {
                return RootTran.position;
            }
        }

        public Vector3 GetDirection()
        {
            if (mRootGameObject)
            {
                return RootTran.forward;
            }
            else
            {
                return Vector3.forward;
            }
        }
        /// <summary>
        /// Directions whose squared length is 0.01 or less (length 0.1) are ignored, as is any call
        /// without a root transform.
        /// </summary>
        public void SetDirection(Vector3 dir)
        {
            // 角色方向被设为 (0, 0, 0)会导致模型异常
            if (RootTran && dir.sqrMagnitude > 0.01f)
                RootTran.forward = dir;
        }
        
        /// <summary>
        /// Faces a target on the horizontal plane only. An unknown target returns early, and a
        /// target at the same XZ gives a zero direction, which SetDirection ignores.
        /// </summary>
        public void TurnFaceTo(ulong idTarget)
        {
            Vector3 targetPos;
            if (!Util.GetTargetPos(idTarget, out targetPos))
                return;
            Vector3 myPos = GetPos();
            Vector3 dir = targetPos - myPos;
            dir.y = 0;
            SetDirection(dir.normalized);
        }

        public bool IsDead()
        {
            return (mState & (ulong)AO_STATE.AO_STATE_DEATH) != 0;
        }

        /// <summary>
        /// Compares the raw HP value with a fixed threshold of 1000, in the same units as HP.
        /// </summary>
        public bool IsDying()
        {
            return HP <= 1000;
        }

        /// <summary>
        /// mState is a 64-bit mask of AO_STATE flags; SetState ORs one in and ClearState masks it
        /// out, leaving every other bit as it was.
        /// </summary>
        public void SetState(GNET.AO_STATE state)
        {
            mState |= (ulong)state;
        }

        public void ClearState(GNET.AO_STATE state)
        {
            mState &= ~((ulong)state);
        }

        public virtual bool IsHostPlayer()
        {
            return false;
        }

        public bool IsInvader()
        {
            return (mState & (ulong)AO_STATE.AO_STATE_INVADER) != 0;
        }

        /// <summary>
        /// Each of these flags reads one AO_STATE bit from mState; they are changed through
        /// SetState and ClearState, and Reset zeroes them all.
        /// </summary>
        public bool IsFlying {
            get { return (mState & (ulong)GNET.AO_STATE.AO_STATE_FLY) != 0; }
        }

        public bool IsOnMount {
            get { return (mState & (ulong)GNET.AO_STATE.AO_STATE_MOUNT) != 0; }
        }
        
        public bool IsTransform {
            get { return (mState & (ulong)GNET.AO_STATE.AO_STATE_TRANSFORM) != 0; }
        }

        public bool IsSneak
        {
            get { return (mState & (ulong)GNET.AO_STATE.AO_STATE_SNEAK) != 0; }
        }

        public bool IsTrusteeShip
        {
            get { return (mState & (ulong)GNET.AO_STATE.AO_STATE_ENTRUST) != 0; }
        }

        public bool IsCapture
        {
            get { return (mState & (ulong)GNET.AO_STATE.AO_STATE_CAPTURE) != 0; }
        }

        public bool IsForbidBeChosen {
            get { return (mState & (ulong)GNET.AO_STATE.AO_STATE_FORBID_BE_CHOSEN) != 0; }
        }

        /// <summary>
        /// Male players get man_equ_avator and any other gender gets woman_equ_avator; a null item
        /// or an empty name gives null.
        /// </summary>
        public string GetMatchedEquipAvator(Illusion equip)
        {
            if (equip == null) return null;
            if (mGender == PLAYER_GENDER.GENDER_MALE)
            {
                if (!string.IsNullOrEmpty(equip.man_equ_avator))
                {
                    return equip.man_equ_avator;
                }
                return null;
            }
            else
            {
                if (!string.IsNullOrEmpty(equip.woman_equ_avator))
                {
                    return equip.woman_equ_avator;
                }
                return null;
            }
        }

        /// <summary>
        /// Applies or removes one buff visual by type. NOHIT does nothing. FACTRAN scales the model
        /// by effectParam1 and raises the head panel by the same factor, so controller height 2
        /// with factor 1.5 puts it at 3; removal restores scale 1. GHOST plays or stops the ghost
        /// renderer with both parameters. Any other positive type goes to the material effect at
        /// layer effectType - 1. A type of 0 or less is ignored.
        /// </summary>
        public void ProcessBuf(int effectType, float effectParam1, float effectParam2, bool bAdd)
        {
            if (effectType <= 0) return;
            switch (effectType)
            {
                case (int)MAT_EFFECT_LAYER.MAT_EFFECT_LAYER_NOHIT:
                    break;
                case (int)MAT_EFFECT_LAYER.MAT_EFFECT_LAYER_FACTRAN:
                    if (mScalarRender != null)
                    {
                        if (bAdd)
                        {
                            mScalarRender.Scale(effectParam1);
                            if (mHeaderPanel != null && mController != null)
                            {
                                mHeaderPanel.TargetHeight = mController.height * effectParam1;
                            }
                        }
                        else
                        {
                            mScalarRender.Scale(1.0f);
                            if (mHeaderPanel != null && mController != null)
                            {
                                mHeaderPanel.TargetHeight = mController.height;
                            }
                        }
                    }
                    break;
                case (int)MAT_EFFECT_LAYER.MAT_EFFECT_LAYER_GHOST:
                    if (mGhostEffectRenderer != null)
                    {
                        if (bAdd)
                        {
                            mGhostEffectRenderer.Play(effectParam1, effectParam2);
                        }
                        else
                        {
                            mGhostEffectRenderer.Stop();
                        }
                    }
                    break;
                default:
                    if (mMatEffect != null)
                    {
                        if (bAdd)
                        {
                            mMatEffect.TriggerInLayer(effectType-1);
                        }
                        else
                        {
                            mMatEffect.TriggerOutLayer(effectType-1);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Shows a ground warning for a skill section that has one. Host players read parameters
        /// through GetParameter and GetParameter2; others read the raw fields. The shape depends on
        /// target_type. It lasts attack_time milliseconds, so attack_time 1500 removes it 1.5 s
        /// later, in Update. A new warning disposes and replaces the previous one; an unlisted
        /// target_type leaves the old one in place.
        /// </summary>
        public void TryTriggerAttackWarning(DFSkill.SkillSection sect, ulong targetId)
        {
            if (sect == null) return;
            if (!sect.haveWarning) return;
            float param1 = (IsHostPlayer()) ? sect.GetParameter() : sect.parameter;
            float param2 = (IsHostPlayer()) ? sect.GetParameter2() : sect.parameter2;
            GameObject targetObj = Util.GetActorGameObject(targetId);
            // Without a target object, the circle center stays at (0, 1000, 0); with one, it sits
            // 0.3 above the target.
            Vector3 targetPos = new Vector3(0.0f, 1000, 0.0f);
            if (targetObj != null)
            {
                targetPos = targetObj.transform.position + Vector3.up * 0.3f;
            }
            switch (sect.target_type)
            {
                // Type 2 is the only shape placed at the target and left there; it uses 360 and
                // param1.
                case 2:
                    {
                        WarningRenderBase render = WarningRenderBase.CreateWarningRender(WarningRenderBase.EWarningType.EWT_CIRCLE);
                        if (render != null)
                        {
                            render.SetParams(360.0f, param1);
                            render.SetPosition(targetPos);
                            render.DisappearTime = Time.realtimeSinceStartup + sect.attack_time / 1000.0f;
                            render.FollowPlayer = false;
                            if (mWarningRender != null) mWarningRender.Dispose();
                            mWarningRender = render;
                        }
                    }
                    break;
                // These types draw a sector with (param2, param1) and follow the player through
                // Update.
                case 3:
                case 4:
                case 33:
                case 61:
                case 62:
                    {
                        WarningRenderBase render = WarningRenderBase.CreateWarningRender(WarningRenderBase.EWarningType.EWT_SECTOR);
                        if (render != null)
                        {
                            render.SetParams(param2, param1);
                            render.DisappearTime = Time.realtimeSinceStartup + sect.attack_time / 1000.0f;
                            render.FollowPlayer = true;
                            if (mWarningRender != null) mWarningRender.Dispose();
                            mWarningRender = render;
                        }
                    }
                    break;
                // These types draw a rectangle with (param1, param2), in that order, and follow
                // the player.
                case 5:
                case 6:
                case 34:
                case 63:
                case 64:
                    {
                        WarningRenderBase render = WarningRenderBase.CreateWarningRender(WarningRenderBase.EWarningType.EWT_RECT);
                        if (render != null)
                        {
                            render.SetParams(param1, param2);
                            render.DisappearTime = Time.realtimeSinceStartup + sect.attack_time / 1000.0f;
                            render.FollowPlayer = true;
                            if (mWarningRender != null) mWarningRender.Dispose();
                            mWarningRender = render;
                        }
                    }
                    break;
                // Type 32 draws a full 360 sector with param1 around the player, unlike type 2,
                // which is fixed at the target.
                case 32:
                    {
                        WarningRenderBase render = WarningRenderBase.CreateWarningRender(WarningRenderBase.EWarningType.EWT_SECTOR);
                        if (render != null)
                        {
                            render.SetParams(360f, param1);
                            render.DisappearTime = Time.realtimeSinceStartup + sect.attack_time / 1000.0f;
                            render.FollowPlayer = true;
                            if (mWarningRender != null) mWarningRender.Dispose();
                            mWarningRender = render;
                        }
                    }
                    break;
                default:
                    break;
            }
        }
        protected const string transBathPsaName = "Psa_body";
        protected const string transBathPsoName = "Pso_body";
        protected const string transBathPwaName = "Pwa_body";

        public Character MountCharacter
        {
            get
            {
                return mMounts;
            }
        }

        /// <summary>
        /// Returns the transform model while the TRANSFORM bit is set, even if that model is null
        /// at the time; otherwise the base character, which can also be null.
        /// </summary>
        public Character ActiveCharacter
        {
            get
            {
                if (IsTransform) return mTransformCharacter;
                return mCharacter;
            }
        }
        
        public SingleModel GetPlayerWeaponModel01 ()
        {
            return mWeapon_01;
        }

        public SingleModel GetPlayerWeaponModel02 ()
        {
            return mWeapon_02;
        }   

        public PlaySound GetPlaySound()
        {
            if (ActiveCharacter!=null)
            {
                return ActiveCharacter.GetPlaySound();
            }
            return null;
        }

        /// <summary>
        /// Returns the transform animator only when the model exists and the TRANSFORM bit is set;
        /// otherwise the base animator. The mount's animator is reached separately through
        /// MountAnimatorCtrl.
        /// </summary>
        protected CharacterAnimatorController AnimatorCtrl
        {
            get
            {
                if ((mTransformCharacter != null) && IsTransform)
                {
                    if (mTransformCharacter == null)
                        return null;
                    return mTransformCharacter.AnimatorCtrl;
                }
                if (mCharacter == null)
                    return null;
                return mCharacter.AnimatorCtrl;
            }
        }
        protected CharacterAnimatorController MountAnimatorCtrl
        {
            get
            {
                if (mMounts == null)
                    return null;
                return mMounts.AnimatorCtrl;
            }
        }

        public bool IsSkeletonReady
        {
            get { return mIsSkeletonReady; }
        }
        /// <summary>
        /// True when no ChangeSkin load is pending, that is, when every skin bit has been cleared.
        /// </summary>
        public bool IsSkinReady
        {
            get 
            {
                return mSkinMaskReady == 0; 
            }
        }
        public bool IsMountReady
        {
            get 
            {
                return mMountReady;
            }
        }
        public bool IsTransReady
        {
            get
            {
                return mTransReady;
            }
        }
        public bool IsTransBathReady
        {
            get
            {
                return mTransBathReady;
            }
        }
        /// <summary>
        /// Cached transform of mRootGameObject; it becomes null together with the root in Dispose.
        /// </summary>
        public Transform RootTran 
        { 
            get  
            {
                return _mRootTran; 
            } 
        }

        public GameObject RootObject
        {
            get { return mRootGameObject; } 
            private set {} 
        }

        public WarningRenderBase WarningRender { get { return mWarningRender; } }
        public GhostEffectRenderer GhostEffectRenderer { get { return mGhostEffectRenderer; } }
        public CharacterController Controller { get { return mController; } protected set {} }
        public CapsuleCollider SelectionCollider { get { return mSelectionCollider; } protected set {} }
        public CharacterMotorController Motor { get { return mMotor; } private set {} }
        public int[] ShowEquips { get { return mShowEquips; } }
        /// <summary>
        /// Acts only on a real change. The flag is sent to the rider's animator, with a
        /// peace-to-fight or fight-to-peace action, and to the mount's animator, which gets the
        /// flag only.
        /// </summary>
        public bool IsWeaponReady
        {
            get { return mIsWeaponReady; }
            set
            {
                if (mIsWeaponReady != value)
                {
                    mIsWeaponReady = value;
                    ResetWeaponPosition();
                    if (AnimatorCtrl != null)
                    {
                        AnimatorCtrl.IsWeaponReady = mIsWeaponReady;
                        AnimatorCtrl.PlaySimpleAction(mIsWeaponReady?SIMPLE_ACTION.ACT_PEACE_TO_FIGHT:SIMPLE_ACTION.ACT_FIGHT_TO_PEACE);
                    }
                    if (MountAnimatorCtrl != null)
                    {
                        MountAnimatorCtrl.IsWeaponReady = mIsWeaponReady;
                    }
                }
            }
        }

        public bool IsFighting
        {
            get { return mIsFighting; }
            set
            {
                if (mIsFighting != value)
                {
                    mIsFighting = value;
                }
            }
        }
        /// <summary>
        /// Acts only on a real change and mirrors the flag to both the rider's and the mount's
        /// animators.
        /// </summary>
        public bool IsLockingTarget
        {
            get { return mIsLockingTarget; }
            set
            {
                if (mIsLockingTarget != value)
                {
                    mIsLockingTarget = value;
                    if (AnimatorCtrl != null)
                    {
                        AnimatorCtrl.IsLockingTarget = mIsLockingTarget;
                    }
                    if (MountAnimatorCtrl != null)
                    {
                        MountAnimatorCtrl.IsLockingTarget = mIsLockingTarget;
                    }
                }
            }
        }
        public GameObject LockTargetObject { get { return mLockTargetObject; } set { mLockTargetObject = value; } }

        public PeopleUpgradePropertiesTable ProfessionCfg { get { return mProfessionCfg; } }

        public float TouchRadius { get { return mTouchRadius; } set { mTouchRadius = value; } }

        public PlayerHeadPanel HeaderPanel { get { return mHeaderPanel; } }

        public ulong Camp { get { return mCamp; } set { mCamp = value; } }

        public int SelfCountryWarIcon { get { return selfCountryWarIcon; } set { selfCountryWarIcon = value; } }

        public ulong EquipShowInfo { get { return mEquipShowInfo; } set { mEquipShowInfo = value;} }

        public ulong EnemyCamp { get { return mEnemyCamp; } }

        public bool IsPKProtecting { get { return mIsPKProtecting; } set { mIsPKProtecting = value; } }

        public ulong LastAttacker { get { return mLastAttacker; } set { mLastAttacker = value; } }

        /// <summary>
        /// ForbidMask bits are 1 move, 2 attack, 4 skill, 8 animation, 16 rooting, 32 black hole
        /// and 64 hit fly. Bits 8 to 64 also block move, attack and skill, so mask 16 forbids all
        /// three, while mask 2 forbids only attack.
        /// </summary>
        public int ForbidMask { get { return mForbidMask; } set { mForbidMask = value; } }

        public bool IsForbidMove {
            get {
                return ((mForbidMask & 1) != 0 || IsRooting || IsHitFlying || IsBeBlackHoling || IsForbidAnim);
            }
        }
        public bool IsForbidAttack {
            get {
                return ((mForbidMask & 2) != 0 || IsRooting || IsHitFlying || IsBeBlackHoling || IsForbidAnim);

            }
        }
        public bool IsForbidSkill {
            get {
                return ((mForbidMask & 4) != 0 || IsRooting || IsHitFlying || IsBeBlackHoling || IsForbidAnim);
            }
        }
        public bool IsForbidAnim { get { return (mForbidMask & 8) != 0; } }
        public bool IsRooting { get { return (mForbidMask & 16) != 0; } }
        public bool IsBeBlackHoling { get { return (mForbidMask & 32) != 0; } }
        public bool IsHitFlying { get { return (mForbidMask & 64) != 0; } }

        // 假人不需要头顶特效和模型处理，
        // 但只有治疗时才飘字，飘字还是要判断是不是假人。
        public virtual bool IsModelHide
        {
            get
            {
                return false;
            }
        }

        //判断复活和主角人物是否守护状态;
        public bool IsNoWar { get { return mProtectedEndTime != 0 && mProtectedEndTime > EvteVex.TimeMan.CurrentTime; } }

        /// <summary>
        /// Turns a damage report into floating text. If the host has this player selected, Lua gets
        /// the amount, negated when modifier bit 8 is set. Every call arms the fight state. Rebound
        /// and absorb each add a text. Then bit 8 shows a "+" cure text, positive damage shows "-"
        /// text (crit style with bit 2) plus a hurt action if alive, and zero damage shows a miss
        /// text for bit 1 or 16.
        /// </summary>
        public void Damaged(ulong idFrom, int damage, int reboundDamage = 0, int absorbDamage = 0, uint modifier = 0)
        {
            if (Singleton<Game>.Instance.GetHostPlayer() == null) return;
            if (damage != 0 && Singleton<Game>.Instance.GetHostPlayer().SelTargetID == CID)
            {
                int shownDamage = damage;
                if ((modifier & 8) != 0)
                {
                    shownDamage = -shownDamage;
                }
                Bean<LuaScriptMgr>.Instance.CallLuaFunctionCache("GameManager.OnCmdDamage", CID, shownDamage);
            }
            PrepareToFight();
            // The host player records every attacker and shows every text; another player records
            // and shows text only for hits from the host.
            if (!IsHostPlayer() && idFrom != Singleton<Game>.Instance.GetHostPlayer().CID) return;
            mLastAttacker = idFrom;
            mLastAttackTime = TimeMan.CurrentTime;

            if (reboundDamage > 0)
            {
                // The shared StringBuilder is cleared by setting Length to 0 before each text is
                // built.
                sb.Length = 0;
                sb.Append(Bean<Locale>.Instance.GetBaseString(DAMAGE_TYPE_STRING[2]));
                sb.Append(reboundDamage);
                if (IsHostPlayer())
                {
                    GUIHudSelfEffect hud = GUIHudObject.CreateGUIHudObject(GUIHudObject.EHudType.EHT_SELF_EFFECT, mRootGameObject, mController.height, false) as GUIHudSelfEffect;
                    hud.SetString(sb.ToString());
                    m_HudObjects.Add(hud);
                }
                else
                {
                    GUIHudNormalEffect hud = GUIHudObject.CreateGUIHudObject(GUIHudObject.EHudType.EHT_EFFECT, mRootGameObject, mController.height, false) as GUIHudNormalEffect;
                    hud.SetString(sb.ToString());
                    m_HudObjects.Add(hud);
                }
            }
            if (absorbDamage > 0)
            {
                sb.Length = 0;
                sb.Append(Bean<Locale>.Instance.GetBaseString(DAMAGE_TYPE_STRING[4]));
                sb.Append(absorbDamage);
                if (IsHostPlayer())
                {
                    GUIHudSelfEffect hud = GUIHudObject.CreateGUIHudObject(GUIHudObject.EHudType.EHT_SELF_EFFECT, mRootGameObject, mController.height, false) as GUIHudSelfEffect;
                    hud.SetString(sb.ToString());
                    m_HudObjects.Add(hud);
                }
                else
                {
                    GUIHudNormalEffect hud = GUIHudObject.CreateGUIHudObject(GUIHudObject.EHudType.EHT_EFFECT, mRootGameObject, mController.height, false) as GUIHudNormalEffect;
                    hud.SetString(sb.ToString());
                    m_HudObjects.Add(hud);
                }
            }

            // Bit 8 always returns here, so a cure never also shows damage text; a cure of 0 or
            // less shows nothing at all.
            if ((modifier & 8) != 0)
            {
                if (damage <= 0) return;
                sb.Length = 0;
                sb.Append("+");
                sb.Append(damage);
                GUIHudCure cure = GUIHudObject.CreateGUIHudObject(GUIHudObject.EHudType.EHT_CURE, mRootGameObject, mController.height, true) as GUIHudCure;
                cure.SetString(sb.ToString());
                m_HudObjects.Add(cure);
                return;
            }

            if (damage > 0)
            {
                sb.Length = 0;
                if ((modifier & 2) != 0)
                {
                    // The crit label index comes from MathUtil.LogInt applied to the crit bit
                    // value 2.
                    int critIdx = MathUtil.LogInt(2, 2);
                    sb.Append(Bean<Locale>.Instance.GetBaseString(DAMAGE_TYPE_STRING[critIdx]));
                    sb.Append("-");
                    sb.Append(damage);
                    if (IsHostPlayer())
                    {
                        GUIHudSelfCrit hud = GUIHudObject.CreateGUIHudObject(GUIHudObject.EHudType.EHT_SELF_CRIT, mRootGameObject, mController.height, true) as GUIHudSelfCrit;
                        hud.SetString(sb.ToString());
                        m_HudObjects.Add(hud);
                    }
                    else
                    {
                        GUIHudCrit hud = GUIHudObject.CreateGUIHudObject(GUIHudObject.EHudType.EHT_CRIT, mRootGameObject, mController.height, true) as GUIHudCrit;
                        hud.SetString(sb.ToString());
                        m_HudObjects.Add(hud);
                    }
                }
                else
                {
                    sb.Append("-");
                    sb.Append(damage);
                    if (IsHostPlayer())
                    {
                        GUIHudSelfBruise hud = GUIHudObject.CreateGUIHudObject(GUIHudObject.EHudType.EHT_SELF_BRUISE, mRootGameObject, mController.height, true) as GUIHudSelfBruise;
                        hud.SetString(sb.ToString());
                        m_HudObjects.Add(hud);
                    }
                    else
                    {
                        GUIHudAttack hud = GUIHudObject.CreateGUIHudObject(GUIHudObject.EHudType.EHT_ATTACK, mRootGameObject, mController.height, true) as GUIHudAttack;
                        hud.SetString(sb.ToString());
                        m_HudObjects.Add(hud);
                    }
                }
                if (!IsDead())
                {
                    PlaySimpleAction(SIMPLE_ACTION.ACT_BEHURTED);
                }
                return;
            }

            // Bit 1 wins over bit 16 when both are set; MathUtil.LogInt turns the chosen mask
            // value into the DAMAGE_TYPE_STRING index.
            uint missMask = 0;
            if ((modifier & 1) != 0)
            {
                missMask = 1;
            }
            else if ((modifier & 16) != 0)
            {
                missMask = 16;
            }
            if (missMask == 0) return;
            string missText = Bean<Locale>.Instance.GetBaseString(DAMAGE_TYPE_STRING[MathUtil.LogInt(2, missMask)]);
            if (IsHostPlayer())
            {
                GUIHudSelfEffect hud = GUIHudObject.CreateGUIHudObject(GUIHudObject.EHudType.EHT_SELF_EFFECT, mRootGameObject, mController.height, true) as GUIHudSelfEffect;
                hud.SetString(missText);
                m_HudObjects.Add(hud);
            }
            else
            {
                GUIHudNormalEffect hud = GUIHudObject.CreateGUIHudObject(GUIHudObject.EHudType.EHT_EFFECT, mRootGameObject, mController.height, true) as GUIHudNormalEffect;
                hud.SetString(missText);
                m_HudObjects.Add(hud);
            }
        }

        #region SkeletalAnimation Character

        /// <summary>
        /// Zeroes every movement speed on both the rider's and the mount's animators but keeps the
        /// grounded flag current from the motor.
        /// </summary>
        public void StopMoveAction()
        {
            if (AnimatorCtrl != null)
            {
                AnimatorCtrl.MoveSpeed = 0.0f;
                AnimatorCtrl.XSpeed = 0.0f;
                AnimatorCtrl.ZSpeed = 0.0f;
                AnimatorCtrl.YSpeed = 0.0f;
                AnimatorCtrl.IsOnGround = (Motor) ? Motor.grounded : true;
            }
            if (MountAnimatorCtrl != null)
            {
                MountAnimatorCtrl.MoveSpeed = 0.0f;
                MountAnimatorCtrl.XSpeed = 0.0f;
                MountAnimatorCtrl.ZSpeed = 0.0f;
                MountAnimatorCtrl.YSpeed = 0.0f;
                MountAnimatorCtrl.IsOnGround = (Motor) ? Motor.grounded : true;
            }
        }

        public float ModelSpeedRecip { get { return mModelSpeedRecip; } }

        /// <summary>
        /// Priority order: trusteeship transform, trusteeship mount, own transform, own mount, then
        /// the profession config. A set id whose config is missing returns the default 5 instead of
        /// falling through. With mTrusteeTransId and mTrusteeMountId 0, mTransId 0 and mMountId 7
        /// whose config has model_speed 10, the result is 10.
        /// </summary>
        private float GetModelSpeed()
        {
            if (mTrusteeTransId != 0)
            {
                TransformConfig transformConfig = DataContainer.Instance.getTransformConfigById(mTrusteeTransId);
                if (transformConfig != null)
                {
                    TransformCareer transformCareer = DataContainer.Instance.getTransformCareerById(transformConfig.careerIds[Profession]);
                    if (transformCareer != null)
                    {
                        return transformCareer.model_speed;
                    }
                }
                return 5.0f;
            }
            if (mTrusteeMountId != 0)
            {
                MountConfig mountConfig = DataContainer.Instance.getMountConfigById(mTrusteeMountId);
                if (mountConfig != null)
                {
                    return mountConfig.model_speed;
                }
                return 5.0f;
            }
            if (mTransId != 0)
            {
                TransformConfig transformConfig = DataContainer.Instance.getTransformConfigById(mTransId);
                if (transformConfig != null)
                {
                    TransformCareer transformCareer = DataContainer.Instance.getTransformCareerById(transformConfig.careerIds[Profession]);
                    if (transformCareer != null)
                    {
                        return transformCareer.model_speed;
                    }
                }
                return 5.0f;
            }
            if (mMountId != 0)
            {
                MountConfig mountConfig = DataContainer.Instance.getMountConfigById(mMountId);
                if (mountConfig != null)
                {
                    return mountConfig.model_speed;
                }
                return 5.0f;
            }
            if (mProfessionCfg != null)
            {
                return mProfessionCfg.model_speed;
            }
            return 5.0f;
        }
        /// <summary>
        /// Converts movement speed into animation speed by multiplying by the model speed
        /// reciprocal: speed 10 with model speed 5 plays at 2. Any result below 0.4 is raised to
        /// 0.4, so even speed 0 plays at 0.4. The X, Z and Y values pass through unchanged to both
        /// animators.
        /// </summary>
        public void SetMoveActionSpeed(float speed, float xSpeed = 0.0f, float zSpeed = 0.0f, float ySpeed = 0.0f)
        {
            float anim_speed = speed * ModelSpeedRecip;
            if (anim_speed < 0.4f) anim_speed = 0.4f;
            if (AnimatorCtrl != null)
            {
                AnimatorCtrl.MoveSpeed = anim_speed;
                AnimatorCtrl.XSpeed = xSpeed;
                AnimatorCtrl.ZSpeed = zSpeed;
                AnimatorCtrl.YSpeed = ySpeed;
                AnimatorCtrl.IsOnGround = (Motor) ? Motor.grounded : true;
            }
            if (MountAnimatorCtrl != null)
            {
                MountAnimatorCtrl.MoveSpeed = anim_speed;
                MountAnimatorCtrl.XSpeed = xSpeed;
                MountAnimatorCtrl.ZSpeed = zSpeed;
                MountAnimatorCtrl.YSpeed = ySpeed;
                MountAnimatorCtrl.IsOnGround = (Motor) ? Motor.grounded : true;
            }
        }

        /// <summary>
        /// The rider's animator is reset only when a base character exists; the mount's is reset
        /// whenever present.
        /// </summary>
        public void ResetAction()
        {
            if (mCharacter != null)
                if (AnimatorCtrl != null)
                    AnimatorCtrl.Reset();
            if (MountAnimatorCtrl != null)
                MountAnimatorCtrl.Reset();
        }

        /// <summary>
        /// Sends the action to the visible model only; the mount does not get it.
        /// </summary>
        public void PlaySimpleAction(SIMPLE_ACTION action)
        {
            Character ac = this.ActiveCharacter;
            if (ac == null) return;
            if (ac != null)
            {
                ac.PlaySimpleAction(action);
            }
        }

        /// <summary>
        /// Picks the animator layer from the profession: SKILL_0 or MIXABLE_SKILL_0 plus
        /// mProfession for the player's own body, so profession 2 with a mixable section uses
        /// MIXABLE_SKILL_0 + 2. The transform model uses that layer only for a person change, and
        /// the base layer otherwise. Mounted players play motion on the mount and motion_on_mount
        /// on the rider. Nothing plays in bath form or for an unknown skill or section.
        /// </summary>
        public void PlayAttackEffect(List<ulong> idTargets, int idSkill, int sectionIdx, byte attackStamp)
        {
            DFSkill.SkillTempl skillTempl = Singleton<Game>.Instance.SkillTemplMan.GetSkillTemplById(idSkill);
            if (skillTempl == null) return;
            DFSkill.SkillSection skillSect = skillTempl.GetSection(sectionIdx);
            if (skillSect == null) return;
            if (ActiveCharacter == null) return;
            if (mTransToBathCharcter != null) return;
            ANIMATOR_LAYER layer = (skillSect.isMixable) ? (ANIMATOR_LAYER)((int)ANIMATOR_LAYER.MIXABLE_SKILL_0 + mProfession) : (ANIMATOR_LAYER)((int)ANIMATOR_LAYER.SKILL_0 + mProfession);
            ANIMATOR_LAYER transLayer = (skillSect.isMixable) ? ANIMATOR_LAYER.MIXABLE_SKILL_0 : ANIMATOR_LAYER.SKILL_0;
            if (mTransformCharacter != null && IsTransform)
            {
                mTransformCharacter.PlayAttackEffect(mIsPersonChange ? layer : transLayer, skillSect.motion_on_transform, mID, idTargets, attackStamp);
            }
            else if (mMounts != null && IsOnMount)
            {
                mMounts.PlayAttackEffect(transLayer, skillSect.motion, mID, idTargets, attackStamp);
                mCharacter.PlayAttackEffect(layer, skillSect.motion_on_mount, mID, idTargets, attackStamp);
            }
            else
            {
                mCharacter.PlayAttackEffect(layer, skillSect.motion, mID, idTargets, attackStamp);
            }
        }

        /// <summary>
        /// Arms weapon-ready and starts a 5000 ms timer that calls QuitFromFight. A repeat call
        /// resets the running timer instead of adding another. With debug, no timer is touched, so
        /// readiness lasts until QuitFromFight is called.
        /// </summary>
        public virtual void PrepareToFight(bool debug = false)
        {
            IsWeaponReady = true;
            if (!debug)
            {
                if (mWeaponReadyTimer == 0)
                {
                    mWeaponReadyTimer = TimeMan.StartTimer(5000, QuitFromFight);
                }
                else
                {
                    TimeMan.ResetTimer(mWeaponReadyTimer, false);
                }
            }
        }
        /// <summary>
        /// Also used as the timer callback, which passes its handle as id; the handle is removed
        /// and zeroed either way.
        /// </summary>
        public void QuitFromFight(ulong id = 0)
        {
            IsWeaponReady = false;
            TimeMan.RemoveTimer(mWeaponReadyTimer);
            mWeaponReadyTimer = 0;
        }
        /// <summary>
        /// Arms fight readiness and target locking together, each with its own 5000 ms timer, so
        /// locking can end before or after weapon readiness depending on which timer was last
        /// reset.
        /// </summary>
        public void PrepareToLockingTarget(bool debug = false)
        {
            PrepareToFight(debug);
            IsLockingTarget = true;
            if (!debug)
            {
                if (mLockingTargetTimer == 0)
                {
                    mLockingTargetTimer = TimeMan.StartTimer(5000, QuitFromLockingTarget);
                }
                else
                {
                    TimeMan.ResetTimer(mLockingTargetTimer, false);
                }
            }
        }
        /// <summary>
        /// Clears locking only if it is set, and removes its timer only if one is running.
        /// </summary>
        public void QuitFromLockingTarget(ulong id = 0)
        {
            if (IsLockingTarget) IsLockingTarget = false;
            if (mLockingTargetTimer != 0)
            {
                TimeMan.RemoveTimer(mLockingTargetTimer);
                mLockingTargetTimer = 0;
            }
        }
        public void HitDown()
        {
            if (AnimatorCtrl != null) AnimatorCtrl.HitDown();
            if (MountAnimatorCtrl != null) MountAnimatorCtrl.HitDown();
        }
        public void EndHitDown()
        {
            if (AnimatorCtrl != null) AnimatorCtrl.EndHitDown();
            if (MountAnimatorCtrl != null) MountAnimatorCtrl.EndHitDown();
        }
        public void HitFly()
        {
            if (AnimatorCtrl != null) AnimatorCtrl.HitFly();
            if (MountAnimatorCtrl != null) MountAnimatorCtrl.HitFly();
        }
        public void EndHitFly()
        {
            if (AnimatorCtrl != null) AnimatorCtrl.EndHitFly();
            if (MountAnimatorCtrl != null) MountAnimatorCtrl.EndHitFly();
        }
        /// <summary>
        /// Needs the root. The first call queues a load of kuang_zhuamaguang and, once loaded,
        /// parents it under the root at the origin with unit scale and caches it. Later calls only
        /// re-activate the cached object.
        /// </summary>
        public void ShowCatureEffects()
        {
            if (mRootGameObject == null)
            {
                return;
            }
            if (mCaptureEffect == null)
            {
                LoadingCoroutine.PushCoroutine(LoadGfxRoutine("kuang_zhuamaguang", (GameObject gfxObj) =>
                {
                    if (gfxObj)
                    {
                        Transform tr = gfxObj.transform;
                        tr.parent = mRootGameObject.transform;
                        tr.localPosition = Vector3.zero;
                        tr.localScale = Vector3.one;
                        mCaptureEffect = gfxObj;
                        if (!gfxObj.activeSelf) gfxObj.SetActive(true);
                    }
                }), mBreaker);
            }
            else
            {
                mCaptureEffect.SetActive(true);
            }
        }

        /// <summary>
        /// Recycles the capture effect and also clears the CAPTURE bit, so OnCharacterChanged will
        /// not show it again.
        /// </summary>
        public void EndCatureEffects()
        {
            if (mCaptureEffect != null)
            {
                Bean<ResourceMan>.Instance.RecycleObject("kuang_zhuamaguang", mCaptureEffect, true);
                mCaptureEffect = null;
            }
            if (IsCapture)
            {
                ClearState(AO_STATE.AO_STATE_CAPTURE);
            }
        }

        /// <summary>
        /// Compares the old and new 64-bit buff masks; for each changed bit n, effect config n + 1
        /// is looked up. Bits turning off are always removed, and bits turning on are added only
        /// when not hidden. From old 0b101 to new 0b110, config 1 is removed, config 2 added, and
        /// bit 2 is left alone. The requested mask is stored even when additions were hidden, so
        /// ResetBuffGfxState can add them later.
        /// </summary>
        public void SetBuffGfxState(ulong state)
        {
            if (mBuffGfxState == state) return;
            // Outside the world everything new stays hidden. In the world, the host hides only
            // when IsModelHide is true; others also hide when HideOtherGFX is set.
            bool hide = true;
            if (Singleton<Game>.Instance.IsInWorld)
            {
                if (IsHostPlayer())
                {
                    hide = IsModelHide;
                }
                else
                {
                    hide = IsModelHide ||  Bean<Config>.Instance.GameSetting.HideOtherGFX;
                }
            }
            
            for(byte idx=0;idx < 64;idx ++){
                ulong mask = ((ulong)1 << idx);
                
                bool prev = ((mBuffGfxState & mask) != 0);
                bool curr = ((state & mask) != 0);
                if (prev != curr)
                {
                    EffectGfxCfg effectGfxObj = DataContainer.Instance.getEffectGfxCfgById(idx + 1);
                    if (effectGfxObj != null)
                    {
                        string gfxName = effectGfxObj.gfx;
                        string hangPoint = effectGfxObj.hang_point;
                        if (prev) 
                        {
                            // A type of 0 or less means a plain effect bound at its hang point; a
                            // positive type goes through ProcessBuf with the config's two
                            // parameters.
                            if (effectGfxObj.effects_type <= 0)
                            {
                                _RemoveBindGfx(hangPoint, gfxName);
                            }
                            else
                            {
                                ProcessBuf(effectGfxObj.effects_type, effectGfxObj.effects_parameter1, effectGfxObj.effects_parameter2, false);
                            }
                        }
                        else if (!hide)
                        {
                            if (effectGfxObj.effects_type <= 0)
                            {
                                _AddBindGfx(hangPoint, gfxName);
                            }
                            else
                            {
                                ProcessBuf(effectGfxObj.effects_type, effectGfxObj.effects_parameter1, effectGfxObj.effects_parameter2, true);
                            }
                        }
                    }
                }
            }
            mBuffGfxState = state;
        }

        /// <summary>
        /// Bound effects live on the visible model: the transform model while the TRANSFORM bit is
        /// set, and otherwise the base character; the mount never gets them.
        /// </summary>
        void _RemoveBindGfx(string hh, string gfx)
        {
            if (IsTransform)
            {
                if (mTransformCharacter != null)
                {
                    mTransformCharacter.RemoveGfx(hh, gfx);
                }
            }
            else
            {
                if (mCharacter != null)
                {
                    mCharacter.RemoveGfx(hh, gfx);
                }
            }
        }

        void _AddBindGfx(string hh, string gfx)
        {
            if (IsTransform)
            {
                if (mTransformCharacter != null)
                {
                    mTransformCharacter.AddGfx(hh, gfx);
                }
            }
            else
            {
                if (mCharacter != null)
                {
                    mCharacter.AddGfx(hh, gfx);
                }
            }
        }

        /// <summary>
        /// Creates a head panel only when none exists, choosing the host or other-player variant by
        /// IsHostPlayer. Titles are set only when not null, and the panel is placed 0.2 above the
        /// controller height. It does not call Show.
        /// </summary>
        protected void CreateDefaultPlayerHeader()
        {
            float relativeHeight = 0.0f;
            if (mHeaderPanel == null)
            {
                if (IsHostPlayer())
                {
                    mHeaderPanel = PlayerHeadPanel.CreateHeaderPanel();
                }
                else
                {
                    mHeaderPanel = PlayerHeadPanel.CreateElseHeaderPanel();
                }
                if (mHeaderPanel)
                {
                    mHeaderPanel.TargetActor = mRootGameObject;
                    mHeaderPanel.TargetHeight = mController.height;
                    relativeHeight += 0.2f;
                    mHeaderPanel.RelativeHeight = relativeHeight;

                    mHeaderPanel.SetNameColor(GetNameColor());
                    mHeaderPanel.SetName(GetShowName());
                    mHeaderPanel.SetState(Country);
                    mHeaderPanel.SetNowarState(IsNoWar);

                    if (mCurrentTitle1 != null)
                    {
                        mHeaderPanel.SetAppellation(mCurrentTitle1);
                        mHeaderPanel.SetAppellationColor(Color.white);
                    }
                    if (mCurrentTitle2 != null)
                    {
                        mHeaderPanel.SetRank(mCurrentTitle2);
                        mHeaderPanel.SetRankColor(Color.white);
                    }

                    ResetTaskParam1Head();
                    ResetTaskParam2Head();
                }

            }
        }

        /// <summary>
        /// Runs after the skeleton loads. It sets up the base animator first, moves the root to the
        /// player layer, fits the controller to the model, recomputes effects and speed, and
        /// finally re-applies the buff graphics onto the new model.
        /// </summary>
        protected virtual void InitGameObjectState()
        {
            if (mRootGameObject == null)
            {
                return;
            }
            InitAnimatorState();
            mRootGameObject.layer = (int)GameLayer.LM_HOSTPLAYER;
            ResetCollider();
            OnCharacterChanged();
            ResetBuffGfxState();
        }

        /// <summary>
        /// Needs a head panel. Each new text replaces the bubble and restarts a single 5000 ms
        /// timer that closes it.
        /// </summary>
        public void SetSpeachText(string txt)
        {
            if (mHeaderPanel != null)
            {
                mHeaderPanel.SetSpeechText(txt);

                if (mSpeachTimer > 0)
                    TimeMan.RemoveTimer(mSpeachTimer);

                mSpeachTimer = TimeMan.StartTimer(5000, CloseHudSpeach);
            }
        }

        /// <summary>
        /// Timer callback: it asserts that the firing handle is the current one, removes it, and
        /// closes the bubble.
        /// </summary>
        void CloseHudSpeach(ulong id)
        {
            Global.Assert(id == mSpeachTimer);
            TimeMan.RemoveTimer(id);
            mSpeachTimer = 0;

            if (mHeaderPanel != null)
            {
                mHeaderPanel.CloseSpeech();
            }
        }

        /// <summary>
        /// The skeleton file is chosen by profession and gender. When it loads, any transform model
        /// still present gives its animator state to the new base model. Then the game object state
        /// is set up, the skeleton flag is raised, which releases ChangeSkin waits, and
        /// OnAllResourceReady runs.
        /// </summary>
        protected void LoadSkeleton()
        {
            if (mCharacter == null) return;
            mIsSkeletonReady = false;
            string skeletonFile = PlayerUtil.SkeletonFiles[mProfession][(int)mGender];
            mCharacter.LoadModel(skeletonFile,null, (Character model) =>
            {
                if (mTransformCharacter != null && 
                    model != null && 
                    mTransformCharacter.AnimatorCtrl != null && 
                    model.AnimatorCtrl != null)
                {
                    CharacterAnimatorController.CopyState(mTransformCharacter.AnimatorCtrl, model.AnimatorCtrl);
                }
                InitGameObjectState();
                mIsSkeletonReady = true;
                OnAllResourceReady();
            }, false);
        }

        protected virtual void OnAllResourceReady()
        {
        }

        /// <summary>
        /// Clears the mask to 0 and then sets it back, so every active bit counts as changed and is
        /// removed and re-added on the current model; a saved mask of 0 does nothing.
        /// </summary>
        protected void ResetBuffGfxState()
        {
            ulong state = mBuffGfxState;
            SetBuffGfxState(0);
            SetBuffGfxState(state);
        }
        #endregion

        /// <summary>
        /// Compares the three slots with mShowEquips and records the new values even when no base
        /// model exists. Only changed slots are forwarded, and every changed slot is also marked to
        /// be shown. An array whose length is not 3 is ignored.
        /// </summary>
        protected void ShowEquipments(int[] equips)
        {
            if (equips == null || equips.Length != 3) return;
            int changedMask = 0;
            int showMask = 0;
            for (int e = 0; e < 3; e++)
            {
                if (mShowEquips[e] != equips[e])
                {
                    changedMask |= (0x1 << e);
                    showMask |= (0x1 << e);
                }
                mShowEquips[e] = equips[e];
            }
            if (mCharacter == null) return;
            ShowEquipments(equips, changedMask, showMask);
        }

        /// <summary>
        /// Each slot packs an item id in the low 10 bits and a refine level above them: 5157 = 5 *
        /// 1024 + 37 gives id 37 and refine level 5. An id of 0 in a shown slot stands for the
        /// profession and gender default. Slot 0 drives the weapons; other slots map to skins
        /// through EquipShowSkinMap.
        /// </summary>
        protected void ShowEquipments(int[] equips, int changedMask, int showMask)
        {
            if (equips == null || equips.Length != 3 || changedMask == 0) return;
            for (int e = 0; e < 3 ; e++)
            {
                if (( (0x1 << e) & changedMask ) != 0)
                {
                    bool shouldShow = ((0x1 << e) & showMask) != 0;
                    int eqId = equips[e] & 1023;
                    int refineLv = equips[e] >> 10;
                    Illusion eqItem = null;
                    if (shouldShow && eqId != 0)
                    {
                        eqItem = DataContainer.Instance.getIllusionById(eqId);
                    }
                    if (e == 0)
                    {
                        if (shouldShow && eqId == 0)
                        {
                            eqItem = new Illusion();
                            eqItem.man_equ_avator = PlayerUtil.GetDefaultWeapon((PROFESSION)mProfession, PLAYER_GENDER.GENDER_MALE);
                            eqItem.woman_equ_avator = PlayerUtil.GetDefaultWeapon((PROFESSION)mProfession, PLAYER_GENDER.GENDER_FEMALE);
                        }
                        if (eqItem != null)
                        {
                            // A comma-separated avatar name gives the first and optional second
                            // weapon mesh; a single name leaves the second slot empty.
                            string[] meshNames = GetMatchedEquipAvator(eqItem).Split(new char[]{','});
                            string[] gfxNames = null;
                            int showIdx = GetWeaponGfxShowIndex(refineLv);
                            // Tiers 1 to 4 select weapon_refine_eff entries 0 to 3. Refine levels
                            // below 10 (tier 0) and tiers 5 and above get no effect names.
                            if (showIdx > 0 && showIdx < 5)
                            {
                                var gfx = eqItem.weapon_refine_eff[showIdx - 1];
                                if (gfx != null)
                                {
                                    gfxNames = gfx.Split(new char[]{','});
                                }
                            }
                            if (meshNames.Length > 1)
                            {
                                ChangeWeapon(meshNames[0],
                                             meshNames[1],
                                             eqItem.weapon_refine_hang_name,
                                             (gfxNames!=null)?gfxNames[0]:null,
                                             (gfxNames!=null&&gfxNames.Length>1)?gfxNames[1]:null);
                            }
                            else
                            {
                                ChangeWeapon(meshNames[0],
                                             null,
                                             eqItem.weapon_refine_hang_name,
                                             (gfxNames!=null)?gfxNames[0]:null,
                                             null);
                            }
                        }
                        else
                        {
                            // A slot with no item found, including an unknown non-zero id, removes
                            // both weapons.
                            ChangeWeapon(null, null, null, null, null);
                        }
                    }
                    else
                    {
                        CHARACTER_SKIN skinIdx = PlayerUtil.EquipShowSkinMap[e];
                        if (skinIdx != CHARACTER_SKIN.NONE)
                        {
                            if (shouldShow && eqId == 0)
                            {
                                eqItem = new Illusion();
                                eqItem.man_equ_avator = PlayerUtil.GetDefaultSkin((PROFESSION)mProfession, PLAYER_GENDER.GENDER_MALE, skinIdx);
                                eqItem.woman_equ_avator = PlayerUtil.GetDefaultSkin((PROFESSION)mProfession, PLAYER_GENDER.GENDER_FEMALE, skinIdx);
                            }
                            ChangeSkin(skinIdx, eqItem);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Passes the live mShowEquips array itself; arrays are references, so the demo player sees
        /// later changes made to it.
        /// </summary>
        public void SyncDemoPlayer(DemoPlayer demoPlayer)
        {
            if (demoPlayer == null) return;
            int[] equips = null;
            equips = mShowEquips;
            demoPlayer.UpdateEquipments(equips);
        }

        /// <summary>
        /// Needs the material effect and a host player. The host always shows its own sneak layer.
        /// For an ElsePlayer, sneaking shows the layer and clears IsSneakHide when the host can see
        /// it, and otherwise only sets IsSneakHide. Leaving sneak clears the flag and removes the
        /// layer.
        /// </summary>
        public void OnPlayerSneakStateChange()
        {
            if (mMatEffect == null) return;
            var hostPlayer = Singleton<Game>.Instance.GetHostPlayer();
            if ( hostPlayer != null)
            {
                if (IsHostPlayer())
                {
                    if (IsSneak)
                    {
                        mMatEffect.TriggerInLayer((int)MAT_EFFECT_LAYER.MAT_EFFECT_LAYER_SNEAK);
                    }
                    else
                    {
                        mMatEffect.TriggerOutLayer((int)MAT_EFFECT_LAYER.MAT_EFFECT_LAYER_SNEAK);
                    }
                }
                else
                {
                    if(this is ElsePlayer)
                    {
                        var otherPlayer = this as ElsePlayer;
                        if (IsSneak)
                        {
                            if (hostPlayer.IsSneakVisiable(this))
                            {
                                mMatEffect.TriggerInLayer((int)MAT_EFFECT_LAYER.MAT_EFFECT_LAYER_SNEAK);
                                if(otherPlayer != null)
                                {
                                    otherPlayer.IsSneakHide = false;
                                }

                            }
                            else
                            {
                                if(otherPlayer != null)
                                {
                                    otherPlayer.IsSneakHide = true;
                                }
                            }
                        }
                        else
                        {
                            if(otherPlayer != null)
                            {
                                otherPlayer.IsSneakHide = false;
                            }

                            mMatEffect.TriggerOutLayer((int)MAT_EFFECT_LAYER.MAT_EFFECT_LAYER_SNEAK);
                        }
                    }
                }
            }
        }

        public virtual bool IsPlayerHeaderVisiable()
        {
            return !Bean<Config>.Instance.GameSetting.HideTitle;
        }

        /// <summary>
        /// Pushes the animation-forbid and rooting bits from mForbidMask to both the rider's and
        /// the mount's animators.
        /// </summary>
        protected virtual void UpdateForbidState()
        {
            if (AnimatorCtrl != null)
            {
                AnimatorCtrl.EnableAnim(!IsForbidAnim);
                AnimatorCtrl.IsRooting = IsRooting;
            }
            if (MountAnimatorCtrl != null)
            {
                MountAnimatorCtrl.EnableAnim(!IsForbidAnim);
                MountAnimatorCtrl.IsRooting = IsRooting;
            }
        }

        /// <summary>
        /// Builds a path from the current position to desPos and shortens its end so the player
        /// stops at touch range, mTouchRadius + targetRad, from the target. The path starts at the
        /// current position, and waypoints from FindWay are snapped to the ground in the callback.
        /// If the final segment is longer than the range, it is cut short: a length of 10 with
        /// radii 1 and 2 ends 7 along it.
        /// </summary>
        public bool CalSkillPath(Vector3 desPos, float targetRad, ref List<Vector3> path)
        {
            if(path == null)
            {
                path = new List<Vector3>();
            }

            // 加起始点.
            Vector3 start = this.GetPos();
            path.Add(start);

            List<Vector3> localPath = path;
            System.Action<List<Vector3>> action = delegate(List<Vector3> res)
            {
                for (int i = 0; i < (res != null ? res.Count : 0); ++i)
                {
                    localPath.Add(Util.GetGroundPos(res[i]));
                }
            };

            // 路径查找.
            if (NavmeshPathFinder.Instance.FindWay(start, desPos, action) == false)
            {
                return false;
            }
            else
            {
                if (path == null || path.Count <= 0)
                {
                    return false;
                }
                else
                {
                    float distance = 0.0f;
                    if (path.Count >= 2)
                    {
                        Vector3 desP = path[path.Count-1];
                        desP.y = 0.0f;
                        Vector3 curP = path[path.Count-2];
                        curP.y = 0.0f;
                        path.RemoveAt(path.Count - 1);
                        // When the last two points share XZ, the duplicate is dropped and the
                        // segment before it is shortened by the touch range instead, or left as is
                        // when it is shorter than that range.
                        if (MathUtil.IsFloatEqual(desP.x, curP.x) && MathUtil.IsFloatEqual(desP.z, curP.z))
                        {
                            if (path.Count >= 2)
                            {
                                desP = curP;
                                curP = path[path.Count - 2];
                                Vector3 curDesDirection = (desP - curP);
                                distance = MathUtil.MagnitudeH(curDesDirection);

                                if (distance >= (this.mTouchRadius + targetRad))
                                {
                                    desP = curP + curDesDirection.normalized * (distance - this.mTouchRadius - targetRad);
                                    desP = this.CalculatePositionAt(desP);
                                    path.Add(desP);
                                }
                            }
                        }
                        else
                        {
                            Vector3 curDesDirection = (desP - curP);
                            distance = MathUtil.MagnitudeH(curDesDirection);
                            // When the final segment is already inside touch range, the
                            // second-to-last point is replaced by one moved back toward the point
                            // before it by adjustLen, found from the triangle's angle with the law
                            // of sines. If adjustLen is not shorter than that earlier segment, no
                            // end point is added.
                            if (distance < (this.mTouchRadius + targetRad))
                            {
                                {
                                    if (path.Count >= 2)
                                    {
                                        Vector3 prevPoint = path[path.Count - 2];
                                        prevPoint.y = 0.0f;
                                        Vector3 prevDir = prevPoint - curP;
                                        float angle = Vector3.Angle(curDesDirection, prevDir);
                                        if (angle > 180)
                                        {
                                            angle = 360 - angle;
                                        }
                                        float sinVal = curDesDirection.magnitude / (this.mTouchRadius + targetRad) * Mathf.Sin(angle * Mathf.PI / 180);
                                        float cosVal = Mathf.Sqrt(1 - sinVal * sinVal);
                                        float adjustLen = 0.0f;
                                        if (angle > 90)
                                        {
                                            adjustLen = (this.mTouchRadius + targetRad) * cosVal - curDesDirection.magnitude * Mathf.Cos((180 - angle) * Mathf.PI / 180);
                                        }
                                        else
                                        {
                                            adjustLen = (this.mTouchRadius + targetRad) * cosVal + curDesDirection.magnitude * Mathf.Cos(angle * Mathf.PI / 180);
                                        }

                                        path.RemoveAt(path.Count - 1);
                                        if (adjustLen * adjustLen < prevDir.sqrMagnitude)
                                        {
                                            desP = prevPoint - prevDir.normalized * (prevDir.magnitude - adjustLen);
                                            desP = this.CalculatePositionAt(desP);
                                            path.Add(desP);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                desP = curP + curDesDirection.normalized * (distance - this.mTouchRadius - targetRad);
                                desP = this.CalculatePositionAt(desP);
                                path.Add(desP);
                            }
                        }
                    }
                    return true;
                }
            }
        }

        /// <summary>
        /// Writes straight to the head panel, so a panel must already exist, as it must for
        /// SetVoiceSprite below.
        /// </summary>
        public void SetGodWeaponState(bool isGodWP)
        {
            mHeaderPanel.IsGodWeapon = isGodWP;
        }

        public void SetVoiceSprite(bool bShow,string spriteName)
        {
            mHeaderPanel.SetVoiceSprite(bShow,spriteName);
        }

        /// <summary>
        /// Ignores a firing handle that is no longer the current one, then clears protection on the
        /// panel.
        /// </summary>
        void OnProtectedEndTimer(ulong id)
        {
            if (mProtectedEndTimer == id)
            {
                TimeMan.RemoveTimer(id);
                mProtectedEndTimer = 0;
                OnNoWarStateChange(false);
            }
        }

        /// <summary>
        /// Times here are whole seconds, since the setter multiplies by 1000 for the timer. The
        /// protection icon shows only when more than 6 seconds remain, so an end time of 100 at
        /// time 95 shows nothing.
        /// </summary>
        protected virtual void OnNoWarStateChange(bool bNowar)
        {
            if (mHeaderPanel != null)
            {
                if (bNowar)
                {
                    if (mProtectedEndTime - TimeMan.CurrentTime > 6)
                    {
                        mHeaderPanel.SetNowarState(true);
                    }
                    else
                    {
                        mHeaderPanel.SetNowarState(false);
                    }
                }
                else
                {
                    mHeaderPanel.SetNowarState(false);
                }
            }
        }

        /// <summary>
        /// Setting an end time refreshes the panel and replaces any pending expiry timer. If
        /// protection is still active, a new timer fires after the remaining seconds times 1000 ms,
        /// so an end of 130 at time 100 waits 30000 ms. A value of 0 or a past time ends protection
        /// at once.
        /// </summary>
        public int ProtectedEndTime { 
            get { return mProtectedEndTime; }
            set { 
                mProtectedEndTime = value;
                bool bNowar = IsNoWar;
                OnNoWarStateChange(bNowar); 
                if (mProtectedEndTimer != 0)
                {
                    TimeMan.RemoveTimer(mProtectedEndTimer);
                    mProtectedEndTimer = 0;
                }
                if (bNowar)
                {
                    mProtectedEndTimer = TimeMan.StartTimer((mProtectedEndTime - TimeMan.CurrentTime) * 1000, OnProtectedEndTimer);
                }
            }
        }

        /// <summary>
        /// Returns the instance to a blank state. Ids, stats and flags go to defaults, buff visuals
        /// are cleared, the breaker is broken and set to null, models are recycled, timers are
        /// removed, and the HUD and head panel are pooled. The root object and the effect
        /// components are kept and have their own Reset called. PK protection ends up false and
        /// gender female.
        /// </summary>
        protected void Reset()
        {
            mProtectedEndTime = 0;
            mTransId = 0;
            mMountId = 0;
            mTrusteeTransId = 0;
            mTrusteeMountId = 0;
            mHP = 0;
            mMP = 0;
            mTiredValue = 0.0f;
            mProfession = 0;
            mCountry = 0;
            mGender = PLAYER_GENDER.GENDER_FEMALE;
            mID = 0;
            mName = string.Empty;
            mCurrentTitle1 = null;
            mCurrentTitle2 = null;
            mLevel = 0;
            mFightingValue = 0;
            mGuildID = 0;
            mTaskParam1 = 0;
            mTaskParam2 = 0;
            mPKValue = 0;
            pkredvalue = 0;
            mPlayerMan = null;
            mIsPersonChange = false;
            mIsSkeletonReady = false;
            mSkinMaskReady = 0;
            mMountReady = false;
            mTransReady = false;
            mTransBathReady = false;
            mMountMajor = null;
            mMountMinor = null;
            mState = 0;
            mIsWeaponReady = false;
            mIsFighting = false;
            mIsLockingTarget = false;
            mLockTargetObject = null;
            mProfessionCfg = null;
            mTouchRadius = 0;
            mCamp = 0;
            selfCountryWarIcon = -1;
            mEquipShowInfo = 0;
            mEnemyCamp = 0;
            mIsPKProtecting = false;
            mLastAttacker = 0;
            mForbidMask = 0;
            mIsInWedding = false;
            mWeddingMajorPlayerId = 0;
            mWeddingMinorPlayerId = 0;
            mWeddingMajorCharacter = null;
            mWeddingMinorCharacter = null;
            SetBuffGfxState(0);
            if (mBreaker != null)
            {
                mBreaker.Break();
                mBreaker = null;
            }
            if (mScalarRender != null)
            {
                mScalarRender.Reset();
            }
            if (mMatEffect != null)
            {
                mMatEffect.Reset();
            }
            if (mGhostEffectRenderer != null)
            {
                mGhostEffectRenderer.Reset();
            }
            if (mShadowRender)
            {
                mShadowRender.Reset();
            }
            if (mCharacter != null)
            {
                Bean<ResourceMan>.Instance.RecycleDisposable<Character>("Character_Class", mCharacter);
                mCharacter = null;
            }
            if (mTransformCharacter != null)
            {
                Bean<ResourceMan>.Instance.RecycleDisposable<Character>("Character_Class", mTransformCharacter);
                mTransformCharacter = null;
            }
            if( mTransToBathCharcter != null)
            {
                Bean<ResourceMan>.Instance.RecycleDisposable<Character>("Character_Class", mTransToBathCharcter);
                mTransToBathCharcter = null;
            }
            if (mMounts != null)
            {
                Bean<ResourceMan>.Instance.RecycleDisposable<Character>("Character_Class", mMounts);
                mMounts = null;
            }
            if (mWeapon_01 != null)
            {
                mWeapon_01.Dispose();
                mWeapon_01 = null;
            }
            if (mWeapon_02 != null)
            {
                mWeapon_02.Dispose();
                mWeapon_02 = null;
            }
            if (mWarningRender != null)
            {
                mWarningRender.Dispose();
                mWarningRender = null;
            }
            if (mShowEquips != null)
            {
                for (int i = 0; i < mShowEquips.Length; i++)
                    mShowEquips[i] = -1;
            }
            if (mWeaponReadyTimer > 0)
            {
                TimeMan.RemoveTimer(mWeaponReadyTimer);
                mWeaponReadyTimer = 0;
            }
            if (mLockingTargetTimer > 0)
            {
                TimeMan.RemoveTimer(mLockingTargetTimer);
                mLockingTargetTimer = 0;
            }
            if (mProtectedEndTimer > 0)
            {
                TimeMan.RemoveTimer(mProtectedEndTimer);
                mProtectedEndTimer = 0;
            }
            for (int i = 0; i < m_HudObjects.Count; i++)
            {
                GUIHudObject hud = m_HudObjects[i];
                Bean<ResourceMan>.Instance.RecycleDisposable<GUIHudObject>(hud.TYPE_NAME, hud);
            }
            m_HudObjects.Clear();
            if (mHeaderPanel && mHeaderPanel.gameObject)
            {
                Bean<ResourceMan>.Instance.RecycleObject("pate_top", mHeaderPanel.gameObject);
                mHeaderPanel = null;
            }
            if (mSpeachTimer > 0)
            {
                TimeMan.RemoveTimer(mSpeachTimer);
                mSpeachTimer = 0;
            }
            EndCatureEffects();
        }

        /// <summary>
        /// Locale keys for floating text: Damaged uses entry 2 for rebound and entry 4 for absorb,
        /// and reaches the crit and miss entries through MathUtil.LogInt.
        /// </summary>
        static string[] DAMAGE_TYPE_STRING = new string[] {
			"SKILL_DAMAGE_TYPE_1",
			"SKILL_DAMAGE_TYPE_2",
			"SKILL_DAMAGE_TYPE_3",
			"SKILL_DAMAGE_TYPE_4",
			"SKILL_DAMAGE_TYPE_5",
			"SKILL_DAMAGE_TYPE_8"
		};

        protected string mName = string.Empty;
        protected string mShowName = string.Empty;
        /// <summary>
        /// Floating texts are updated in Update and removed there once finished; Dispose and Reset
        /// recycle any that are left.
        /// </summary>
        protected List<GUIHudObject> m_HudObjects = new List<GUIHudObject>();
        protected int selfCountryWarIcon = -1;
        /// <summary>
        /// One breaker is shared by every coroutine this class starts.
        /// </summary>
        protected Co.Breaker mBreaker = new Co.Breaker();

        /// <summary>
        /// Timer handle for protection expiry (0 when none) and the expiry time in
        /// TimeMan.CurrentTime seconds (0 when unprotected).
        /// </summary>
        ulong mProtectedEndTimer = 0;
        int mProtectedEndTime = 0;

        public int TransId { get { return mTransId; } set { mTransId = value; } }

        public int IsChariot { get { return mIsChariot; } set { mIsChariot = value; } }

        public int MountId { get { return mMountId; } set { mMountId = value; } }

        public ulong MarragePartenerId { get { return mMarragePartenerId; } set { mMarragePartenerId = value; } }

        public ulong HP { get { return mHP; } set { mHP = value; } }

        /// <summary>
        /// Clamps at 0 instead of letting the unsigned HP wrap: HP 50 with damage 80 gives 0.
        /// </summary>
        public void ReduceHP(uint damage)
        {
            if (mHP >= damage)
            {
                mHP -= damage;
            }
            else
            {
                mHP = 0;
            }
        }

        public ulong MP { get { return mMP; } set { mMP = value; } }

        public float TiredValue { get { return mTiredValue; } set { mTiredValue = value; } }

        /// <summary>
        /// The new profession goes to the base animator and the mount animator, and to the
        /// transform animator only while transformed as a person change.
        /// </summary>
        public int Profession
        {
            get { return mProfession; }
            set
            {
                mProfession = value;
                if (IsTransform && mIsPersonChange && mTransformCharacter != null && mTransformCharacter.AnimatorCtrl != null)
                {
                    mTransformCharacter.AnimatorCtrl.Profession = mProfession;
                }
                if (mCharacter != null && mCharacter.AnimatorCtrl != null)
                {
                    mCharacter.AnimatorCtrl.Profession = mProfession;
                }
                if (MountAnimatorCtrl != null)
                {
                    MountAnimatorCtrl.Profession = mProfession;
                }
            }
        }

        public int Country { get { return mCountry; } set { mCountry = value; } }

        public PLAYER_GENDER Gender { get { return mGender; } set { mGender = value; } }

        public ulong CID { get { return mID; } set { mID = value; } }

        /// <summary>
        /// Also renames the base model and refreshes the panel's name and country.
        /// </summary>
        public string Name
        {
            get { return mName; }
            set
            {
                mName = value;
                if (mCharacter != null)
                {
                    mCharacter.Name = mName;
                }
                if (mHeaderPanel != null)
                {
                    mHeaderPanel.SetName(GetShowName());
                    mHeaderPanel.SetState(Country);
                }
            }
        }

        public string ShowName
        {
            get { return mShowName; }
            set
            {
                mShowName = value;
                if (mCharacter != null)
                {
                    mCharacter.Name = mShowName;
                }
            }
        }

        public string CurrentTitle1
        {
            get { return mCurrentTitle1; }
            set
            {
                mCurrentTitle1 = value;
                if (mHeaderPanel != null)
                {
                    mHeaderPanel.SetAppellation(mCurrentTitle1);
                }
            }
        }

        public string CurrentTitle2
        {
            get { return mCurrentTitle2; }
            set
            {
                mCurrentTitle2 = value;
                if (mHeaderPanel != null)
                {
                    mHeaderPanel.SetRank(mCurrentTitle2);
                }
            }
        }

        public int Level { get { return mLevel; } set { mLevel = value; } }

        public int FightingValue { get { return mFightingValue; } set { mFightingValue = value; } }

        public int GuildID { get { return mGuildID; } set { mGuildID = value; } }

        /// <summary>
        /// Each task parameter setter refreshes its head icon right away, using the 1-based icon
        /// rule of its Reset method.
        /// </summary>
        public byte TaskParam1
        {
            get { return mTaskParam1; }
            set
            {
                mTaskParam1 = value;
                ResetTaskParam1Head();
            }
        }

        public byte TaskParam2
        {
            get { return mTaskParam2; }
            set
            {
                mTaskParam2 = value;
                ResetTaskParam2Head();
            }
        }

        public int PKValue { get { return mPKValue; } set { mPKValue = value; } }

        /// <summary>
        /// Ids of the own and trusteeship transforms and mounts; GetModelSpeed checks the
        /// trusteeship ids first. A value of 0 means none.
        /// </summary>
        protected int mTransId = 0;
        protected int mIsChariot = 0;
        protected int mMountId = 0;
        protected ulong mMarragePartenerId = 0;
        protected int mTrusteeMountId = 0;
        protected int mTrusteeTransId = 0;
        protected ulong mHP = 0;
        protected ulong mMP = 0;
        protected float mTiredValue = 0.0f;
        protected int mProfession = 0;
        protected int mCountry = 0;
        protected PLAYER_GENDER mGender = PLAYER_GENDER.GENDER_FEMALE;
        protected ulong mID = 0;
        protected string mCurrentTitle1 = null;
        protected string mCurrentTitle2 = null;
        protected int mLevel = 0;
        protected int mFightingValue = 0;

        protected int mGuildID = 0;
        byte mTaskParam1 = 0x0;
        byte mTaskParam2 = 0x0;
        protected int mPKValue = 0;
        protected int pkredvalue = 0;
        protected PlayerManager mPlayerMan = null;

        protected Character mCharacter = null;
        protected bool mIsPersonChange = false;
        protected Character mTransformCharacter = null;
        protected Character mTransToBathCharcter = null;
        protected bool mIsSkeletonReady = false;
        /// <summary>
        /// One bit per CHARACTER_SKIN slot whose load is still pending; 0 means every skin is
        /// ready.
        /// </summary>
        protected int mSkinMaskReady = 0x0;
        protected bool mMountReady = false;
        protected bool mTransReady = false;
        protected bool mTransBathReady = false;
        protected Character mMounts = null;
        /// <summary>
        /// Seat bones found when the mount loads: HH_ride01 on the mount and CH_ride on the rider.
        /// </summary>
        protected GameObject mMountMajor = null;
        protected GameObject mMountMinor = null;

        protected SingleModel mWeapon_01 = null;
        protected SingleModel mWeapon_02 = null;
        protected bool mIsInWedding = false;
        protected ulong mWeddingMajorPlayerId = 0;
        protected ulong mWeddingMinorPlayerId = 0;
        protected Character mWeddingMajorCharacter = null;
        protected Character mWeddingMinorCharacter = null;
        protected GameObject mRootGameObject = null;
        protected Transform _mRootTran = null;
        protected WarningRenderBase mWarningRender = null;
        protected ChangeMatEffect mMatEffect = null;
        protected ScalarEffect mScalarRender = null;
        protected GhostEffectRenderer mGhostEffectRenderer = null;
        protected PlayerShadowRender mShadowRender = null;
        /// <summary>
        /// Sized from the visible model by ResetCollider; the head panel, floating text and path
        /// trimming all read its height or radius.
        /// </summary>
        public CharacterController mController = null;
        public CapsuleCollider mSelectionCollider = null;

        protected CharacterMotorController mMotor;
        /// <summary>
        /// Packed equipment values per slot (id in the low 10 bits, refine level above), with -1
        /// meaning the slot has never been set.
        /// </summary>
        protected int[] mShowEquips;
        protected int[] mTempEquips;

        /// <summary>
        /// Bit mask of AO_STATE flags, read by the state properties.
        /// </summary>
        protected ulong mState = 0;
        protected ulong mWeaponReadyTimer = 0;
        protected bool mIsWeaponReady = false;
        protected bool mIsFighting = false;
        protected ulong mLockingTargetTimer = 0;
        protected bool mIsLockingTarget = false;
        protected GameObject mLockTargetObject = null;
        /// <summary>
        /// The capsule height last seen by ResetCollider, exposed as ModeleHeight.
        /// </summary>
        float _height = 1.0f;
        protected PeopleUpgradePropertiesTable mProfessionCfg = null;
        protected float mTouchRadius = 0;
        protected PlayerHeadPanel mHeaderPanel = null;
        /// <summary>
        /// Reused by Damaged to build each floating text.
        /// </summary>
        StringBuilder sb = new StringBuilder();
        protected ulong mSpeachTimer = 0;
        /// <summary>
        /// The model's native speed and its reciprocal start consistent (5 and 0.2), and
        /// OnCharacterChanged recomputes both.
        /// </summary>
        float mModelSpeed = 5.0f;
        float mModelSpeedRecip = 0.2f;
        
        /// <summary>
        /// Bit n stands for effect config n + 1; SetBuffGfxState diffs against it.
        /// </summary>
        protected ulong mBuffGfxState = 0;

        protected ulong mCamp = 0;
        public ulong mEquipShowInfo = 0;
        protected ulong mEnemyCamp = 0;

        protected bool mIsPKProtecting = false;
        protected ulong mLastAttacker = 0;
        protected int mLastAttackTime = 0;

        /// <summary>
        /// Bit flags read by the forbid properties.
        /// </summary>
        protected int mForbidMask = 0;

        /// <summary>
        /// Timer and object for the mount's transform effect, which Update hides after 2 seconds.
        /// </summary>
        private float mRideEffectShowTime;
        private bool mIsRideEffectShow = false;
        private GameObject mRideEffect = null;
        private GameObject mCaptureEffect = null;
    }//Player

}
