/*
 * Base class for client-side world objects built from MatterShowInfo, such as drops, mines and
 * gates, each shown as a root GameObject holding a Character model and, for some, a head panel.
 * Init creates the root under the manager's container, copies id, template id, position and
 * direction, starts an asynchronous model load and registers a culling bound. When the model
 * arrives, InitGameObjectState sets up layer, transform and gather effects, then
 * OnAllResourceReady runs. Each Update recomputes the distance to the host, hides the model beyond
 * HideModel_Dist or when forced, and refreshes the panel and effects; Dispose releases panel,
 * model, root and bound.
 */
using System;
using GNET;
using UnityEngine;
using EvteVex.Unity;

namespace EvteVex
{
    public class DynamicObject : IDisposable
    {
        protected DYOBJ_TYPE mDyObjType;

        protected ulong mID;
        protected int mTID;
        protected string mModelName;
        protected string mName;
        protected ulong mState = 0;
        protected ulong mCamp = 0;
        protected ulong mEnemyCamp = 0;

        protected Vector3 mServerPos = Vector3.zero;
        /// <summary>
        /// Static, so setting it hides every dynamic object at once through ForceHide.
        /// </summary>
        protected static bool mForceAllHide = false;
        protected Character mCharacter;
        protected GameObject mRootGameObject;
        protected Transform _mRootTran;
        protected float mTouchRadius = 0f;
        protected float mDistToHost = 0f;
        protected bool mIsHideModel = false;
        protected bool mForceHide = false;
        /// <summary>
        /// This initializer runs before subclass constructors, which can overwrite it with their
        /// own distances, as the battle flag and battle mine do.
        /// </summary>
        protected float HideModel_Dist = DataContainer.Instance.getConstCfg().DistHideModelDyObj;
        //该掉落是否为闪闪发光的
        protected DYOBJ_GATHERSTATE mGatherState = DYOBJ_GATHERSTATE.GatherState_None;
        GameObject mFX_CanBeGather = null;
        GameObject mFX_Gathered = null;
        /// <summary>
        /// Seconds the gathered effect has been active; PlayGatherEndFX resets it.
        /// </summary>
        private float lastUpadteTime = 0f;

        protected PlayerHeadPanel mHeaderPanel = null;

        public DYOBJ_TYPE DyObjType
        {
            get { return mDyObjType; }
        }

        public ulong ID
        {
            get { return mID; }
            set { mID = value; }
        }
        public int TID
        {
            get { return mTID; }
            set { mTID = value; }
        }
        public string Name
        {
            get { return mName; }
        }
        public static bool ForceAllHide
        {
            get { return mForceAllHide; }
            set { mForceAllHide = value; }
        }
        /// <summary>
        /// The private setter does nothing, so Model always returns mCharacter unless a subclass
        /// overrides it.
        /// </summary>
        public virtual Character Model
        {
            get
            {
                return mCharacter;
            }
            private set
            {
            }
        }
        public PlaySound GetPlaySound()
        {
            if (Model != null)
            {
                return Model.GetPlaySound();
            }
            return null;
        }
        public Transform RootTran
        {
            get
            {
                return _mRootTran;
            }
        }
        public virtual GameObject RootObject
        {
            get { return mRootGameObject; }
            private set
            { }
        }
        public virtual float TouchRadius
        {
            get { return mTouchRadius; }
            set { mTouchRadius = value; }
        }
        public virtual Vector3 ServerPos
        {
            get { return mServerPos; }
            set { mServerPos = value; }
        }
        public virtual float DistToHost
        {
            get { return mDistToHost; }
        }
        public bool IsHideModel
        {
            get { return mIsHideModel; }
            set { mIsHideModel = value; }
        }
        public bool ForceHide
        {
            // True when either the global flag or this object's own flag is set; the setter writes
            // only the object's own flag.
            get { return mForceAllHide || mForceHide; }
            set { mForceHide = value; }
        }

        /// <summary>
        /// 外部需要也能隐藏，不然3d场景陈列界面会和3d角色的名字重叠
        /// </summary>
        public bool IsModelHide
        {
            get { return ForceHide || this.IsHideModel; }
        }
        /// <summary>
        /// Battle flags count as mines, so FindMineNearHost can return them.
        /// </summary>
        public bool IsMine
        {
            get
            {
                return mDyObjType == DYOBJ_TYPE.MINE 
                    || mDyObjType == DYOBJ_TYPE.BATTLE_MINE
                    || mDyObjType == DYOBJ_TYPE.BATTLE_FLAG;
            }
        }
        public bool IsGodWeapon
        {
            get
            {
                return mDyObjType == DYOBJ_TYPE.GOD_WEAPON;
            }
        }

        public bool IsStrongPoint
        {
            get
            {
                return mDyObjType == DYOBJ_TYPE.STRONGPOINT_FLAG;
            }
        }

        public bool IsBattleFlag
        {
            get
            {
                return mDyObjType == DYOBJ_TYPE.BATTLE_FLAG;
            }
        }
        public bool IsSceneObj
        {
            get
            {
                return mDyObjType == DYOBJ_TYPE.SCENE_OBJ;
            }
        }

