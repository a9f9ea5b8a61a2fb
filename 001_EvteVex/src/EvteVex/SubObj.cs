/*
 * Runs one client-side bullet or sub-object from spawn to removal. Init builds a root GameObject
 * with a CharacterController and motor under the shared container. SetSubObjInfo turns the
 * server's show info into a SUBOBJ_INFO motion state, and the model loads asynchronously before
 * visibility and collider setup run. Each frame, Update advances the work manager, livedTime, the
 * motion in UpdateMove and the disappear countdown. Motion combines a straight or pursuing track
 * with an optional orbit around the moving track point, and when a track ends HandleMoveEnd picks
 * death, staying or returning to the owner. Death starts a countdown that the manager polls
 * through ShouldDisappear before disposing the object.
 */
using UnityEngine;
using System.Collections.Generic;
using DFSkill;
namespace EvteVex
{
	public class SubObj
	{
		/// <summary>
		/// Per-instance motion state, rebuilt by SetSubObjInfo. livedTime drives both the speed
		/// ramp and the orbit angle and radius, so everything is computed from elapsed time rather
		/// than accumulated per frame.
		/// </summary>
		public class SUBOBJ_INFO
		{
			public ulong    ownerID;		// 场景子物体的开始运动起点
			/// <summary>
			/// When targetID equals ownerID the object is flying back to its owner. In that case
			/// reaching the target ends in SetDead instead of a stay.
			/// </summary>
			public ulong    targetID;		// 场景子物体的运动终点
			public float     initSpeed;		// 子物体开始运动时的初速度
			public Vector3  linearCurPos;	// 开始朝方向运动的时候的起始点
			public float     linearCurSpeed;// 当前的速度，初速度+加速度*时间
			public float     linearMoveDist;// 从开始沿m_MoveDir方向移动至今的距离
			public float     livedTime;		// 从产生到死亡经过的时间,单位：s
			public Vector3  circleCenter;	// 旋转中心

			public float     circleInitRadius;	// 初始半径
			public float     circleInitYaw;		// 初始角度
			public Vector3  dir;			// 方向
				
			/// <summary>
			/// Seconds until the speed reaches max_speed (positive acceleration) or min_speed
			/// (negative). It stays 0 when no ramp applies, so UpdateMove jumps straight to the
			/// limit speed on the first frame.
			/// </summary>
			public float velAccTime;		// 速度增加持续的时间

			public SUBOBJ_INFO()
			{}		
		}

		protected ulong mID;	// 子物体(子弹)的ID
		protected int mTID;	// 子物体(子弹)的TID,子弹结构见 sys_monster.txt	
		/// <summary>
		/// Bit set of GNET.AO_STATE flags; only the death bit is read, through IsDead.
		/// </summary>
		protected ulong mState;	// 子物体(子弹)的状态
		
		protected Character mCharacter;
		protected GameObject mRootGameObject;
		private Transform _mRootTran;
		private CharacterMotorController mMotor;
		public CharacterController mController;
		protected float mTouchRadius;
		protected bool mIsHideModel;
		private SubObjWorkManager mWorkMan;

		protected string mModelName;
		protected int mCastingSkillID;
		protected subObjCfg mSubObjCfg;		// subobject的配置

		private ulong mIDOwner;
		private ulong mIDTarget; 

		/// <summary>
		/// Advances only while CurCounter is above zero, which SetDead arranges. Once full,
		/// ShouldDisappear reports true and the manager removes the object.
		/// </summary>
		private Counter mCntDisappear;	// 倒计时物体消失(如果存货时间为0，则不消失)

		/// <summary>
		/// Paused unless a stay is running. While it runs, linear motion is frozen, and when it
		/// fills, HandleMoveEnd fires.
		/// </summary>
		private Counter mCntDelay;	// 延迟	

		private bool mIsMoving;			// 是否可以进行移动，如果关联了attr，则处于取属性中时，不进行移动
		private bool mIsLinearMoveStop;	// 沿直线移动的时候，是否已经停止

		/// <summary>
		/// Can change at runtime: the TO_OWNER reach action switches it to PURSUE_ROTATION.
		/// </summary>
		private MOVE_TYPE mMoveType;

		/// <summary>
		/// UpdateMove and MoveTo both rewrite this, so it holds the latest applied position and not
		/// only the server's.
		/// </summary>
		protected Vector3 mServerPos = Vector3.zero;	// 最后一次服务器同步位置

