/*
 * Sets up a pooled monster NPC from server show info and a monster config row, and clears it again
 * for reuse. Init looks up the config by template id, then reuses or creates the root GameObject
 * and adds any missing components. It copies config values into NPC state, puts the work manager
 * into STAND, and registers non-boss monsters with the cull manager. OnRecycle undoes this: it
 * removes the cull bound, finishes all work, zeroes the fields, resets the effect components and
 * returns the character, header and HUD objects to the resource manager, so a later Init on the
 * same instance starts clean.
 */
using GNET;

using UnityEngine;

namespace EvteVex {
	/// <summary>
	/// 游戏角色种类
	/// </summary>
	public class NPCMonster : NPC, IRecycleable
	{
		/// <summary>
		/// Pool key for this class; it is the same string NPCManager passes when it takes monsters
		/// from the pool and returns them.
		/// </summary>
		public const string MONSTER_CLASS_NAME = "NpcMonster_Class";
        /// <summary>
        /// Read from the resource manager on every access; it is not stored per instance.
        /// </summary>
        public float CacheTime { get { return Bean<ResourceMan>.Instance.CacheTime; } }
        public float RecycleTime { get; set; }

        public NPCMonster()
        {
            mNPCType = NPC_TYPE.MONSTER;
        }

        public override void Dispose()
        {
            base.Dispose();
        }