        public bool IsTreasureBox
        {
            get
            {
                return mDyObjType == DYOBJ_TYPE.TREASURE_BOX;
            }
        }

        public bool IsInstGate
        {
            get
            {
                return mDyObjType == DYOBJ_TYPE.INST_GATE;
            }
        }

        public DYOBJ_GATHERSTATE GatherState
        {
            get { return mGatherState; }
            set { mGatherState = value; }
        }
        /// <summary>
        /// Returns the panel to the pool under the name "pate_top", disposes the model, destroys
        /// the root with a delay and removes the culling bound by ID; fields are nulled so a second
        /// call skips the parts already released.
        /// </summary>
        public virtual void Dispose()
        {
            if (mHeaderPanel != null && mHeaderPanel.gameObject)
			{
                Bean<ResourceMan>.Instance.RecycleObject("pate_top", mHeaderPanel.gameObject, false);
                mHeaderPanel = null;
			}

            if (mCharacter != null)
            {
                mCharacter.Dispose();
                mCharacter = null;
            }

            if (mRootGameObject)
            {
                Bean<ResourceMan>.Instance.DelayDestroy(mRootGameObject);
                mRootGameObject = null;
                _mRootTran = null;
            }

            CullManager.Instance.RemoveBound(this.ID);
        }

        /// <summary>
        /// Returns false when no root object was created; the model loads later, so true does not
        /// mean the model is ready.
        /// </summary>
        public virtual bool Init(MatterShowInfo info)
        {
            mRootGameObject = Util.CreateGameObject("dynObj_" + info.base_info.matterid, info.base_info.matterid, (int)ACTOR_LAYER.LAYER_DROP);
            _mRootTran = mRootGameObject.transform;

            if (mRootGameObject == null)
            {
                return false;
            }

            // Depends on Singleton<Game>.Instance.DyObjectMan existing, because the parent
            // container comes from it.
            RootTran.parent = Singleton<Game>.Instance.DyObjectMan.GetDynamicContainer().transform;
            SetInfo(info);

            // The model starts hidden; InitGameObjectState and Update later show it according to
            // distance and the force-hide flags.
            mCharacter = Character.CreateCharacterClass(mRootGameObject);
            mCharacter.Show(false);
            LoadSkeleton();

            // Registers a culling bound of radius 1.5 at the grounded position; Update moves it
            // each frame and Dispose removes it.
            CullManager.Instance.RegisterBound(this.ID, this.GetPos(), 1.5f);

            return true;
        }

        /// <summary>
        /// Re-runs the ground correction on mServerPos and moves the root there, passing false so
        /// SetPos does not correct a second time.
        /// </summary>
        public void OnEnterGameWorld()
        {
            mServerPos = CalculatePositionAt(mServerPos);
            SetPos(mServerPos, false);
        }

        protected void LoadSkeleton()
        {
			// Objects with no model name, such as the king marker, return here, so the load
			// callback and its two methods never run for them.
			if (mCharacter == null || string.IsNullOrEmpty(mModelName)) {
				return;
            }

			// Order in the callback matters: state setup first, then OnAllResourceReady, whose
			// base version hides the model again until the next Update decides visibility.
			mCharacter.LoadSingleModel(mModelName, (obj) => {
				InitGameObjectState();
				OnAllResourceReady();
			});
        }
        protected virtual void OnAllResourceReady()
        {
            if (mCharacter != null)
            {
                mCharacter.Show(false);
            }
        }
        protected virtual void SetInfo(MatterShowInfo info)
        {
            // Position is ground-corrected once here, so SetPos is told not to correct it again.
            mServerPos = CalculatePositionAt(new Vector3(info.base_info.posX, info.base_info.posY, info.base_info.posZ));
            SetPos(mServerPos, false);
            // The direction arrives compressed; SetDirection ignores decoded vectors whose squared
            // length is 0.01 or less.
            SetDirection(MathUtil.DecompressDirH(info.base_info.dir));
            mID = info.base_info.matterid;
            mTID = info.base_info.templid;
        }