		public ulong SubObjID
		{
			get{ return mID; }
		}

		public int TID
		{
			get{ return mTID; }
		}

		public virtual Character ActiveCharacter
		{
			get { return mCharacter; }
			private set { }
		}

		public Unity.PlaySound GetPlaySound()
		{
			if (ActiveCharacter != null) {
				return ActiveCharacter.GetPlaySound ();
			}
			return null;
		}

		protected CharacterAnimatorController AnimatorCtrl
		{
			get 
			{
				if (mCharacter == null) 
				{
					return null;
				}
				return mCharacter.AnimatorCtrl;
			}
		}

		protected Transform mRootTran
		{
			get { return _mRootTran; }
		}

		public virtual GameObject RootObject
		{
			get { return mRootGameObject; }
			private set { }
		}

		public virtual CharacterMotorController Motor
		{
			get { return mMotor; }
			private set { }
		}

		public virtual CharacterController Controller
		{
			get { return mController; }
			private set { }
		}

		public virtual float TouchRadius
		{
			get	{ return mTouchRadius; }
			set { mTouchRadius = value; }
		}
		public virtual Vector3 ServerPos
		{
			get { return mServerPos; }
			set	{ mServerPos = value; }
		}
		public bool IsHideModel
		{
			get { return mIsHideModel; }
			set { mIsHideModel = value; }
		}
		public virtual SubObjWorkManager SubObjWorkMan
		{
            get { return mWorkMan; }
            private set { }
        }
		
		public virtual int CastingSkillID
		{
			get { return mCastingSkillID; }
		}

		public SUBOBJ_INFO ObjInfo { get; set; }

		public enum MOVE_TYPE
	    {
	        ROTATION,           //只有自旋，
	        DIRECTION_ROTATION, //直线运动，若有旋转中心则整体转
	        PURSUE_ROTATION,    //自身跟踪目标的运动
	    };

		public enum REACH_ACTION
		{
			DISAPPEAR,	// 消失
			STAY,		// 停留（吸附）
			TO_OWNER,	// 飞回自己
		};

		public SubObj()
		{
			mID = 0;
			mCastingSkillID = 0;
			mCntDisappear = new Counter();
			// This period is replaced by the config's disappear_time in SetDead before any
			// counting starts.
			mCntDisappear.Period = 5000U;

			mCntDelay = new Counter();
			// Starting paused lets linear motion run from the first frame, unless SetSubObjInfo
			// resumes a stay that is already under way.
			mCntDelay.Pause = true;
		}

		public virtual void Dispose()
		{
			if (mCharacter != null) 
			{
				// The Character goes back to the pool under the "Character_Class" key rather than
				// being destroyed.
				Bean<ResourceMan>.Instance.RecycleDisposable<Character>("Character_Class",mCharacter);
				mCharacter = null;
			}
			
			if (mRootGameObject) 
			{
				// The cached transform is cleared with the root, so later GetPos, SetPos and
				// SetDirection calls see no root and do nothing.
				Bean<ResourceMan>.Instance.DelayDestroy(mRootGameObject);
				mRootGameObject = null;
				_mRootTran = null;
			}
		}

		// 继承类需要继续初始化功能的，在这个函数最后调用，注意用户设置的数据是否会被清除
		public virtual bool Init(ref GNET.S2C.BulletShowInfo info) 
		{
			// The server's template id selects the config. Without it Init fails, and CreateSubObj
			// then disposes the half-built object.
			mSubObjCfg = DataContainer.Instance.getSubObjById(info.base_info.templid);
			Global.Assert(mSubObjCfg != null);
			if (mSubObjCfg == null) {
				return false;
			}

			mRootGameObject = Util.CreateGameObject("subObj_" + info.base_info.bulletid, info.base_info.bulletid, 16);
			_mRootTran = mRootGameObject.transform;
	  		if(mRootGameObject == null)
                return false;
			// Parenting under the manager's shared container means that destroying the container
			// in SubObjManager.Dispose takes this root with it.
			mRootTran.parent = Singleton<Game>.Instance.SubObjMan.GetSubObjContainer().transform;

			mController = mRootGameObject.GetComponent<CharacterController>();
	        if( null == mController ) 
			{
				mController = mRootGameObject.AddComponent<CharacterController>();
				if (mController == null) 
				{
					return false;
				}
				// The skin width is only set when the controller is added here, not when one
				// already exists on the object.
				mController.skinWidth = 0.01f;
			}

			mMotor = mRootGameObject.AddComponent<CharacterMotorController>();
			if (mMotor == null) 
			{
				return false;
			}

			// Needs mSubObjCfg and the root transform already in place, because it positions and
			// orients the object through SetPos and SetDirection.
			SetSubObjInfo(info);
			mTouchRadius = mSubObjCfg.touchRadius;

			mWorkMan = new SubObjWorkManager(this);
			// Every sub-object starts in the STAND work. MoveTo later asks the manager to transfer
			// to MOVETOPOS.
			mWorkMan.StartWork_p0(mWorkMan.CreateWork(SUBOBJ_WORK.STAND));

            // The Character is created hidden. SetModelName must run before LoadSkeleton because
            // LoadSkeleton loads whatever mModelName holds.
            mCharacter = Character.CreateCharacterClass(mRootGameObject);
			mCharacter.Show(false);

			SetModelName();
			LoadSkeleton();

			if (!mRootGameObject.activeSelf) {
				mRootGameObject.SetActive (true);
			}
			return true;
		}

