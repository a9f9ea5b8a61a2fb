/*
 * Builds a standalone NPC model under a given anchor object, loads its look from a monster config
 * by id, and lets callers pose, rotate and animate it. The constructor creates the root object and
 * the character, and Load must follow. The overridden InitGameObjectState and OnAllResourceReady
 * hooks then reset the transforms and show the model. A yaw angle kept in modelRotation survives
 * those resets, and the layer chosen with SetLayer is applied to the whole hierarchy at init time.
 */
using UnityEngine;

namespace EvteVex
{
    /// <summary>
    /// Model生成类
    /// </summary>
    public class DemoNPC : NPC
    {
        /// <summary>
        /// Accumulated yaw in degrees about the up axis; zero makes InitGameObjectState use the
        /// identity rotation instead.
        /// </summary>
        private float modelRotation = 0.0f;
        /// <summary>
        /// Start time and length of the current first-show play window; both begin at zero, so the
        /// first PlayFirstShowAnim call is never blocked.
        /// </summary>
        private float mFirstShowStartTime;
        private float mFirstShowLength;

        /// <summary>
        /// Layer applied to the root and all children in InitGameObjectState; SetLayer only takes
        /// effect if it is called before that runs.
        /// </summary>
        private int layer = 5;
       
        public DemoNPC(GameObject anchorObject)
        {
            mID = ClientIDManager.CreateID();
            // Names the root after the new client id, so each instance gets a distinct object
            // name.
            mRootGameObject = Util.CreateGameObject("DemoNPC_" + mID, mID, 5, true);
            _mRootTran = mRootGameObject.transform;
            mRootTran.parent = anchorObject.transform;
            mCharacter = Character.CreateCharacterClass(mRootGameObject);
            modelRotation = 0.0f;
        }

        /// <summary>
        /// Looks up the monster config for tid and starts model loading; returns false and loads
        /// nothing if the root or character is missing or tid has no config.
        /// </summary>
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

        public void SetLayer(int mLayer)
        {
            layer = mLayer;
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

            // Sets the layer recursively on the root and on everything under it at this point.
            Util.TraverseSetGameObjectLayer(mRootGameObject, layer);

            //set model pos and rot
            mRootTran.localPosition = Vector3.zero;
            // A stored rotation replaces the existing local rotation as a yaw about the up axis.
            if (modelRotation != 0)
            {
                mRootTran.localRotation = Quaternion.AngleAxis(modelRotation, Vector3.up);
            }
            else
            {
                mRootTran.localRotation = Quaternion.identity;
            }
            mRootTran.localScale = Vector3.one;

            // The character object is reset to sit exactly on the root, so only the root carries
            // position and yaw.
            Transform modelTran = mCharacter.gameObject.transform;
            modelTran.localPosition = Vector3.zero;
            modelTran.localRotation = Quaternion.identity;
            modelTran.localScale = Vector3.one;
        }

        protected override void OnAllResourceReady()
        {
            base.OnAllResourceReady();

            if (null != mCharacter)
            {
                mCharacter.Show(true);
            }
        }


        public void SetGameObjectPosition(Vector3 mPosition, Quaternion mRotation)
        {
            mRootTran.localPosition = mPosition;
            mRootTran.localRotation = mRotation;
        }
		/// <summary>
		/// Sets animator flags directly; does nothing when there is no animator controller.
		/// </summary>
		public void PlayAnimation()
		{
			if (AnimatorCtrl != null)
			{
				AnimatorCtrl.IsWeaponReady = true;
				AnimatorCtrl.SkillID = 11;

			}
		}

        public override void Update(float deltaTime)
        {
            base.Update(deltaTime);
        }


        /// <summary>
        /// Plays the first-show action unless a previous play is still within its window. Example:
        /// if login_firstshow lasts 3.5 s the window is 2.5 s, so a repeat call 2 s later returns
        /// while one 3 s later replays.
        /// </summary>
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
				
				// The window ends one second before the action does; if ActiveCharacter is null,
				// the previous length is kept.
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
            // Stores the total angle, which later Init passes will reapply.
            modelRotation += dis;
            
        }

        /// <summary>
        /// Sets an absolute world yaw while keeping the current x and z angles, and stores it so
        /// later init passes reapply it as local yaw.
        /// </summary>
        public void SetRotation(float dis)
        {
            if (null == mRootTran)
            {
                return;
            }

            Vector3 euler = mRootTran.rotation.eulerAngles;
            mRootTran.rotation = Quaternion.Euler(euler.x, dis, euler.z);
            modelRotation = dis;

        }

    }
}