		public override bool Init(ref NpcShowInfo info) 
		{
            // Init needs a config row. If the row is missing, it asserts and then returns false,
            // and the manager disposes the instance.
            mNPCCfg = DataContainer.Instance.getsys_monsterById(info.base_info.templid);
            Global.Assert(mNPCCfg != null);
            if (mNPCCfg == null)
                return false;

            SetModelName();


            // Stored as reciprocals so later code can multiply instead of divide; for example, a
            // model_speed of 2 gives 0.5.
            ModelSpeedRecip = 1.0f / (float)mNPCCfg.model_speed;
            ModelSpeedFightRecip = 1.0f / (float)mNPCCfg.model_speed_fight;

			// A recycled instance keeps its root object, so Init only renames it and updates the
			// id on its ObjectIdentifier instead of creating a new one.
			if (mRootGameObject == null) {
				mRootGameObject = Util.CreateGameObject("npc_"+info.base_info.npcid, info.base_info.npcid, (int)Const.Layer.npc, true);
			}
			else
			{
                mRootGameObject.name = "npc_" + info.base_info.npcid;
				ObjectIdentifier objid = mRootGameObject.GetComponent<ObjectIdentifier>();
				if (objid)
				{
					objid.m_iID = info.base_info.npcid;
				}
			}
			_mRootTran = mRootGameObject.transform;
			if (mRootGameObject == null ) {return false;}

			// Create the collision sphere used to select the npc
			if (mSelectionCollider == null) {
				// Created once per instance and kept across recycling, parented to the root with
				// an identity local transform.
				GameObject sel = Util.CreateGameObject( "Selection", 0, (int)Const.Layer.selection, true);
				Transform selTrans = sel.transform;
				selTrans.parent = mRootTran;
				selTrans.localPosition = Vector3.zero;
				selTrans.localScale = Vector3.one;
				selTrans.localRotation = Quaternion.identity;

				mSelectionCollider = sel.AddComponent<CapsuleCollider>();
				mSelectionCollider.isTrigger = true;
            }

			// The root is re-parented on every Init because GetNpcContainer creates the container
			// lazily.
			mRootTran.parent = Game.Instance.NPCMan.GetNpcContainer().transform;

			// 逻辑
			Name = mNPCCfg.monster_name;
			mFlyParam = mNPCCfg.click_fly_pram2;
			mTalkSoundName = mNPCCfg.talk_sound;
			Level = mNPCCfg.monster_level;
			AppellationName = mNPCCfg.appellation;
            mIsBoss = mNPCCfg.if_boss == 1;

			// A monster counts as captured when a catch-monster row exists for its config id.
			mIsCaptured = DataContainer.Instance.getCatchMonsterById(mNPCCfg.id) != null;

            // When no AI row exists, retention time keeps the 0 that OnRecycle set.
            PrimaryAi ai = DataContainer.Instance.getPrimaryAiById(mNPCCfg.basic_strategy);
            if (ai != null)
                mRetention_time = ai.retention_time;

			mController = mRootGameObject.GetComponent<CharacterController>();

			if (mController == null) {
				mController = mRootGameObject.AddComponent<CharacterController>();
				if (mController == null) { return false; }
				mController.skinWidth = 0.01f; // You can't climb a slope over 20 degrees unless you reduce the Skin Width to 0.01. Raising the amount of critters further doesn't improve this.		
			}
			// Disabled on every Init, including when the controller already existed from an
			// earlier use.
			mController.enabled = false;

			mMotor = mRootGameObject.GetComponent<CharacterMotorController>();
			if (mMotor == null)
			{
				mMotor = mRootGameObject.AddComponent<CharacterMotorController>();
				if (mMotor == null) { return false; }
			}

				// Each effect component is fetched or added only once. A reused root keeps these
				// components, and OnRecycle only resets them.
				mMatEffect = mRootGameObject.GetComponent<ChangeMatEffect>();
				if ( mMatEffect == null ) {
					mMatEffect = mRootGameObject.AddComponent<ChangeMatEffect>();
				}

				mScalarRender = mRootGameObject.GetComponent<ScalarEffect>();
				if ( mScalarRender == null ) {
					mScalarRender = mRootGameObject.AddComponent<ScalarEffect>();
				}

				mGhostEffectRenderer = mRootGameObject.GetComponent<GhostEffectRenderer>();
				if ( mGhostEffectRenderer == null ) {
					mGhostEffectRenderer = mRootGameObject.AddComponent<GhostEffectRenderer>();
				}
				
				mDeathEffectRender = mRootGameObject.GetComponent<NpcDeathRenderer>();
				if ( mDeathEffectRender == null ) {
					mDeathEffectRender = mRootGameObject.AddComponent<NpcDeathRenderer>();
				}

			SetNPCInfo( info );

			mTouchRadius = mNPCCfg.model_radius;

            if (Game.Instance.GetHostPlayer() != null)
            {
                // Uses the server position, not the transform. The distance stays 0 when there is
                // no host player.
                mDistToHost = Vector3.Distance(Game.Instance.GetHostPlayer().GetPos(), mServerPos);
            }
           
            // 工作
            if (mWorkMan == null)
                mWorkMan = new NPCWorkManager(this);
            else
                mWorkMan.ResetHost(this);
            // A reused work manager is pointed back at this instance first and then moved to STAND
            // at PRIORITY_0.
            mWorkMan.TryTransferTo(NPC_WORK.STAND, NPC_WORK_PRI.PRIORITY_0);

            mIDNormalAttack = (int)mNPCCfg.default_skills;

            // A character object is created on each Init, and OnRecycle returns it to the pool
            // under Character_Class.
            mCharacter = Character.CreateCharacterClass(mRootGameObject);
            mCharacter.Show(false);

			CreateDefaultNpcHeader();
           
			LoadSkeleton();

			if ( !mRootGameObject.activeSelf )
				mRootGameObject.SetActive(true);

            // Bosses are not registered here, and OnRecycle skips them in the same way, so
            // RemoveBound is only called for ids that were registered.
            if (!IsBoss)
                CullManager.Instance.RegisterBound(NpcID, GetPos(), 1.5f);

            // A shadow is added only when other shadows are shown and the model is not the one
            // named here. Otherwise any shadow component left from an earlier use is destroyed.
            if (!Bean<Config>.Instance.GameSetting.HideOtherShadow && mModelName != "kuang_jinbidui_01")
            {
                mShadowRender = mRootGameObject.GetComponent<PlayerShadowRender>();
                if (mShadowRender == null)
                {
                    mShadowRender = mRootGameObject.AddComponent<PlayerShadowRender>();
                }
            }
            else if (mShadowRender != null)
            {
                GameObject.Destroy(mShadowRender);
                mShadowRender = null;
            }

			return true;
		}
		#region Query
		protected override void InitGameObjectState()
		{
			base.InitGameObjectState();
		}
		public override bool IsPlayerHeaderVisiable()
		{
            HostPlayer player = Game.Instance.GetHostPlayer();

		    // With no host, no behavior agent, or an agent that reports being in an instance, only
		    // the base rule and sneak hiding apply. Otherwise the host's selected target always
		    // shows its header, even while sneak-hidden.
		    if (player == null || player.BehaviorAgent == null || player.BehaviorAgent.HangIsInInstance())
				return base.IsPlayerHeaderVisiable() && !IsSneakHide;
            else
            {
                bool selTarget = (player.SelTargetID == NpcID);
                return (base.IsPlayerHeaderVisiable() && !IsSneakHide) || selTarget;
            }
		}
		#endregion