		//设置模型名字，中途如果有需求可能变身的，可以用
		protected virtual void SetModelName()
		{
			// Virtual so that a derived type can load a different model; it is called during Init
			// and may be called again.
			mModelName = mSubObjCfg.model;
		}

		public void OnEnterGameWorld()
		{
		}

	    protected void LoadSkeleton()
	    {
			if (mCharacter == null || mSubObjCfg == null) 
			{
				return;
			}

			// The callback runs once the model is ready. Visibility, animator and collider setup
			// wait for it, and only then is the birth action played.
			mCharacter.LoadSingleModel(mModelName, (Character obj) =>
			{
				InitGameObjectState();
				OnAllResourceReady();
			});
	    }

	    protected void OnAllResourceReady()
	    {
			if (mCharacter != null) 
			{
				// Kept hidden here. The next Update call applies mIsHideModel through Show.
				mCharacter.Show(false);
			}

	        // Death can arrive before the asynchronous model load finishes, so the birth action is
	        // skipped for an object that is already dead.
	        if(!IsDead())
	        	PlaySimpleAction(SIMPLE_ACTION.ACT_BORN);
	    }

		// 根据SubObjectCreate(...)\SubObjPositionUpdate(...)，设置该子物体需要的信息
		protected void SetSubObjInfo(GNET.S2C.BulletShowInfo info)
		{
			mID = info.base_info.bulletid;

			ObjInfo = new SUBOBJ_INFO();
			ObjInfo.ownerID = info.base_info.ownerid;
			ObjInfo.targetID = info.base_info.targetid;
			ObjInfo.livedTime = 0;

			mMoveType = (MOVE_TYPE)mSubObjCfg.moveType;
			// A straight-line object aimed at its own owner is treated as a pursuer. This makes it
			// track the owner's moving position and die on arrival.
			if (mSubObjCfg.moveType == (byte)MOVE_TYPE.DIRECTION_ROTATION && ObjInfo.targetID == ObjInfo.ownerID)
			{
				mMoveType = MOVE_TYPE.PURSUE_ROTATION;
			}

			ObjInfo.initSpeed = info.base_info.speed;
			ObjInfo.linearCurSpeed = ObjInfo.initSpeed;
			ObjInfo.linearMoveDist = info.base_info.moveDistance;
			// Ramp length example: initSpeed 2, max_speed 10, acceleration 4 gives (10-2)/4 = 2 s.
			// With initSpeed 10, min_speed 4 and acceleration -3 it is (4-10)/-3 = 2 s.
			if (mMoveType != MOVE_TYPE.ROTATION && !MathUtil.IsFloatEqual(mSubObjCfg.acceleration, 0f)
				)
			{
				if (mSubObjCfg.acceleration > 0f)
				{
					if (ObjInfo.initSpeed < mSubObjCfg.max_speed)
					{
						ObjInfo.velAccTime = (mSubObjCfg.max_speed - ObjInfo.initSpeed) / mSubObjCfg.acceleration;
					}
				}
				else
				{
					if (ObjInfo.initSpeed > mSubObjCfg.min_speed)
					{
						ObjInfo.velAccTime = (mSubObjCfg.min_speed - ObjInfo.initSpeed) / mSubObjCfg.acceleration;
					}
				}
			}

			// Resumes a stay already in progress on the server: the delay counter runs with period
			// stay_time, starting from delayTime. This only happens when delayTime lies strictly
			// between 0 and stay_time.
			if (mSubObjCfg.stay_time > 0f && info.base_info.delayTime > 0f && info.base_info.delayTime < mSubObjCfg.stay_time)
			{
				mCntDelay.Pause = false;
				mCntDelay.Period = (uint)mSubObjCfg.stay_time;
				mCntDelay.CurCounter = (uint)info.base_info.delayTime;
			}

			ObjInfo.circleInitYaw = info.base_info.angle;
			ObjInfo.circleInitRadius = info.base_info.radius;
			
			// The server's center is snapped to ground height plus initHeight. Both the linear
			// track and the orbit center start from this point.
			Vector3 circlePos = info.base_info.center;
			circlePos = Util.GetGroundPos(circlePos, false);
			circlePos.y += mSubObjCfg.initHeight;
			ObjInfo.linearCurPos = circlePos;
			ObjInfo.circleCenter = circlePos;

			Vector3 pos = info.base_info.pos;
			// The server's y is discarded; the object is placed at ground height plus the
			// configured initHeight.
			pos.y = Util.GetGroundHeight(pos, false) + mSubObjCfg.initHeight;

			mServerPos = pos;
			SetPos(pos);
			// The direction arrives compressed into a horizontal heading and is decoded before the
			// object is faced along it.
			ObjInfo.dir = MathUtil.DecompressDirH(info.base_info.dir);
			SetDirection(ObjInfo.dir);

			LoadSkeleton();

			mIsLinearMoveStop = false;
			mIsMoving = true;
		}