        /// <summary>
        /// Base check only: true when a model with an Animator exists; the shown callers ignore the
        /// result.
        /// </summary>
        public virtual bool InitAnimatorState()
        {
            if (mCharacter == null || mCharacter.Animator == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Distance here is measured from mServerPos, while Update later measures from the current
        /// root position.
        /// </summary>
        protected virtual void InitGameObjectState()
        {
            //distance 
            if (Singleton<Game>.Instance.GetHostPlayer() != null)
            {
                mDistToHost = Vector3.Distance(Singleton<Game>.Instance.GetHostPlayer().GetPos(), mServerPos);
            }

            mIsHideModel = mDistToHost > HideModel_Dist;

            //show modle
            if (mCharacter != null)
            {
                mCharacter.Show(!IsModelHide);
            }

            GameObject dyObj = mCharacter.gameObject;
            if (dyObj != null)
            {
                //adjust local
                dyObj.layer = (int)ACTOR_LAYER.LAYER_DROP;
                Transform dyObjTrans = dyObj.transform;
                dyObjTrans.localPosition = Vector3.zero;
                dyObjTrans.localScale = Vector3.one;
                dyObjTrans.localRotation = Quaternion.identity;

                // Both effect children are switched off at load; UpdateCanbeGather and
                // PlayGatherEndFX switch them on later.
                this.mFX_CanBeGather = Util.FindChild(dyObj, "FX_CanBeGather");
                if (this.mFX_CanBeGather != null && this.mFX_CanBeGather.activeSelf)
                {
                    this.mFX_CanBeGather.SetActive(false);
                }

                this.mFX_Gathered = Util.FindChild(dyObj, "FX_Gathered");
                if(this.mFX_Gathered != null && this.mFX_Gathered.activeSelf)
                {
                    this.mFX_Gathered.SetActive(false);
                }
            }
        }

        public virtual Vector3 CalculatePositionAt(Vector3 pos)
        {
            return Util.GetGroundPos(pos, false);
        }

        /// <summary>
        /// Corrects to ground by default; Init and OnEnterGameWorld pass false because their
        /// position is already corrected.
        /// </summary>
        public void SetPos(Vector3 pos, bool correctGround = true)
        {
            if (correctGround)
            {
                pos = Util.GetGroundPos(pos, false);
            }
            RootTran.position = pos;
        }
        public Vector3 GetPos()
        {
            return RootTran.position;
        }

        public void SetDirection(Vector3 dir)
        {
            if (RootTran != null)
            {
                // Tiny or zero directions keep the previous facing: a decoded (0.05, 0, 0) has
                // sqrMagnitude 0.0025 and is ignored.
                if (dir.sqrMagnitude > 0.01f)
                {
                    RootTran.forward = dir;
                }
            }
        }

        /// <summary>
        /// Without a host player the last stored distance is kept. The model's visibility is
        /// reapplied every frame, and the culling bound is moved after the render updates.
        /// </summary>
        public virtual void Update(float deltaTime)
        {
            if (Singleton<Game>.Instance.GetHostPlayer() != null)
            {
                mDistToHost = Vector3.Distance(Singleton<Game>.Instance.GetHostPlayer().GetPos(), GetPos());
            }
            mIsHideModel = mDistToHost > HideModel_Dist;
            if (mCharacter != null)
            {
                mCharacter.Show(!IsModelHide);
                mCharacter.Update();
            }

            UpdateRender(deltaTime);

            CullManager.Instance.UpdateBound(this.ID, this.GetPos());
        }

        public virtual void LateUpdate()
		{
            if (mCharacter != null)
            {
                mCharacter.LateUpdate();
            }
        }

        protected void UpdateRender(float deltaTime)
        {
            UpdateTitle();
            UpdateCanbeGather();
            UpdategatherFX(deltaTime);
        }

        // 掉落闪闪发光检查
        protected void UpdateCanbeGather()
        {
            if (this.mFX_CanBeGather == null)
                return;

            // Glows only in the CanCapture and NotHaveItem states; SetActive is called only when
            // the wanted state differs from the current one.
            bool bPlayFx = mGatherState == DYOBJ_GATHERSTATE.GatherState_CanCapture || mGatherState == DYOBJ_GATHERSTATE.GatherState_NotHaveItem;

            if (this.mFX_CanBeGather.activeSelf != bPlayFx)
            {
                this.mFX_CanBeGather.SetActive(bPlayFx);
            }
        }

        // 采集特效
        public void PlayGatherEndFX()
        {
            // Restarts the five-second timer and activates the effect; UpdategatherFX switches it
            // off again.
            if (this.mFX_Gathered != null)
            {
                if (!this.mFX_Gathered.activeSelf)
                {
                    this.mFX_Gathered.SetActive(false);
                }
                this.lastUpadteTime = 0f;
                this.mFX_Gathered.SetActive(true);
            }
        }

        /// <summary>
        /// 5秒钟之后让特效消失掉
        /// </summary>
        /// <param name="deltaTime"></param>
        private void UpdategatherFX(float deltaTime)
        {
            if (this.mFX_Gathered != null && this.mFX_Gathered.activeSelf)
            {
                // The timer is checked before deltaTime is added, so with 1 s frames the effect is
                // switched off on the sixth frame after activation.
                if (this.lastUpadteTime >= 5.0f)
                {
                    this.lastUpadteTime = 0f;
                    this.mFX_Gathered.SetActive(false);
                }
                this.lastUpadteTime += deltaTime;
            }
        }




        /// <summary>
        /// Reapplies panel visibility every frame so setting changes show up without any event,
        /// then updates the panel's rotation and scale.
        /// </summary>
        protected virtual void UpdateTitle()
        {
            if (mHeaderPanel != null)
            {
                mHeaderPanel.Show(IsDyObjHeaderVisiable());
                mHeaderPanel.UpdateRotationAndScale();
            }
        }

        /// <summary>
        /// Hidden when the game setting hides titles or when ForceHide is on; the king marker
        /// overrides this to stay visible.
        /// </summary>
        public virtual bool IsDyObjHeaderVisiable()
        {
            return !Bean<Config>.Instance.GameSetting.HideTitle && !ForceHide;
        }

    }
}