		#region 对象池接口
		/// <summary>
		/// Clears every piece of state that Init would otherwise carry over from the previous
		/// monster into the next one.
		/// </summary>
		public void OnRecycle()
		{
            if (!IsBoss)
            {
                CullManager.Instance.RemoveBound(NpcID);
            }

            if (mWorkMan != null)
                mWorkMan.FinishAllWork();

			mID			        = 0;
			mTID		        = 0;
			mName				= string.Empty;
			mFlyParam			= 0;
			mTalkSoundName		= string.Empty;
			mAppellationName	= string.Empty;
			mLevel		        = 0;
			mIsBoss				= false;
			mHP			        = 0;
			mMaxHP		        = 0;
			mMP			        = 0;
			mMaxMP		        = 0;
			mExp		        = 0;
			SetBuffGfxState(0);
			mIsWeaponReady		= false;
			mProfession	        = 0;
			mRetention_time		= 0;
            mIsFighting = false;

			if (mScalarRender != null)
				mScalarRender.Reset();
			if ( mWarningRender != null ) {
				mWarningRender.Dispose();
				mWarningRender = null;
			}

			if ( mMatEffect != null ) {
				mMatEffect.Reset();
			}

			if ( mGhostEffectRenderer != null ) {
				mGhostEffectRenderer.Reset();
			}

            if (mShadowRender != null)
            {
                mShadowRender.Reset();
            }

            if (mDeathEffectRender != null)
            {
                mDeathEffectRender.Reset();
            }

			if (mCharacter != null)
			{
                // The character goes back to its own pool, and the next Init creates a new one.
                Bean<ResourceMan>.Instance.RecycleDisposable<Character>("Character_Class", mCharacter);
			    mCharacter = null;
			}

			// NPC网络属性
			mTouchRadius		= 0f;
			mServerPos			= Vector3.zero;
			mDistToHost			= 0f;
			mIsHideModel		= false;
			mIsSneakHide		= false;
			mForceHide			= false;
			mIsCaptured			= false;
            mIsCanCaptured 		= false;
			mIDNormalAttack		= 0;
			mCamp		        = 0;
            mEnemyCamp          = 0;
            mCountry		    = 0;

			mModelName			= string.Empty;
			mCastingSkillID		= 0;

			if ( mHeaderPanel != null && mHeaderPanel.gameObject != null )
			{
				Bean<ResourceMan>.Instance.RecycleObject( "pate_top", mHeaderPanel.gameObject, false ); 
				mHeaderPanel = null;
            }

            // Each HUD object is returned under its own type name. The list is then cleared so a
            // second recycle does not return the same objects again.
            for (int i = 0; i < m_HudObjects.Count; ++i)
            {
                GUIHudObject oldhudObject = m_HudObjects[i];
                Bean<ResourceMan>.Instance.RecycleDisposable<GUIHudObject>(oldhudObject.TYPE_NAME, oldhudObject);
            }
            m_HudObjects.Clear();

			if ( null != mHeaderPanelGuide ) {
                Bean<ResourceMan>.Instance.RecycleObject(mHeaderPanelGuide.GetPrefabName(), mHeaderPanelGuide.gameObject, false ); 
				mHeaderPanelGuide = null;
			}

			// A positive id means a speech timer is still registered, so it is removed before this
			// instance is reused.
			if ( mSpeachTimer > 0 ) {
				TimeMan.RemoveTimer(mSpeachTimer);
				mSpeachTimer = 0;
			}

			mIsDestoryHpg = false;

			mSpeachTimer		= 0;
			// The config is cleared here, so Init must reload it before anything reads mNPCCfg.
			mNPCCfg            = null;

            mForbidMask = 0;
            mKilledSection = 0;
            mKilledSkill = 0;
		}

		/// <summary>
		/// Nothing runs on reuse because all setup happens in Init.
		/// </summary>
		public void OnReuse()
		{

		}
		#endregion

	};
}