		private bool ParseMoveParam()
		{
			if (mSubObjCfg == null) {
				return false;
			}
			return true; 
		}

		public bool InitAnimatorState()
		{
			if (mCharacter == null || mCharacter.Animator == null)
			{
				return false;
			}

			// AlwaysAnimate keeps the animator running even when the object is off-screen.
			mCharacter.Animator.cullingMode = AnimatorCullingMode.AlwaysAnimate;
			return true;
		}

		protected virtual void InitGameObjectState()
		{
			if (mCharacter == null || mRootGameObject == null) 
			{
				return;
			}

			// 初始化显隐
			// 根据场景物体的所有者，来设置显隐
			if (Global.ISPLAYERID(ObjInfo.ownerID)) 
			{
				// The host player's own sub-objects are shown. Other players' sub-objects follow
				// that player's hide flag, and NPC-owned ones follow the NPC. With an unknown
				// owner the current flag is kept.
				Player player = Singleton<Game>.Instance.PlayerMan.GetPlayer(ObjInfo.ownerID);
				if (player != null) 
				{
					if (player.IsHostPlayer())
					{
						mIsHideModel = false;
					}
					else 
					{
						mIsHideModel = ((ElsePlayer)player).IsHideModel;
					}
				}
			}
			else if (Global.ISNPCID(ObjInfo.ownerID)) 
			{
				NPC npc = Singleton<Game>.Instance.NPCMan.GetNPC(ObjInfo.ownerID);
				if (npc != null) 
				{
					mIsHideModel = npc.IsHideModel;
				}
			}
			if (mCharacter != null)
				mCharacter.Show(!mIsHideModel);

			InitAnimatorState();

			GameObject obj = mCharacter.gameObject;
			if(obj == null) 
				return;

	        mRootGameObject.layer = 16;
	        
	        // The model's capsule dimensions are copied into the root's CharacterController, and
	        // the capsule itself is disabled, so only the controller collides.
	        CapsuleCollider capsuleCollider = obj.GetComponent<CapsuleCollider>();
	        if( capsuleCollider && mController )
	        {
	        	mController.center = capsuleCollider.center;
				mController.height = capsuleCollider.height;
	         	mController.radius = capsuleCollider.radius;
	            capsuleCollider.enabled = false;
	        }
		}

