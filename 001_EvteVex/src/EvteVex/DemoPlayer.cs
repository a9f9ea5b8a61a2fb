/*
 * Drives a player model for a demo view on a layer chosen by the caller. The constructor builds a
 * root under an optional anchor; Load sets profession and gender and loads the skeleton. After
 * that, the Init overrides reset the root using the stored position, rotation and accumulated
 * click yaw. SetPlaySkill starts a skill at section 0, and Update chains each later section once
 * the previous motion's time runs out, using actionTime, nextSection and allSection. Other members
 * run a timed idle action, swap in statue shaders with a frozen pose, and create and destroy the
 * fade targets that skills aim at.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using DFSkill;
using GardaTra;

namespace EvteVex
{
    public class DemoPlayer : Player
    {

        /// <summary>
        /// Ticks accumulated since the last idle action; PlayIdleAnimation compares this count with
        /// mNextIdleTick.
        /// </summary>
        int mIdleTick = 0;//发空闲动作
        int mNextIdleTick = 0;
        /// <summary>
        /// playSkillid and nextSection name the skill and the section index being played;
        /// actionTime is the Time.time at which that section's motion ends, or 0 when no section is
        /// pending.
        /// </summary>
        int playSkillid;
        int nextSection;
        float actionTime;
        /// <summary>
        /// Index of the last section in the current skill, or -1 when nothing is queued.
        /// </summary>
        int allSection; //动作结束与开始
        Vector3 pos;
        Quaternion rot;
        /// <summary>
        /// Set by SetGameObjectPosition so that InitGameObjectState reuses pos and rot instead of
        /// the origin.
        /// </summary>
        bool isSetPos = false;
        /// <summary>
        /// Latched by SetModelStrongPointInfo once every statue step has succeeded, so the swap
        /// runs only once.
        /// </summary>
        bool isSetShaderAndAnimator = false;
        /// <summary>
        /// Set after the first successful CreateFadeTarget so that PlayAnimation creates targets
        /// only once.
        /// </summary>
        bool alreadyEnemy = false;
        /// <summary>
        /// Sum of every ClickRotation angle, in degrees.
        /// </summary>
        float modelRotation;

        LAYER demoLayer;

        /// <summary>
        /// SIMPLE_ACTION value that SetModelStrongPointInfo plays and then freezes; it is set
        /// beforehand through SetStrongPointPlay.
        /// </summary>
        int mStrongPointAct;

        public DemoPlayer(GameObject anchorObject, LAYER demolayer)
        {
            demoLayer = demolayer;
            mID = ClientIDManager.CreateID();
            mRootGameObject = Util.CreateGameObject("DemoPlayer_" + mID, mID, (int)demoLayer);
            _mRootTran = mRootGameObject.transform;
            if (anchorObject != null)
                RootTran.parent = anchorObject.transform;
            else
                RootTran.position = Vector3.zero;
            mCharacter = Character.CreateCharacterClass(mRootGameObject);

            modelRotation = 0.0f;
        }

        /// <summary>
        /// Fade targets are destroyed first, while the active character's CustomAnimationEvent
        /// still lists their ids.
        /// </summary>
        public void Dispose()
        {
            ClearFadeTarget();
            base.Dispose();
        }

        public void Load(int prof, PLAYER_GENDER mGender)
        {
            if (mRootGameObject == null || mCharacter == null)
                return;
            Profession = prof;
            Gender = mGender;
            LoadSkeleton();
            // The first idle action fires once PlayIdleAnimation has accumulated 15000 ticks.
            mNextIdleTick = 15000;
        }

        public void SetStrongPointPlay(int act)
        {
            mStrongPointAct = act;
        }

        public void UpdateEquipments(int[] equips)
        {
            // Equipment is ignored until the skeleton is ready.
            if (!mIsSkeletonReady || mRootGameObject == null || mCharacter == null)
                return;
            ShowEquipments(equips);
        }

        public float GetCharacterCapsuleColliderHeight()
        {
            // Returns 0 when no character object exists.
            if (mCharacter != null && mCharacter.gameObject != null)
            {
                return mCharacter.gameObject.GetComponent<CapsuleCollider>().height;
            }
            return 0;
        }

        protected override void InitTransformObjectState()
        {
            InitTransformAnimatorState();
            if (mRootGameObject == null)
                return;
            Util.TraverseSetGameObjectLayer(mRootGameObject, (int)demoLayer);
            if (mRootGameObject)
            {
                RootTran.localPosition = Vector3.zero;
                // modelRotation is the total ClickRotation angle; it replaces the rotation as a yaw
                // about the up axis.
                if (modelRotation != 0.0f)
                {
                    RootTran.localRotation = Quaternion.AngleAxis(modelRotation, Vector3.up);
                }
                else
                {
                    RootTran.localRotation = Quaternion.identity;
                }
                RootTran.localScale = Vector3.one;
            }
            // A transformed character is reset to its parent's origin at unit scale; its rotation
            // is left as it is.
            if (mTransformCharacter != null && IsTransform && mTransformCharacter.gameObject)
            {

                mTransformCharacter.gameObject.transform.localPosition = Vector3.zero;
                mTransformCharacter.gameObject.transform.localScale = Vector3.one;

            }
        }

        public bool SetModelStrongPointInfo()
        {
            // Runs only while the latch is clear, the skin mask count is 0 and the skeleton is
            // ready. Otherwise it returns false and can be called again later.
            if (!isSetShaderAndAnimator && mCharacter != null && mCharacter.gameObject != null && mSkinMaskReady == 0 && IsSkeletonReady == true)
            {
                // Weapon flags start true because a missing weapon needs no shader; a weapon
                // present without a game object turns its flag false. The skin flag needs at least
                // one non-null skin.
                bool pbrIsOK = false, weapon01IsOK = true, weapon02IsOK = true, animatorIsOK = false;

                SingleModel weaponComponent01 = GetPlayerWeaponModel01();
                SingleModel weaponComponent02 = GetPlayerWeaponModel02();
                Shader cubeShader = Bean<ResourceMan>.Instance.FindShader("Character/CharacterSkinCubeStatue");
                foreach (var variable in mCharacter.Skins)
                {
                    if (variable != null)
                    {
                        Material skinMaterial = variable.SkinObj.GetComponent<SkinnedMeshRenderer>().material;
                        Shader pbr = Bean<ResourceMan>.Instance.FindShader("Character/CharacterSkinPBRStatue");
                        skinMaterial.shader = pbr;
                        pbrIsOK = true;
                    }
                }

                //weapon 01
                if (weaponComponent01 != null)
                {
                    weapon01IsOK = false;
                    if (weaponComponent01.gameObject != null)
                    {
                        weaponComponent01.gameObject.GetComponent<MeshRenderer>().material.shader = cubeShader;
                        weapon01IsOK = true;
                    }
                }

                //weapon 02
                if (weaponComponent02 != null)
                {
                    weapon02IsOK = false;
                    if (weaponComponent02.gameObject != null)
                    {
                        weaponComponent02.gameObject.GetComponent<MeshRenderer>().material.shader = cubeShader;
                        weapon02IsOK = true;
                    }
                }

                if (AnimatorCtrl != null)
                {
                    // The chosen action is started and the animator is then disabled, leaving the
                    // model frozen in that pose.
                    AnimatorCtrl.PlaySimpleAction((SIMPLE_ACTION)mStrongPointAct);
                    AnimatorCtrl.EnableAnim(false);
                    animatorIsOK = true;
                }

                // Returns true only if every part succeeded. A false result leaves the latch
                // clear, so a later call retries the whole swap.
                if (pbrIsOK && weapon01IsOK && weapon02IsOK && animatorIsOK)
                {
                    isSetShaderAndAnimator = true;
                    return true;
                }
            }
            return false;
        }

        public void ClearModelStrongPointInfo()
        {
            // Restores the regular skin and weapon shaders under the same readiness checks, and
            // only after a successful SetModelStrongPointInfo.
            if (isSetShaderAndAnimator && mCharacter != null && mCharacter.gameObject != null && mSkinMaskReady == 0 && IsSkeletonReady == true)
            {
                foreach (var variable in mCharacter.Skins)
                {
                    if (variable != null)
                    {
                        Material skinMaterial = variable.SkinObj.GetComponent<SkinnedMeshRenderer>().material;
                        Shader pbr = Bean<ResourceMan>.Instance.FindShader("Character/CharacterSkinPBR");
                        skinMaterial.shader = pbr;
                    }
                }

                //weapon 01
                SingleModel weaponComponent01 = GetPlayerWeaponModel01();
                SingleModel weaponComponent02 = GetPlayerWeaponModel02();
                Shader cubeShader = Bean<ResourceMan>.Instance.FindShader("Character/CharacterSkinCube");
                if (weaponComponent01 != null && weaponComponent01.gameObject != null)
                {
                    weaponComponent01.gameObject.GetComponent<MeshRenderer>().material.shader = cubeShader;
                }

                //weapon 02
                if (weaponComponent02 != null && weaponComponent02.gameObject != null)
                {
                    weaponComponent02.gameObject.GetComponent<MeshRenderer>().material.shader = cubeShader;
                }
            }
        }

        protected override void InitGameObjectState()
        {
            InitAnimatorState();
            if (!mRootGameObject)
                return;
            Util.TraverseSetGameObjectLayer(mRootGameObject, (int)demoLayer);
            // A position set through SetGameObjectPosition survives re-initialisation; otherwise
            // the root returns to the origin.
            if (isSetPos)
            {
                RootTran.localPosition = pos;
                RootTran.localRotation = rot;
            }
            else
            {
                RootTran.localPosition = Vector3.zero;
                RootTran.localRotation = Quaternion.identity;
            }
            // The total ClickRotation angle turns the model about its up axis from that rotation.
            if (modelRotation != 0.0f)
            {
                RootTran.Rotate(Vector3.up, modelRotation);
            }
            RootTran.localScale = Vector3.one;

            // When riding, the mount object is reset to the origin at unit scale; otherwise the
            // character object is fully reset, rotation included.
            if (mMounts != null && IsOnMount)
            {
                GameObject mounts_prefab = mMounts.gameObject;
                Transform mounts_transform = mounts_prefab.transform;
                mounts_transform.localPosition = Vector3.zero;
                mounts_transform.localScale = Vector3.one;
            }
            else if (mCharacter != null && mCharacter.gameObject)
            {
                GameObject player_prefab = mCharacter.gameObject;
                Transform player_transform = player_prefab.transform;
                player_transform.localPosition = Vector3.zero;
                player_transform.localRotation = Quaternion.identity;
                player_transform.localScale = Vector3.one;
            }
        }
        /// <summary>
        /// The values are stored so that later InitGameObjectState calls put the root back here.
        /// </summary>
        public void SetGameObjectPosition(Vector3 mPosition, Quaternion mRotation)
        {
            RootTran.localPosition = mPosition;
            RootTran.localRotation = mRotation;
            pos = mPosition;
            rot = mRotation;
            isSetPos = true;
        }
        /// <summary>
        /// Sets an absolute world yaw: 140 degrees for the MT profession and 180 for every other
        /// profession.
        /// </summary>
        public void Rotate(Vector3 axis, float angle)
        {
            if (mRootGameObject)
            {
                if (Profession == (int)FC_PROFESSION_TYPE.FC_PROFESSION_MT)
                {
                    RootTran.rotation = Quaternion.AngleAxis(140, Vector3.up);
                }
                else
                {
                    RootTran.rotation = Quaternion.AngleAxis(180, Vector3.up);
                }
            }
        }

        public void ClickRotation(float dis)
        {
            if (RootTran == null)
                return;
            RootTran.Rotate(Vector3.up, dis);
            // The total angle is kept and re-applied when the object state is re-initialised.
            modelRotation += dis;
        }
        /// <summary>
        /// Sets the world yaw to dis degrees, keeping the x and z Euler angles. modelRotation is
        /// left unchanged, so the next InitGameObjectState does not include this yaw.
        /// </summary>
        public void SetRotation( float dis )
        {
            if(RootTran == null)
                return;
            Vector3 rotation = RootTran.rotation.eulerAngles;
            RootTran.rotation = Quaternion.Euler(rotation.x, dis, rotation.z);
        }

        public override void Update(float deltaTime)
        {
            base.Update(deltaTime);
            // An actionTime above 0 means a section is playing; once Time.time passes its end, the
            // next section, if any, starts.
            if (actionTime > 0 && actionTime < Time.time)
            {
                NextPlaySkill();
            }
        }

        /// <summary>
        /// Returns the summed length of the skill's sections, or 0 if there is no animator
        /// or no template. A skill with motions a, b, a gives allSection 2 and the length of
        /// a, b and a.
        /// </summary>
        public float SetPlaySkill(int skillid)
        {
            if (AnimatorCtrl != null)
            {

                playSkillid = skillid;
                // Resetting to section 0 and allSection -1 before the template lookup means a
                // missing template leaves nothing queued.
                nextSection = 0;
                allSection = -1;
                SkillTempl skillTmpl = Singleton<Game>.Instance.SkillTemplMan.GetSkillTemplById(skillid);
                if (skillTmpl == null)
                    return 0;
                float allTime = 0.0f;
                for (int i = 0; i < skillTmpl.sections.Length; i++)
                {
                    allSection++;
                    // allSection counts every section, matching the index passed to GetSection.
                    allTime += AnimatorCtrl.GetActionTime(skillTmpl.sections[i].motion);

                }
                // Plays section 0 now; Update continues the chain.
                PlayAnimation(skillid);
                return allTime;
            }
            return 0;
        }

        void NextPlaySkill()
        {
            // With three sections, allSection is 2. Section 0 ends and 1 starts, then 1 ends and 2
            // starts; finally 2 > 2 fails and actionTime is zeroed, which ends the chain.
            if (allSection > nextSection)
            {
                nextSection++;
                PlayAnimation(playSkillid);
            }
            else
            {
                actionTime = 0;
            }
        }


        public void PlayAnimation(int index)
        {
            // Effects from the previous section are cleared before a new motion starts.
            DestroySkillGfxImmediately();
            if (AnimatorCtrl != null)
            {
                // The do-while(false) lets each break skip the rest of the block when the template
                // or section is missing.
                do
                {
                    if (!alreadyEnemy)
                    {
                        if (CreateFadeTarget(1))
                            alreadyEnemy = true;
                    }
                    AnimatorCtrl.IsWeaponReady = true;
                    SkillTempl skillTmpl = Singleton<Game>.Instance.SkillTemplMan.GetSkillTemplById(index);
                    if (skillTmpl == null)
                        break;
                    SkillSection skillSection = skillTmpl.GetSection(nextSection);
                    if (skillSection == null)
                        break;
                    // The section ends after its motion's length: a length of 1.2 started at
                    // Time.time 10 gives an actionTime of 11.2.
                    actionTime = AnimatorCtrl.GetActionTime(skillSection.motion) + Time.time;
                    // Skill layers are offset by profession: profession 2 plays on SKILL_0 + 2, or
                    // on MIXABLE_SKILL_0 + 2 when the section is mixable.
                    ANIMATOR_LAYER nLayer = (skillSection.isMixable == true) ? (ANIMATOR_LAYER)(ANIMATOR_LAYER.MIXABLE_SKILL_0 + (int)mProfession)
                    : (ANIMATOR_LAYER)(ANIMATOR_LAYER.SKILL_0 + (int)mProfession);
                    AnimatorCtrl.DoSkill(nLayer, skillSection.motion);
                } while (false);
            }
        }


        public void PlayIdleAnimation()//播放空闲动画
        {
            // Ticks are summed until they reach mNextIdleTick; then the idle action plays and the
            // counter restarts.
            mIdleTick += (int)TimeMan.DeltaTick;
            if (mIdleTick >= mNextIdleTick)
            {
                if (AnimatorCtrl != null)
                {
                    // The next wait is 15000 plus the idle01 length times 1000, so a length of 2.5
                    // gives 17500.
                    mNextIdleTick = 15000 + (int)(AnimatorCtrl.GetActionTime("idle01") * 1000);
                    mIdleTick = 0;//下一轮开始
                    AnimatorCtrl.PlaySimpleAction(SIMPLE_ACTION.ACT_IDLE);
                }
            }
        }

        public bool CreateFadeTarget(int count)
        {
            // Fails without changing anything when there is no active character, no
            // CustomAnimationEvent on it, or no parent for the root to host the targets.
            if (ActiveCharacter == null || ActiveCharacter.gameObject == null)
                return false;
            CustomAnimationEvent customEvent = ActiveCharacter.gameObject.GetComponent<CustomAnimationEvent>();
            if (customEvent == null)
                return false;
            if (RootTran.parent == null)
                return false;
            // The event's target list is replaced, and this player's id becomes the caster.
            customEvent.TargetIDs.Clear();
            customEvent.CasterID = mID;
            for (int i = 0; i < count; ++i)
            {
                Vector3 tmpnew2 = new Vector3(-8.5f, 0.0f, 0.7f);
                // Each target is placed at a fixed offset under the root's parent.
                UInt64 id = ClientIDManager.CreateFadeClientObject(RootTran.parent.gameObject, tmpnew2);
                customEvent.TargetIDs.Add(id);
            }
            return true;
        }

        public void ClearFadeTarget()
        {
            if (ActiveCharacter != null && ActiveCharacter.gameObject != null)
            {
                CustomAnimationEvent customEvent = ActiveCharacter.gameObject.GetComponent<CustomAnimationEvent>();
                if (customEvent != null)
                {
                    List<UInt64> ids = customEvent.TargetIDs;
                    for (int i = 0; i < ids.Count; ++i)
                    {
                        // Destroys each fade object listed on the active character's event.
                        ClientIDManager.DestroyFadeClientObject(ids[i]);
                    }
                }
            }
        }

        public void DestroySkillGfxImmediately()
        {
            // Removes every effect registered with this player's id as caster.
            Bean<GFXEffectManager>.Instance.RemoveEffectForCaster(mID);
        }
    }

}
