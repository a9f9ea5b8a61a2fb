/*
 * Builds an NPC model under an anchor object that stays visible only while its first-show action
 * plays. Load resolves the monster config and starts skeleton loading. Once resources are ready,
 * the model is shown, and the action starts if autoPlayAnimation was set. Update hides the
 * character whenever the current play window has elapsed, and PlayFirstShowAnim shows it again and
 * restarts the window.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace EvteVex
{
    public class FristShowNPC : NPC
    {

        private float modelRotation = 0.0f;
        private float mFirstShowStartTime;
        private float mFirstShowLength;
        /// <summary>
        /// 是否自动首次出现
        /// </summary>
        protected bool mAutoPlayAnimiation;
        public FristShowNPC(GameObject anchorObject,bool autoPlayAnimation)
        {
            mID = ClientIDManager.CreateID();
            mRootGameObject = Util.CreateGameObject("DemoNPC_" + mID, mID, 5, true);
            _mRootTran = mRootGameObject.transform;
            mRootTran.parent = anchorObject.transform;
            mCharacter = Character.CreateCharacterClass(mRootGameObject);
            modelRotation = 0.0f;
            mAutoPlayAnimiation = autoPlayAnimation;
        }

        public bool Load(int tid)
        {
            if (null == mRootGameObject || null == mCharacter)
            {
                return false;
            }

            mNPCCfg = DataContainer.Instance.getsys_monsterById(tid);
            if (mNPCCfg == null)
            {
                return false;
            }

            SetModelName();

            LoadSkeleton();

            return true;
        }

 
        protected override void InitGameObjectState()
        {
            if (null == mCharacter || null == mCharacter.gameObject || null == mRootGameObject)
            {
                return;
            }

            if (null == mCharacter.gameObject)
            {
                return;
            }

            // Uses layer 0 for the whole hierarchy, with no way to change it.
            Util.TraverseSetGameObjectLayer(mRootGameObject, 0);

            //set model pos and rot
            mRootTran.localPosition = Vector3.zero;
            if (modelRotation != 0)
            {
                mRootTran.localRotation = Quaternion.AngleAxis(modelRotation, Vector3.up);
            }
            else
            {
                mRootTran.localRotation = Quaternion.identity;
            }

            mRootTran.localScale = Vector3.one;

            Transform modelTran = mCharacter.gameObject.transform;
            modelTran.localPosition = Vector3.zero;
            modelTran.localRotation = Quaternion.identity;
            modelTran.localScale = Vector3.one;
        }

        protected override void OnAllResourceReady()
        {
            base.OnAllResourceReady();

			if (mCharacter != null)
			{
				mCharacter.Show(true);
			}

			if (mAutoPlayAnimiation) 
			{
				PlayFirstShowAnim();
			}
        }

        /// <summary>
        /// Replaces the base Update entirely. Because the window starts at zero, the character is
        /// hidden on the first Update unless a play has begun, so a model loaded without auto-play
        /// stays hidden until PlayFirstShowAnim is called.
        /// </summary>
        public override void Update(float deltaTime)
        {
            if (Time.realtimeSinceStartup - mFirstShowStartTime > mFirstShowLength) 
            {
				if (mCharacter != null)
				{
					mCharacter.Show(false);
				}
            }
        }


        public void PlayFirstShowAnim()
        {
            if (Time.realtimeSinceStartup - mFirstShowStartTime < mFirstShowLength)
            {
                return;
            }

			if (mCharacter != null)
			{
				mCharacter.Show(true);
			}
			
			mFirstShowStartTime = Time.realtimeSinceStartup;

            //播放首次出现动作
            if (ActiveCharacter != null)
            {
                ActiveCharacter.PlaySimpleAction(SIMPLE_ACTION.ACT_FIRSTSHOW);

                // Example: a 4 s action started at t = 10 gives a 3 s window, so Update hides the
                // model after t = 13; an action under one second gives a negative window, and the
                // next Update hides the model.
                mFirstShowLength = ActiveCharacter.GetActionTime("login_firstshow") - 1.0f;
            }

            if (AnimatorCtrl != null)
            {
                AnimatorCtrl.IsWeaponReady = true;
            }
        }



        public void ClickRotation(float dis)
        {
            if (null == mRootTran)
            {
                return;
            }

            mRootTran.Rotate(Vector3.up, dis);
            // Keeps the total yaw so InitGameObjectState reapplies it as a local rotation.
            modelRotation += dis;

        }
    }
}