		/// <summary>
		/// Order per frame: show and update the model, step the current work, advance livedTime,
		/// move, then advance the disappear countdown.
		/// </summary>
		public virtual void Update(float deltaTime)
		{
			if(mCharacter != null) 
			{
				mCharacter.Show(!mIsHideModel);
				mCharacter.Update();
			}
			
			if (mWorkMan != null)
			{
				SubObjWork cur = mWorkMan.GetCurWork ();
				if (cur != null) 
				{
					// A finished work is closed instead of updated; whatever work follows it is
					// first updated on the next frame.
					if (cur.IsFinished ()) 
					{
						mWorkMan.FinishCurWork(cur.GetWorkID ());
					}
					else 
					{
						cur.Update (deltaTime);
					}
				}
			}

			// Milliseconds are truncated: a 0.0166 s frame becomes 16 ms, and this value feeds the
			// movement distance and both counters.
			uint dwDeltaTime = (uint)(deltaTime * 1000f);

			// 更新subObject自己的时间
			ObjInfo.livedTime += deltaTime;	
			
			// 运动属性更新
			UpdateMove(dwDeltaTime);
			
			// 倒计时间更新（如果为0，表示本物体不消失）
			if (mCntDisappear.CurCounter > 0)
				mCntDisappear.IncCounter(dwDeltaTime);
			
			// 和拥有者、目标同步信息
			SyncPosDirWithOwnerAndTarget(dwDeltaTime);
		}

		public virtual void LateUpdate()
		{
			if(mCharacter != null) 
				mCharacter.LateUpdate();
		}	

		private bool UpdateMove(uint realDeltaTick)
		{
			// 看是否可以进行移动，如果关联了attr，则处于取属性中时，不进行移动
			if (mIsMoving == false)
				return true;

			// 延迟计数
	        if (!mCntDelay.Pause)
	        {
	        	// 停留时间结束，触发结束程序
		    	if (mCntDelay.IncCounter(realDeltaTick))
		    	{
		    		// Pausing before HandleMoveEnd ends the stay exactly once and lets linear
		    		// motion resume if the reach action allows it.
		    		mCntDelay.Pause = true;
		    		HandleMoveEnd();
		    	}
		    }

			Vector3 newPos = GetPos();
			bool bNeedDecartMove = false;
			bool bNeedRotation = false;
			// Every move type orbits. Only DIRECTION_ROTATION and PURSUE_ROTATION also move along
			// a track.
			switch (mMoveType)
			{
			case MOVE_TYPE.ROTATION:
				bNeedRotation = true;
				break;
			case MOVE_TYPE.DIRECTION_ROTATION:
				bNeedDecartMove = true;
				bNeedRotation = true;
				break;
			case MOVE_TYPE.PURSUE_ROTATION:
				bNeedDecartMove = true;
				bNeedRotation = true;
				break;
			default:
				break;
			}

			// linearMove
			if (bNeedDecartMove && mCntDelay.Pause)
			{
				// Once STAY sets this flag the track point stops advancing, but the ground snap
				// below still runs.
				if (!mIsLinearMoveStop)
				{
				
					/// 独立坐标系下移动
					
					// 更新速度
					float distMove = 0f;
					// Speed example: initSpeed 2, acceleration 4, livedTime 1.5 gives 8, clamped
					// to min_speed..max_speed. At 8 units/s, a 20 ms frame moves 8*20*0.001 =
					// 0.16.
					if (!MathUtil.IsFloatEqual(mSubObjCfg.acceleration, 0f))
					{
						if (ObjInfo.livedTime > ObjInfo.velAccTime)
						{
							if (mSubObjCfg.acceleration > 0f)
							{
								ObjInfo.linearCurSpeed = mSubObjCfg.max_speed;
							}
							else
							{
								ObjInfo.linearCurSpeed = mSubObjCfg.min_speed;
							}
						}
						else
						{
							ObjInfo.linearCurSpeed = ObjInfo.initSpeed + mSubObjCfg.acceleration * ObjInfo.livedTime;
							if (ObjInfo.linearCurSpeed < mSubObjCfg.min_speed)
							{
								ObjInfo.linearCurSpeed = mSubObjCfg.min_speed;
							}
							if (ObjInfo.linearCurSpeed > mSubObjCfg.max_speed)
							{
								ObjInfo.linearCurSpeed = mSubObjCfg.max_speed;
							}
						}
					}
					// 算移动距离
					distMove = ObjInfo.linearCurSpeed * (float)realDeltaTick * 0.001f;
					// 记总路程
					ObjInfo.linearMoveDist += distMove;
					if (mMoveType == MOVE_TYPE.DIRECTION_ROTATION)
					{
						// 默认移动
						ObjInfo.linearCurPos += ObjInfo.dir * distMove;
						// 有距离限制
						if (mSubObjCfg.directionMoveDist > 0f)
						{
							// Past the configured distance the object either starts a stay or ends
							// its move. Because linear motion is skipped while the stay runs, this
							// triggers once per stay.
							if (ObjInfo.linearMoveDist > mSubObjCfg.directionMoveDist)
							{
								if (mSubObjCfg.stay_time > 0f)
								{
									mCntDelay.Pause = false;
									mCntDelay.Period = (uint)mSubObjCfg.stay_time;
									mCntDelay.Reset(false);
								}
								else
								{
									HandleMoveEnd();
								}
							}
						}
					}
					else if (mMoveType == MOVE_TYPE.PURSUE_ROTATION)
					{
						float radius = 0f;
						Vector3 pos = new Vector3(0f, 0f, 0f);
						// If the pursued target can no longer be found, the object dies.
						if (!Util.GetTargetPosAndRad(ObjInfo.targetID, out pos, out radius))
						{
							// 目标不存在，撤销该子弹
							SetDead(true);
							return true;
						}
						// 获取目标位置
						Vector3 dir = pos - ObjInfo.linearCurPos;
						// Pursuit is horizontal only; height comes from the ground snap below.
						dir.y = 0;
						// Move位移
						ObjInfo.linearCurPos += dir.normalized * distMove;
						// The distance is measured from the position before this step. Arrival
						// happens when the object is inside the target radius or when the step
						// covers the gap: 0.5 units away (0.25 squared) with a 0.6 step (0.36
						// squared) counts as arrived.
						float sqrLenDir = dir.sqrMagnitude;
						// 看di是否接近到目标，接近则处理
						if (sqrLenDir < radius * radius || distMove*distMove >= sqrLenDir )
						{
							// 已经不动了，看下有没有停留时间
							if (ObjInfo.targetID == ObjInfo.ownerID)
							{
								// Returning to the owner ends in death, never in a stay.
								SetDead(true);
							}
							else if(mSubObjCfg.stay_time > 0f)
							{
								mCntDelay.Pause = false;
								mCntDelay.Period = (uint)mSubObjCfg.stay_time;
								mCntDelay.Reset(false);
							}
							else
							{
								HandleMoveEnd();
							}
						}
					}
					else
					{
					}
				}
				// 根据地面高度计算y值
				float height = 0;
				// Whenever y differs from the ground height, it is reset to ground height plus
				// initHeight.
				height = Util.GetGroundHeight(ObjInfo.linearCurPos, false);
				if(!MathUtil.IsFloatEqual(height, ObjInfo.linearCurPos.y))
				{
					ObjInfo.linearCurPos.y = height + mSubObjCfg.initHeight;
				}
			}

			// rotationMove
			float radiusCur = ObjInfo.circleInitRadius + mSubObjCfg.circle_radius_inc_speed * ObjInfo.livedTime;
			// The radius is tested before clamping: initRadius 1 with growth 0.5 per second gives
			// 2 at livedTime 2. A zero radius means no orbit, and the object sits on the track
			// point.
			if (bNeedRotation && !MathUtil.IsFloatEqual(radiusCur, 0f))
			{
				// 把圆心放置在自己经过的直线轨迹上
				ObjInfo.circleCenter = ObjInfo.linearCurPos;
				
				// The orbit center follows the track point each frame, so the object circles
				// around its own moving path.
				radiusCur = Mathf.Clamp(radiusCur, mSubObjCfg.circlr_min_radius, mSubObjCfg.circle_max_radius);
				
       			float yawCur;
        		// The angle grows linearly with livedTime; circle_clockwise selects whether it is
        		// added to or subtracted from the initial yaw.
        		float deltaYaw = mSubObjCfg.circle_angleSpeed * ObjInfo.livedTime;
        		if ( mSubObjCfg.circle_clockwise != 0 )
            		yawCur = ObjInfo.circleInitYaw + deltaYaw;
        		else
            		yawCur = ObjInfo.circleInitYaw - deltaYaw;
        		MathUtil.ClampYaw( ref yawCur );
        		
        		Vector3 offset = MathUtil.YawToVector( yawCur );
				newPos = ObjInfo.circleCenter + radiusCur*offset;
				float height = Util.GetGroundHeight(newPos, false);
				if(!MathUtil.IsFloatEqual(height, newPos.y))
				{
					newPos.y = height + mSubObjCfg.initHeight;
				}
			}
			else
			{
				newPos = ObjInfo.linearCurPos;
			}

			Vector3 deltaDir = newPos - GetPos();
			// The object is turned only when it moved more than about 0.03 units (a squared length
			// of 0.001) this frame, so near-stationary jitter does not spin the model.
			if (deltaDir.sqrMagnitude > 0.001f)
			{
				SetDirection(deltaDir);
			}

			SetPos(newPos);
        	mServerPos = newPos;

			return true;
		}

		public virtual void SetPos(Vector3 pos)
		{
			if (mRootGameObject) 
			{
				mRootTran.position = pos;
			}
		}

		public void SetRotate( Quaternion rot )
		{
			if (mRootGameObject) 
			{
				mRootTran.rotation = rot;
			}
		}

		public Vector3 GetPos()
		{
			if (!mRootGameObject) 
			{
				return Vector3.zero;
			}
			return mRootTran.position;
		}

		public Vector3 GetDirection()
		{
			if (!mRootGameObject)
			{
				return Vector3.zero;
			}
			return mRootTran.rotation * Vector3.forward;		
		}

		public void SetDirection(Vector3 dir)
		{
			// Directions shorter than 0.1 (a squared length of 0.01) are ignored and the current
			// facing is kept.
			if (mRootTran && dir.sqrMagnitude > 0.01f)
			{
				mRootTran.forward = dir;
			}
		}
		
		public void OnSizeChanged(float scale)
		{
			// Negative scales are rejected; zero is accepted.
			if (scale < 0f) 
			{
				return;
			}
			if (mRootGameObject) 
			{
				mRootTran.localScale = new Vector3(scale, scale, scale);
			}
		}

		public virtual void TurnFaceTo(ulong idTarget)
		{
			Vector3 destPos;
			if(!Util.GetTargetPos(idTarget,out destPos)) return;

			Vector3 dir = destPos - GetPos();
            // Only the horizontal heading is used, so the object does not pitch toward a target
            // above or below it.
            dir.y = 0f;
			SetDirection(dir);
    	}

		public virtual bool IsDead()
		{
			// The object is dead exactly when the AO_STATE_DEATH bit is set; other bits are
			// ignored.
			return (mState & (ulong)GNET.AO_STATE.AO_STATE_DEATH) != 0;
		}

    	protected void SetState(GNET.AO_STATE state)
		{
			mState |= (ulong)state;
		}
		protected void ClearState(GNET.AO_STATE state)
		{
			mState &= ~((ulong)state);
		}

		public void StopMoveAction()
	    {
			if (AnimatorCtrl != null)
			{
				AnimatorCtrl.MoveSpeed = 0.0f;
	        }
	    }

	    public void SetMoveActionSpeed(float speed)
	    {
	        if (mCharacter != null && AnimatorCtrl != null)
			{
				// The animator speed is a fifth of the given speed: 5 becomes 1.
				AnimatorCtrl.MoveSpeed = speed * 0.2f;
	        }
	    }

	    public void ResetAction()
	    {
	        if (mCharacter != null && AnimatorCtrl != null)
			{
		        AnimatorCtrl.Reset();
		    }
	    }
	    public void PlaySimpleAction( SIMPLE_ACTION action )
	    {
			//有可能前面已经播放过了小时效，被释放，所以要再次申请
			Character c = ActiveCharacter;
			if(c == null) return;

			//	动画和特效都是一次性的，不予以保存
			if(c != null)
				c.PlaySimpleAction( action);
	    }

		public void PlayAttackEffect(List<ulong> idTargets, int idSkill, int sectionIdx, byte attackStamp)
	    {
	    	if(ActiveCharacter == null)
	    		return;

	    	SkillTempl templ = Singleton<Game>.Instance.SkillTemplMan.GetSkillTemplById(idSkill);
			if (templ == null) {
				return;
			}

			SkillSection section = templ.GetSection(sectionIdx);
			if (section == null) {
				// 找不到段
				return;
			}
	    }

		// 某些情况下，可能设置死亡时，并没有被创建出来，死亡放在构造函数里
		public void SetDead(bool dead)
		{
			// Requires mSubObjCfg, for disappear_time. Setting death stops all motion through
			// mIsMoving and starts the disappear countdown.
			if (dead)
			{
	        	mIsMoving = false;
				SetState(GNET.AO_STATE.AO_STATE_DEATH);
				if (AnimatorCtrl != null)
				{
	        		AnimatorCtrl.Killed();
				}

				mCntDisappear.Period = (uint)mSubObjCfg.disappear_time;
				mCntDisappear.Reset(false);
        		// The single tick makes the counter nonzero, which is the condition Update checks
        		// before advancing it.
        		mCntDisappear.IncCounter(1);
			}
			else
			{
				ClearState(GNET.AO_STATE.AO_STATE_DEATH);
			}
			
		}
		
		public virtual void MoveTo(Vector3 destPos, ushort duration, ushort speed, byte dir, ushort mode = 0) 
		{
	        mServerPos = destPos;

	        // Bit 32 of mode marks that the server sent a heading the object should keep.
	        bool bHasDirection = ((mode & 32) != 0) ? true : false;
	        Vector3 directionVector = MathUtil.DecompressDirH(dir);
	        
	        SubObjWorkMove subObjMove;

	        // 是否检查最大位置误差
	        Vector3 delta = destPos - GetPos();
        	// When the squared gap exceeds MaxLagDist, the object is snapped to the destination
        	// instead of walking there.
        	if (delta.sqrMagnitude > DataContainer.Instance.getConstCfg().MaxLagDist)
        	{
        		SetPos(destPos);
        		SetDirection(directionVector);
				return;
        	}

	        // If the current work refuses the transfer, the result is not a SubObjWorkMove and the
	        // move is dropped; mServerPos is still updated.
	        SubObjWork work = mWorkMan.TryTransferTo(SUBOBJ_WORK.MOVETOPOS);
	        subObjMove = work as SubObjWorkMove;
	        if( subObjMove != null )
	        {
	            Vector3 dir2 = destPos - GetPos();
	            float distance = dir2.magnitude;
	            float s = 1000f;
	            if(duration != 0) // 服务器有时间，尽量按照服务器的时间走，以致于服务器表现更真实
	            {
	           	 	// Speed example: 4 units over 500 ms gives s = 8. A speed field of 1536 gives
	           	 	// serverS = 6. With a heading the result is max(8, 6) = 8; without one it is
	           	 	// min(8, 7.2) = 7.2. With duration 0, s starts at 1000, so the server speed
	           	 	// times 1.2 wins.
	           	 	s = distance / ((float)duration / 1000);
	            }
	            float serverS = ((float)speed/256);
		        if (bHasDirection)
		            s = System.Math.Max(s, serverS);
		        else
		            s = System.Math.Min(s, serverS*1.2f);

				subObjMove.SetDestination(destPos, directionVector, bHasDirection, mode);
				subObjMove.Speed = s;
	        }
		}

		public bool ShouldDisappear()
	    {
	        return mCntDisappear.IsFull();
	    }
		// 和拥有者、目标同步信息
		private bool SyncPosDirWithOwnerAndTarget(uint dwDeltaTime)
		{
			return true;
		}

		private void HandleMoveEnd()
		{
			// DISAPPEAR kills the object. STAY freezes the track. TO_OWNER re-aims it at the owner
			// as a pursuer, which then dies on arrival.
			switch (mSubObjCfg.actionReach) 
			{
			case (byte)REACH_ACTION.DISAPPEAR:
				{
					SetDead(true);
					break;
				}
			case (byte)REACH_ACTION.STAY:
				{
					mIsLinearMoveStop = true;
					break;
				}
			case (byte)REACH_ACTION.TO_OWNER:
				{
					mMoveType = MOVE_TYPE.PURSUE_ROTATION;
					ObjInfo.targetID = ObjInfo.ownerID;
					break;
				}
			default:
				break;
			}
		}

		/// <summary>
		/// When the section does not move, idTarget[0] is read, so the caller must supply at least
		/// one target id.
		/// </summary>
		public virtual void OnMsg_Object_Cast_Skill(List<ulong> idTarget, int idSkill, int sectIdx, byte attackStamp)
	    {
			SkillTempl templ = Singleton<Game>.Instance.SkillTemplMan.GetSkillTemplById(idSkill);
			if (templ == null) {
				return;
			}
			
			SkillSection section = templ.GetSection(sectIdx);
			if (section == null) {
				// 找不到段
				return;
			}

			// The skill id is recorded before the movement check, so it is set even when no turn
			// happens.
			mCastingSkillID = idSkill;

			//	转向
			if(!Skill.IsSectNeedMove((SKILL_MOVE_TYPE)section.move_type)) 
			{
				// 转体
				TurnFaceTo(idTarget[0]);
									
				// 开始特效等操作
				PlayAttackEffect(idTarget, idSkill, sectIdx, attackStamp);
			}
	    }
	}
}
