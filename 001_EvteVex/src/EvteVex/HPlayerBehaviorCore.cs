/*
 * Behavior-tree leaf actions for the locally controlled player, each built on HPActionBase and
 * ticked through Update by a behaviac agent that is cast to HPlayerBehaviorAgentNew. The base
 * class runs a one-time OnFirstUpdate hook and keeps ActionExecTime and LastExecAction on that
 * shared agent. Most subclasses read one sign flag on the agent in IsInterrupt, and clear it in
 * Cancel or when they finish, so the flag keeps the action alive and its clearing ends it. Callers
 * set parameters through SetSkillId, SetMoveParam, SetTarget or SetParam before the first tick,
 * and Reset re-arms the first-update hook so one instance can be reused. The two trace classes
 * override CanTouch to find a target by the kind of its id and report whether it was reached, lost
 * or is still pending.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace EvteVex
{
	/// <summary>
	/// Adds nothing to the base bookkeeping, so Update returns the base result, BT_INVALID.
	/// </summary>
	public class HPActionAttack : HPActionBase
	{
		public HPActionAttack(behaviac.Agent pAgent) : base(pAgent)
		{
		}

		public override behaviac.EBTStatus Update()
		{
			return base.Update();
		}
	};
	/// <summary>
	/// Attack variant of the trace action: CanTouch checks reach with TRACE_REASON.ATTACK and never
	/// touches any agent sign flag.
	/// </summary>
	public class HPActionAttackTrace : HPActionTrace
	{
		public HPActionAttackTrace(behaviac.Agent pAgent) : base(pAgent)
		{
		}

		/// <summary>
		/// Each call refreshes mTargetPos from the target's server position. It returns ETR_FAILED
		/// and zeroes mIDTarget when the target can no longer be found, ETR_SUCCESS after stopping
		/// movement once the target is in reach, and ETR_UNDEFINED otherwise.
		/// </summary>
		protected override EvteVex.HPActionTrace.ETouchResult CanTouch()
		{
			HPlayerBehaviorAgentNew hPlayerBehaviorAgentNew = (HPlayerBehaviorAgentNew)this.mAgent;
			if (Global.ISNPCID(this.mIDTarget))
			{
				NPC nPC = Singleton<Game>.Instance.NPCMan.GetNPC(this.mIDTarget);
				if (null == nPC)
				{
					// Movement is stopped and the move stamp is updated with true before reporting
					// failure, so the player does not keep walking toward a target that is gone.
					this.mHostPlayer.StopMoveAction();
					this.mHostPlayer.HostMoveCtrl.UpdateMoveStamp(true);
					this.mIDTarget = 0uL;
					return HPActionTrace.ETouchResult.ETR_FAILED;
				}
				this.mTargetPos = nPC.ServerPos;
				// For NPCs and dynamic objects only the host's own flying state decides this flag;
				// for players both sides must be on the ground.
				this.mCurrentTwoOnGround = (!this.mHostPlayer.IsFlying);
				if (hPlayerBehaviorAgentNew.CanTouchArea(nPC.DistToHost, nPC.TouchRadius, TRACE_REASON.ATTACK))
				{
					this.mHostPlayer.StopMoveAction();
					this.mHostPlayer.HostMoveCtrl.UpdateMoveStamp(true);
					return HPActionTrace.ETouchResult.ETR_SUCCESS;
				}
			}
			else if (Global.ISPLAYERID(this.mIDTarget))
			{
				ElsePlayer elsePlayer = Singleton<Game>.Instance.PlayerMan.GetElsePlayer(this.mIDTarget);
				if (null == elsePlayer)
				{
					this.mHostPlayer.StopMoveAction();
					this.mHostPlayer.HostMoveCtrl.UpdateMoveStamp(true);
					this.mIDTarget = 0uL;
					return HPActionTrace.ETouchResult.ETR_FAILED;
				}
				this.mTargetPos = elsePlayer.ServerPos;
				this.mCurrentTwoOnGround = (!elsePlayer.IsFlying && !this.mHostPlayer.IsFlying);
				// Only the player branch writes mTargetIsFlying; the NPC and object branches leave
				// whatever value it already held.
				this.mTargetIsFlying = elsePlayer.IsFlying;
				if (hPlayerBehaviorAgentNew.CanTouchArea(elsePlayer.DistToHost, elsePlayer.TouchRadius, TRACE_REASON.ATTACK))
				{
					this.mHostPlayer.StopMoveAction();
					this.mHostPlayer.HostMoveCtrl.UpdateMoveStamp(true);
					return HPActionTrace.ETouchResult.ETR_SUCCESS;
				}
			}
			else if (Global.ISMATTERID(this.mIDTarget))
			{
				DynamicObject dynamicObject = Singleton<Game>.Instance.DyObjectMan.GetDynamicObject(this.mIDTarget);
				if (null == dynamicObject)
				{
					this.mHostPlayer.StopMoveAction();
					this.mHostPlayer.HostMoveCtrl.UpdateMoveStamp(true);
					this.mIDTarget = 0uL;
					return HPActionTrace.ETouchResult.ETR_FAILED;
				}
				this.mTargetPos = dynamicObject.ServerPos;
				this.mCurrentTwoOnGround = (!this.mHostPlayer.IsFlying);
				if (hPlayerBehaviorAgentNew.CanTouchArea(dynamicObject.DistToHost, dynamicObject.TouchRadius, TRACE_REASON.ATTACK))
				{
					this.mHostPlayer.StopMoveAction();
					this.mHostPlayer.HostMoveCtrl.UpdateMoveStamp(true);
					return HPActionTrace.ETouchResult.ETR_SUCCESS;
				}
			}
			// Reached when the target exists but is out of reach, or when the id matches none of
			// the three kinds.
			return HPActionTrace.ETouchResult.ETR_UNDEFINED;
		}
	};
	/// <summary>
	/// Common state and per-tick bookkeeping for every player action in this file.
	/// </summary>
	public class HPActionBase
	{
		protected behaviac.Agent mAgent;

		protected HostPlayer mHostPlayer;

		private bool mFirstUpdate = true;

		/// <summary>
		/// The cast of the agent throws if it is not an HPlayerBehaviorAgentNew. Because of the
		/// "as" cast, mHostPlayer is null if GetPlayer returns something other than a HostPlayer.
		/// </summary>
		public HPActionBase(behaviac.Agent pAgent)
		{
			this.mAgent = pAgent;
			this.mHostPlayer = (((HPlayerBehaviorAgentNew)this.mAgent).GetPlayer() as HostPlayer);
		}

		/// <summary>
		/// By default an action is never interrupted; subclasses return true once their agent flag
		/// has been cleared.
		/// </summary>
		public virtual bool IsInterrupt()
		{
			return false;
		}

		public virtual void Cancel()
		{
		}

		public virtual void Reset()
		{
			this.mFirstUpdate = true;
		}

		/// <summary>
		/// Overrides must call this base method, because it is the only place that clears
		/// mFirstUpdate; otherwise the hook would run on every tick. Every action except
		/// HPActionStand calls the Lua function GameManager.InterruptReturnCity when it starts.
		/// </summary>
		protected virtual void OnFirstUpdate()
		{
			this.mFirstUpdate = false;
			if (!(this is HPActionStand))
			{
				Bean<LuaScriptMgr>.Instance.CallLuaFunctionCache("GameManager.InterruptReturnCity", new object[0]);
			}
		}

		/// <summary>
		/// When the agent switches to a different action, ActionExecTime restarts at this frame's
		/// delta; otherwise it grows. For example, three ticks of 0.02 s on the same action give
		/// 0.06. Subclasses call this first and then return their own status.
		/// </summary>
		public virtual behaviac.EBTStatus Update()
		{
			if (this.mFirstUpdate)
			{
				this.OnFirstUpdate();
			}
			HPlayerBehaviorAgentNew hPlayerBehaviorAgentNew = (HPlayerBehaviorAgentNew)this.mAgent;
			if (hPlayerBehaviorAgentNew.LastExecAction != this)
			{
				hPlayerBehaviorAgentNew.ActionExecTime = TimeMan.DeltaTime;
				hPlayerBehaviorAgentNew.LastExecAction = this;
			}
			else
			{
				hPlayerBehaviorAgentNew.ActionExecTime += TimeMan.DeltaTime;
			}
			return behaviac.EBTStatus.BT_INVALID;
		}

		/// <summary>
		/// Stays true from construction or Reset until the first Update has run.
		/// </summary>
		public bool IsActionUnIntialized()
		{
			return this.mFirstUpdate;
		}
	};
	/// <summary>
	/// Holds the cast state for the current skill section plus one extra second, then clears
	/// mServerCastSkillSign and succeeds.
	/// </summary>
	public class HPActionCastSkill : HPActionBase
	{
		private int mIdSkill;

		private int mSegment;

		/// <summary>
		/// A value of -1 means no countdown is armed; Reset and completion both return it to -1.
		/// </summary>
		private float mSkillExecTime = -1f;

		public HPActionCastSkill(behaviac.Agent pAgent) : base(pAgent)
		{
		}

		public override bool IsInterrupt()
		{
			HPlayerBehaviorAgentNew hPlayerBehaviorAgentNew = (HPlayerBehaviorAgentNew)this.mAgent;
			return !hPlayerBehaviorAgentNew.mServerCastSkillSign;
		}

		public override void Cancel()
		{
			base.Cancel();
			HPlayerBehaviorAgentNew hPlayerBehaviorAgentNew = (HPlayerBehaviorAgentNew)this.mAgent;
			hPlayerBehaviorAgentNew.mServerCastSkillSign = false;
		}

		public override void Reset()
		{
			base.Reset();
			this.mSkillExecTime = -1f;
			this.mIdSkill = 0;
			this.mSegment = -1;
		}

		public void SetSkillId(int skillId, int seg)
		{
			this.mIdSkill = skillId;
			this.mSegment = seg;
		}

		/// <summary>
		/// Example: a CurSectExecuteTime of 1.5 gives a 2.5 s countdown. If the skill is not found,
		/// the timer keeps its value, which is -1 after Reset, so the first Update succeeds at
		/// once.
		/// </summary>
		protected override void OnFirstUpdate()
		{
			base.OnFirstUpdate();
			DFSkill.Skill skill = this.mHostPlayer.GetSkill(this.mIdSkill);
			if (skill != null)
			{
				this.mSkillExecTime = skill.CurSectExecuteTime + 1f;
			}
		}

		public override behaviac.EBTStatus Update()
		{
			base.Update();
			this.mSkillExecTime -= Time.deltaTime;
			if (this.mSkillExecTime <= 0f)
			{
				this.mSkillExecTime = -1f;
				HPlayerBehaviorAgentNew hPlayerBehaviorAgentNew = (HPlayerBehaviorAgentNew)this.mAgent;
				hPlayerBehaviorAgentNew.mServerCastSkillSign = false;
				return behaviac.EBTStatus.BT_SUCCESS;
			}
			return behaviac.EBTStatus.BT_RUNNING;
		}
	};
	/// <summary>
	/// Moves the player toward mDesPos at the speed that UpdatePathDst derives, and clears
	/// mCruiseMoveSign on arrival or Cancel.
	/// </summary>
	public class HPActionCruiseMove : HPActionBase
	{
		private float mSpeed;

		private Vector3 mDesPos;

		public HPActionCruiseMove(behaviac.Agent pAgent) : base(pAgent)
		{
		}

		public override bool IsInterrupt()
		{
			HPlayerBehaviorAgentNew hPlayerBehaviorAgentNew = (HPlayerBehaviorAgentNew)this.mAgent;
			return !hPlayerBehaviorAgentNew.mCruiseMoveSign;
		}

		public override void Cancel()
		{
			base.Cancel();
			HPlayerBehaviorAgentNew hPlayerBehaviorAgentNew = (HPlayerBehaviorAgentNew)this.mAgent;
			hPlayerBehaviorAgentNew.mCruiseMoveSign = false;
			this.mHostPlayer.StopMoveAction();
		}

		/// <summary>
		/// The speed is the horizontal distance divided by dur. For example, 6 m over 2 s gives 3
		/// m/s. A dur at or below 1e-5 teleports the player and sets the speed to 0, so Update can
		/// only finish once the remaining distance is zero.
		/// </summary>
		public void UpdatePathDst(Vector3 pathPos, float dur)
		{
			this.mDesPos = pathPos;
			Vector3 offset = this.mDesPos - this.mHostPlayer.GetPos();
			offset.y = 0f;
			if (dur > 1E-05f)
			{
				this.mSpeed = offset.magnitude / dur;
			}
			else
			{
				this.mHostPlayer.SetPos(pathPos);
				this.mSpeed = 0f;
			}
		}

		/// <summary>
		/// The action finishes when the remaining distance is within one frame's step, with the
		/// delta capped at 1 s. For example, at 3 m/s and a 0.02 s delta it arrives within 0.06 m;
		/// otherwise the motor moves one step.
		/// </summary>
		public override behaviac.EBTStatus Update()
		{
			base.Update();
			Vector3 pos = this.mHostPlayer.GetPos();
			Vector3 toDest = this.mDesPos - pos;
			float magnitude = toDest.magnitude;
			Vector3 moveDir = toDest.normalized;
			// Converting Vector3 to Vector4 sets w to 0, so the matrix rotates the direction into
			// the player's local space without adding translation.
			Vector4 moveDir4 = moveDir;
			Vector3 localDir = this.mHostPlayer.RootTran.worldToLocalMatrix * moveDir4;
			localDir = localDir.normalized;
			this.mHostPlayer.SetMoveActionSpeed(this.mSpeed, localDir.x, localDir.z, localDir.y);
			float deltaTime = Mathf.Min(TimeMan.DeltaTime, 1f);
			if (magnitude <= this.mSpeed * deltaTime)
			{
				this.mHostPlayer.StopMoveAction();
				HPlayerBehaviorAgentNew hPlayerBehaviorAgentNew = (HPlayerBehaviorAgentNew)this.mAgent;
				hPlayerBehaviorAgentNew.mCruiseMoveSign = false;
				return behaviac.EBTStatus.BT_SUCCESS;
			}
			this.mHostPlayer.Motor.DoMove(deltaTime, moveDir, this.mSpeed, !this.mHostPlayer.IsLockingTarget, this.mHostPlayer.LockTargetObject, this.mHostPlayer.IsFlying);
			// The facing is flattened to the horizontal plane and skipped for a zero offset, so a
			// zero direction is never passed.
			if (toDest != Vector3.zero)
			{
				toDest.y = 0f;
				this.mHostPlayer.SetDirection(toDest);
			}
			return behaviac.EBTStatus.BT_RUNNING;
		}
	};
	/// <summary>
	/// Calls the stored Lua function, when one is set, once per tick and succeeds on the same tick.
	/// </summary>
	public class HPActionCustomFunc : HPActionBase
	{
		private LuaInterface.LuaFunction mLuaFunc;

		public HPActionCustomFunc(behaviac.Agent pAgent) : base(pAgent)
		{
		}

		/// <summary>
		/// Releases the Lua function reference before dropping it, so a reused instance does not
		/// keep the old function.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			if (this.mLuaFunc != null)
			{
				this.mLuaFunc.Release();
				this.mLuaFunc = null;
			}
		}

		public override behaviac.EBTStatus Update()
		{
			base.Update();
			if (!Util.CheckObjIsNull(this.mLuaFunc))
			{
				this.mLuaFunc.Call();
			}
			return behaviac.EBTStatus.BT_SUCCESS;
		}
	};
	/// <summary>
	/// Stays BT_RUNNING with no end of its own; only the clearing of mIsDeadSign, reported by
	/// IsInterrupt, stops it.
	/// </summary>
	public class HPActionDead : HPActionBase
	{
		public HPActionDead(behaviac.Agent pAgent) : base(pAgent)
		{
		}

		public override bool IsInterrupt()
		{
			HPlayerBehaviorAgentNew hPlayerBehaviorAgentNew = (HPlayerBehaviorAgentNew)this.mAgent;
			return !hPlayerBehaviorAgentNew.mIsDeadSign;
		}

		protected override void OnFirstUpdate()
		{
			base.OnFirstUpdate();
		}

		public override behaviac.EBTStatus Update()
		{
			base.Update();
			return behaviac.EBTStatus.BT_RUNNING;
		}
	};
	/// <summary>
	/// Runs a fixed 10 s countdown from the first tick, then succeeds, unless mIsDeadSign clears
	/// first.
	/// </summary>
	public class HPActionDeadLoop : HPActionBase
	{
		private float mTime;

		public HPActionDeadLoop(behaviac.Agent pAgent) : base(pAgent)
		{
		}

		public override bool IsInterrupt()
		{
			HPlayerBehaviorAgentNew hPlayerBehaviorAgentNew = (HPlayerBehaviorAgentNew)this.mAgent;
			return !hPlayerBehaviorAgentNew.mIsDeadSign;
		}

		protected override void OnFirstUpdate()
		{
			base.OnFirstUpdate();
			this.mTime = 10f;
		}

		public override behaviac.EBTStatus Update()
		{
			base.Update();
			this.mTime -= Time.deltaTime;
			if (this.mTime <= 0f)
			{
				return behaviac.EBTStatus.BT_SUCCESS;
			}
			return behaviac.EBTStatus.BT_RUNNING;
		}
	};
	/// <summary>
	/// Moves toward mDesPos at the player's own speed and, on arrival, stops movement and sends
	/// CmdStopFly.
	/// </summary>
	public class HPActionDescend : HPActionBase
	{
		private Vector3 mDesPos;

		public HPActionDescend(behaviac.Agent pAgent) : base(pAgent)
		{
		}

		public override bool IsInterrupt()
		{
			HPlayerBehaviorAgentNew hPlayerBehaviorAgentNew = (HPlayerBehaviorAgentNew)this.mAgent;
			return !hPlayerBehaviorAgentNew.mIsDescendSign;
		}

		public void SetParam(Vector3 pos)
		{
			this.mDesPos = pos;
		}

		protected override void OnFirstUpdate()
		{
			base.OnFirstUpdate();
		}

		/// <summary>
		/// Distances are compared squared, so no square root is needed. Example: a speed of 5 and a
		/// 0.02 s delta give a 0.1 m step, so the action finishes within 0.1 m of the goal.
		/// </summary>
		public override behaviac.EBTStatus Update()
		{
			base.Update();
			float deltaTime = Mathf.Min(TimeMan.DeltaTime, 1f);
			float step = this.mHostPlayer.Speed * deltaTime;
			Vector3 toDest = this.mDesPos - this.mHostPlayer.GetPos();
			if (toDest.sqrMagnitude <= step * step)
			{
				this.mHostPlayer.StopMoveAction();
				this.mHostPlayer.HostMoveCtrl.UpdateMoveStamp(true);
				GNET.C2S.CmdStopFly();
				return behaviac.EBTStatus.BT_SUCCESS;
			}
			this.mHostPlayer.Motor.DoMove(deltaTime, toDest, this.mHostPlayer.Speed, !this.mHostPlayer.IsLockingTarget, this.mHostPlayer.LockTargetObject, this.mHostPlayer.IsFlying);
			// While moving, the stamp is updated with false; only the arrival branch passes true.
			this.mHostPlayer.HostMoveCtrl.UpdateMoveStamp(false);
			return behaviac.EBTStatus.BT_RUNNING;
		}
	};
	/// <summary>
	/// Slides the player to mDestPos over mMoveTime and snaps it there when the timers run out.
	/// </summary>
	public class HPActionFlashMove : HPActionBase
	{
		protected int mIDSkill;

		protected Vector3 mDestPos;

		protected float mMoveTime;

		protected float mActionTime;

		protected GNET.MOVE_MODE mMode;

		public HPActionFlashMove(behaviac.Agent pAgent) : base(pAgent)
		{
		}

		public override bool IsInterrupt()
		{
			HPlayerBehaviorAgentNew hPlayerBehaviorAgentNew = (HPlayerBehaviorAgentNew)this.mAgent;
			return !hPlayerBehaviorAgentNew.mIsFlashMoveSign;
		}

		public override void Cancel()
		{
			base.Cancel();
			HPlayerBehaviorAgentNew hPlayerBehaviorAgentNew = (HPlayerBehaviorAgentNew)this.mAgent;
			hPlayerBehaviorAgentNew.mIsFlashMoveSign = false;
		}

		public override void Reset()
		{
			base.Reset();
			this.mIDSkill = 0;
		}

		/// <summary>
		/// A non-positive duration falls back to 0.5 s, so Update always has a positive time to
		/// divide by.
		/// </summary>
		public void SetMoveParam(int idSkill, Vector3 dest, float time, GNET.MOVE_MODE mode)
		{
			this.mIDSkill = idSkill;
			this.mDestPos = dest;
			this.mMoveTime = time;
			if (this.mMoveTime <= 0f)
			{
				this.mMoveTime = 0.5f;
			}
			this.mMode = mode;
		}

		/// <summary>
		/// Only beat-back mode arms mActionTime. In other modes it keeps its old value, because
		/// Reset does not clear it.
		/// </summary>
		protected override void OnFirstUpdate()
		{
			base.OnFirstUpdate();
			if (this.mMode == GNET.MOVE_MODE.MOVE_MODE_BEAT_BACK)
			{
				this.mHostPlayer.SetMoveActionSpeed(this.mHostPlayer.Speed, 0f, 0f, 0f);
				this.mActionTime = this.mMoveTime;
			}
		}

		/// <summary>
		/// Success needs both timers at or below zero. The speed is recomputed each tick as
		/// remaining distance over remaining time, so the rest of the path is covered evenly; for
		/// example, 4 m with 0.5 s left gives 8 m/s, or 0.16 m at a 0.02 s delta.
		/// </summary>
		public override behaviac.EBTStatus Update()
		{
			base.Update();
			if (this.mMoveTime <= 0f && this.mActionTime <= 0f)
			{
				this.mHostPlayer.SetPos(this.mDestPos);
				HPlayerBehaviorAgentNew hPlayerBehaviorAgentNew = (HPlayerBehaviorAgentNew)this.mAgent;
				hPlayerBehaviorAgentNew.mIsFlashMoveSign = false;
				return behaviac.EBTStatus.BT_SUCCESS;
			}
			if (this.mMoveTime > 0.0001f)
			{
				Vector3 dir = this.mDestPos - this.mHostPlayer.GetPos();
				float speed = dir.magnitude / this.mMoveTime;
				if (speed > 0.0001f)
				{
					dir = dir.normalized;
					Vector3 pos = this.mHostPlayer.GetPos() + dir * speed * Time.deltaTime;
					this.mHostPlayer.SetPos(pos);
				}
				// In beat-back mode the facing is left unchanged, so the player is pushed without
				// turning.
				if (this.mMode != GNET.MOVE_MODE.MOVE_MODE_BEAT_BACK)
				{
					dir.y = 0f;
					if (dir.sqrMagnitude > 0.0001f)
					{
						this.mHostPlayer.SetDirection(dir);
					}
				}
			}
			this.mMoveTime -= Time.deltaTime;
			this.mActionTime -= Time.deltaTime;
			return behaviac.EBTStatus.BT_RUNNING;
		}

		/// <summary>
		/// Snaps to the destination and stops movement, but leaves mIsFlashMoveSign as it is.
		/// </summary>
		public void ForceStop()
		{
			this.mHostPlayer.SetPos(this.mDestPos);
			this.mHostPlayer.StopMoveAction();
		}
	}

	/// <summary>
	/// Moves along a navmesh path, or a single straight segment when flying, at one constant speed
	/// chosen so the whole path takes execTime. It shows ghost and motion-blur effects while
	/// running.
	/// </summary>
	public class HPActionFlashPathMove : HPActionBase
	{
		protected int mIDSkill;

		protected Vector3 mDestPos;

		protected float mSpeed;

		protected List<Vector3> mPathNodes;

		protected Vector3 _currNode;

		protected ulong mTargetId;

		protected bool mStraightFlash;

		public HPActionFlashPathMove(behaviac.Agent pAgent) : base(pAgent)
		{
		}

		public override bool IsInterrupt()
		{
			HPlayerBehaviorAgentNew hPlayerBehaviorAgentNew = (HPlayerBehaviorAgentNew)this.mAgent;
			return !hPlayerBehaviorAgentNew.mIsFlashPathMoveSign;
		}

		public override void Cancel()
		{
			base.Cancel();
			HPlayerBehaviorAgentNew hPlayerBehaviorAgentNew = (HPlayerBehaviorAgentNew)this.mAgent;
			hPlayerBehaviorAgentNew.mIsFlashPathMoveSign = false;
			if (this.mHostPlayer.GhostEffectRenderer != null)
			{
				this.mHostPlayer.GhostEffectRenderer.Stop();
			}
			if (Singleton<Game>.Instance.ImageEffect != null)
			{
				Singleton<Game>.Instance.ImageEffect.SetMotionBlurEffect(false, 0f, null);
			}
		}

		/// <summary>
		/// If the skill is missing, the method returns before touching the node list or speed. The
		/// check after FindWay only sees nodes the callback has added by the time FindWay returns.
		/// </summary>
		public void SetMoveParam(int idSkill, int sectionIdx, ulong targetId, Vector3 dest, float execTime, GNET.MOVE_MODE mode)
		{
			this.mIDSkill = idSkill;
			this.mDestPos = dest;
			this.mTargetId = targetId;
			DFSkill.Skill skill = this.mHostPlayer.GetSkill(idSkill);
			if (skill == null)
			{
				return;
			}
			if (this.mPathNodes == null)
			{
				this.mPathNodes = new List<Vector3>();
			}
			if (this.mHostPlayer.IsFlying)
			{
				this.mPathNodes.Add(dest);
				this.mStraightFlash = true;
			}
			else
			{
				Action<List<Vector3>> onPathFound = delegate(List<Vector3> res)
				{
					for (int i = 0; i < ((res != null) ? res.Count : 0); i++)
					{
						this.mPathNodes.Add(res[i]);
					}
				};
				// When path finding fails, the node list is set to null, so Update reports success
				// on its first tick without moving.
				if (!NavmeshPathFinder.Instance.FindWay(this.mHostPlayer.GetPos(), dest, onPathFound, true))
				{
					this._currNode = this.mHostPlayer.GetPos();
					this.mPathNodes = null;
					return;
				}
			}
			if (this.mPathNodes != null && this.mPathNodes.Count > 0)
			{
				// The speed is the polyline length from the current position through all nodes
				// divided by execTime. For example, a 12 m path over 0.4 s gives 30 m/s. The first
				// node then becomes the current waypoint.
				this.mSpeed = MathUtil.CalPolygonLength(this.mPathNodes, this.mHostPlayer.GetPos()) / execTime;
				this._currNode = this.mPathNodes[0];
				this.mPathNodes.RemoveAt(0);
			}
			else
			{
				this._currNode = this.mHostPlayer.GetPos();
				this.mPathNodes = null;
			}
		}

		/// <summary>
		/// Clears the node list but keeps the instance; a null list left by SetMoveParam is
		/// recreated on the next SetMoveParam.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			this.mIDSkill = 0;
			this.mStraightFlash = false;
			if (this.mPathNodes != null)
			{
				this.mPathNodes.Clear();
			}
		}

		/// <summary>
		/// The player turns to face the target every time, but the visual effects start only while
		/// the game is in the world.
		/// </summary>
		protected override void OnFirstUpdate()
		{
			base.OnFirstUpdate();
			this.mHostPlayer.TurnFaceTo(this.mTargetId);
			if (Singleton<Game>.Instance.IsInWorld)
			{
				if (this.mHostPlayer.GhostEffectRenderer != null)
				{
					this.mHostPlayer.GhostEffectRenderer.Play(0.1f, 0.5f);
				}
				if (Singleton<Game>.Instance.ImageEffect != null)
				{
					Singleton<Game>.Instance.ImageEffect.SetMotionBlurEffect(true, 0.1f, this.mHostPlayer.RootObject);
				}
			}
		}

		/// <summary>
		/// A null node list means there is nothing to follow. Within one step of the current
		/// waypoint, the player takes a delta move and advances to the next node; at the last node
		/// it snaps to mDestPos, stops the effects and clears the flag.
		/// </summary>
		public override behaviac.EBTStatus Update()
		{
			base.Update();
			if (this.mPathNodes == null)
			{
				HPlayerBehaviorAgentNew hPlayerBehaviorAgentNew = (HPlayerBehaviorAgentNew)this.mAgent;
				hPlayerBehaviorAgentNew.mIsFlashPathMoveSign = false;
				return behaviac.EBTStatus.BT_SUCCESS;
			}
			Vector3 pos = this.mHostPlayer.GetPos();
			Vector3 dir = this._currNode - pos;
			float sqrMagnitude = dir.sqrMagnitude;
			dir = dir.normalized;
			float step = this.mSpeed * TimeMan.DeltaTime;
			if (sqrMagnitude <= step * step)
			{
				if (this.mPathNodes.Count > 0)
				{
					this.mHostPlayer.Motor.DoSimpleMoveDelta(TimeMan.DeltaTime, dir, true);
					this._currNode = this.mPathNodes[0];
					this.mPathNodes.RemoveAt(0);
				}
				else
				{
					this.mHostPlayer.SetPos(this.mDestPos);
					if (this.mHostPlayer.GhostEffectRenderer != null)
					{
						this.mHostPlayer.GhostEffectRenderer.Stop();
					}
					if (Singleton<Game>.Instance.ImageEffect != null)
					{
						Singleton<Game>.Instance.ImageEffect.SetMotionBlurEffect(false, 0f, null);
					}
					HPlayerBehaviorAgentNew hPlayerBehaviorAgentNew2 = (HPlayerBehaviorAgentNew)this.mAgent;
					hPlayerBehaviorAgentNew2.mIsFlashPathMoveSign = false;
					return behaviac.EBTStatus.BT_SUCCESS;
				}
			}
			else
			{
				this.mHostPlayer.Motor.DoSimpleMove(TimeMan.DeltaTime, dir, this.mSpeed, !this.mStraightFlash, true, this.mHostPlayer.IsFlying);
			}
			return behaviac.EBTStatus.BT_RUNNING;
		}

		/// <summary>
		/// Unlike Cancel, this stops the effects but leaves mIsFlashPathMoveSign set.
		/// </summary>
		public void ForceStop()
		{
			this.mHostPlayer.SetPos(this.mDestPos);
			this.mHostPlayer.StopMoveAction();
			if (this.mHostPlayer.GhostEffectRenderer != null)
			{
				this.mHostPlayer.GhostEffectRenderer.Stop();
			}
			if (Singleton<Game>.Instance.ImageEffect != null)
			{
				Singleton<Game>.Instance.ImageEffect.SetMotionBlurEffect(false, 0f, null);
			}
		}
	};
	/// <summary>
	/// Waits for the target's gather time plus 0.5 s, then succeeds; it is interrupted when
	/// mServerGatherSign clears.
	/// </summary>
	public class HPActionGather : HPActionBase
	{
		private ulong mMineId;

		/// <summary>
		/// Reset sets this to 0. If the object is missing or is not a mine, god weapon or strong
		/// point, no timer is set and the first Update succeeds.
		/// </summary>
		private float mTime = -1f;

		public HPActionGather(behaviac.Agent pAgent) : base(pAgent)
		{
		}

		public override bool IsInterrupt()
		{
			HPlayerBehaviorAgentNew hPlayerBehaviorAgentNew = (HPlayerBehaviorAgentNew)this.mAgent;
			return !hPlayerBehaviorAgentNew.mServerGatherSign;
		}

		public override void Cancel()
		{
			base.Cancel();
			HPlayerBehaviorAgentNew hPlayerBehaviorAgentNew = (HPlayerBehaviorAgentNew)this.mAgent;
			hPlayerBehaviorAgentNew.mServerGatherSign = false;
		}

		public void SetTarget(ulong id)
		{
			this.mMineId = id;
		}

		public override void Reset()
		{
			base.Reset();
			this.mTime = 0f;
			this.mMineId = 0uL;
		}

		/// <summary>
		/// Battle flags are skipped on purpose here, so they get no gather timer.
		/// </summary>
		protected override void OnFirstUpdate()
		{
			base.OnFirstUpdate();
			DynamicObject dynamicObject = Singleton<Game>.Instance.DyObjectMan.GetDynamicObject(this.mMineId);
			if (dynamicObject != null)
			{
				if (dynamicObject.IsMine)
				{
					DyObjMine dyObjMine = dynamicObject as DyObjMine;
					if (dyObjMine != null)
					{
						this.mTime = dyObjMine.Gather_Time + 0.5f;
					}
				}
				else if (!dynamicObject.IsBattleFlag)
				{
					if (dynamicObject.IsGodWeapon)
					{
						DyObjGodWP dyObjGodWP = dynamicObject as DyObjGodWP;
						if (dyObjGodWP != null)
						{
							this.mTime = dyObjGodWP.Gather_Time + 0.5f;
						}
					}
					else if (dynamicObject.IsStrongPoint)
					{
						DyObjStrongPointFlag dyObjStrongPointFlag = dynamicObject as DyObjStrongPointFlag;
						if (dyObjStrongPointFlag != null)
						{
							this.mTime = dyObjStrongPointFlag.Gather_Time + 0.5f;
						}
					}
				}
			}
		}

		public override behaviac.EBTStatus Update()
		{
			base.Update();
			this.mTime -= Time.deltaTime;
			if (this.mTime <= 0f)
			{
				return behaviac.EBTStatus.BT_SUCCESS;
			}
			return behaviac.EBTStatus.BT_RUNNING;
		}
	}

	/// <summary>
	/// Gather variant of the trace action: it checks reach with TRACE_REASON.GATHER and clears
	/// mIsTraceGatherSign on failure, on reach, on OnFinish and on Cancel.
	/// </summary>
	public class HPActionGatherTrace : HPActionTrace
	{
		public HPActionGatherTrace(behaviac.Agent pAgent) : base(pAgent)
		{
		}

		public override bool IsInterrupt()
		{
			HPlayerBehaviorAgentNew hPlayerBehaviorAgentNew = (HPlayerBehaviorAgentNew)this.mAgent;
			return !hPlayerBehaviorAgentNew.mIsTraceGatherSign;
		}

		public override void Cancel()
		{
			base.Cancel();
			HPlayerBehaviorAgentNew hPlayerBehaviorAgentNew = (HPlayerBehaviorAgentNew)this.mAgent;
			hPlayerBehaviorAgentNew.mIsTraceGatherSign = false;
		}

		protected override void OnFinish()
		{
			base.OnFinish();
			HPlayerBehaviorAgentNew hPlayerBehaviorAgentNew = (HPlayerBehaviorAgentNew)this.mAgent;
			hPlayerBehaviorAgentNew.mIsTraceGatherSign = false;
		}

		protected override EvteVex.HPActionTrace.ETouchResult CanTouch()
		{
			HPlayerBehaviorAgentNew hPlayerBehaviorAgentNew = (HPlayerBehaviorAgentNew)this.mAgent;
			if (Global.ISNPCID(this.mIDTarget))
			{
				NPC nPC = Singleton<Game>.Instance.NPCMan.GetNPC(this.mIDTarget);
				if (null == nPC)
				{
					this.mHostPlayer.StopMoveAction();
					this.mHostPlayer.HostMoveCtrl.UpdateMoveStamp(true);
					this.mIDTarget = 0uL;
					hPlayerBehaviorAgentNew.mIsTraceGatherSign = false;
					return HPActionTrace.ETouchResult.ETR_FAILED;
				}
				this.mTargetPos = nPC.ServerPos;
				this.mCurrentTwoOnGround = (!this.mHostPlayer.IsFlying);
				if (hPlayerBehaviorAgentNew.CanTouchArea(nPC.DistToHost, nPC.TouchRadius, TRACE_REASON.GATHER))
				{
					this.mHostPlayer.StopMoveAction();
					this.mHostPlayer.HostMoveCtrl.UpdateMoveStamp(true);
					hPlayerBehaviorAgentNew.mIsTraceGatherSign = false;
					return HPActionTrace.ETouchResult.ETR_SUCCESS;
				}
			}
			else if (Global.ISPLAYERID(this.mIDTarget))
			{
				ElsePlayer elsePlayer = Singleton<Game>.Instance.PlayerMan.GetElsePlayer(this.mIDTarget);
				if (null == elsePlayer)
				{
					this.mHostPlayer.StopMoveAction();
					this.mHostPlayer.HostMoveCtrl.UpdateMoveStamp(true);
					this.mIDTarget = 0uL;
					hPlayerBehaviorAgentNew.mIsTraceGatherSign = false;
					return HPActionTrace.ETouchResult.ETR_FAILED;
				}
				this.mTargetPos = elsePlayer.ServerPos;
				this.mCurrentTwoOnGround = (!elsePlayer.IsFlying && !this.mHostPlayer.IsFlying);
				this.mTargetIsFlying = elsePlayer.IsFlying;
				if (hPlayerBehaviorAgentNew.CanTouchArea(elsePlayer.DistToHost, elsePlayer.TouchRadius, TRACE_REASON.GATHER))
				{
					this.mHostPlayer.StopMoveAction();
					this.mHostPlayer.HostMoveCtrl.UpdateMoveStamp(true);
					hPlayerBehaviorAgentNew.mIsTraceGatherSign = false;
					return HPActionTrace.ETouchResult.ETR_SUCCESS;
				}
			}
			else if (Global.ISMATTERID(this.mIDTarget))
			{
				DynamicObject dynamicObject = Singleton<Game>.Instance.DyObjectMan.GetDynamicObject(this.mIDTarget);
				if (null == dynamicObject)
				{
					this.mHostPlayer.StopMoveAction();
					this.mHostPlayer.HostMoveCtrl.UpdateMoveStamp(true);
					this.mIDTarget = 0uL;
					hPlayerBehaviorAgentNew.mIsTraceGatherSign = false;
					return HPActionTrace.ETouchResult.ETR_FAILED;
				}
				this.mTargetPos = dynamicObject.ServerPos;
				this.mCurrentTwoOnGround = (!this.mHostPlayer.IsFlying);
				if (hPlayerBehaviorAgentNew.CanTouchArea(dynamicObject.DistToHost, dynamicObject.TouchRadius, TRACE_REASON.GATHER))
				{
					this.mHostPlayer.StopMoveAction();
					this.mHostPlayer.HostMoveCtrl.UpdateMoveStamp(true);
					hPlayerBehaviorAgentNew.mIsTraceGatherSign = false;
					return HPActionTrace.ETouchResult.ETR_SUCCESS;
				}
			}
			return HPActionTrace.ETouchResult.ETR_UNDEFINED;
		}
	};
	/// <summary>
	/// Knocks the player to mDest, then waits out the fall-down and get-up animation time before
	/// succeeding.
	/// </summary>
	public class HPActionHitEffect : HPActionBase
	{
		private float mSpeed;

		private float mTime;

		private float mFallDownGetUpTime;

		private Vector3 mDest;

		private bool mIsHitFly;

		private bool mReachDest;

		public HPActionHitEffect(behaviac.Agent pAgent) : base(pAgent)
		{
		}

		public override bool IsInterrupt()
		{
			HPlayerBehaviorAgentNew hPlayerBehaviorAgentNew = (HPlayerBehaviorAgentNew)this.mAgent;
			return !hPlayerBehaviorAgentNew.mHitEffectSign;
		}

		public override void Cancel()
		{
			base.Cancel();
			HPlayerBehaviorAgentNew hPlayerBehaviorAgentNew = (HPlayerBehaviorAgentNew)this.mAgent;
			hPlayerBehaviorAgentNew.mHitEffectSign = false;
		}

		/// <summary>
		/// Taking the max means a second hit never shortens the pending time. The two animation
		/// lengths are then subtracted and the result is clamped at zero. For example, 1.2 s minus
		/// 0.4 s and 0.5 s leaves 0.3 s, so 3 m gives 10 m/s. A zero travel time uses a speed of
		/// 1000.
		/// </summary>
		public void SetMoveParam(Vector3 dest, float time, bool isHitFly)
		{
			this.mDest = dest;
			this.mTime = Mathf.Max(this.mTime, time);
			float fallDownTime = (this.mHostPlayer.ActiveCharacter != null) ? this.mHostPlayer.ActiveCharacter.GetActionTime("hit_down01_c") : 0f;
			float getUpTime = (this.mHostPlayer.ActiveCharacter != null) ? this.mHostPlayer.ActiveCharacter.GetActionTime("hit_getup01") : 0f;
			this.mFallDownGetUpTime = fallDownTime + getUpTime;
			this.mTime -= this.mFallDownGetUpTime;
			this.mTime = Mathf.Max(this.mTime, 0f);
			Vector3 offset = dest - this.mHostPlayer.GetPos();
			float magnitude = offset.magnitude;
			if (this.mTime > 0f)
			{
				this.mSpeed = magnitude / this.mTime;
			}
			else
			{
				this.mSpeed = 1000f;
			}
			this.mIsHitFly = isHitFly;
			this.mReachDest = false;
		}

		protected override void OnFirstUpdate()
		{
			base.OnFirstUpdate();
			this.mHostPlayer.HitFly();
		}

		/// <summary>
		/// In the first phase the player moves until within one step, then snaps and calls
		/// EndHitFly. The second phase counts down the animation time, calls EndHitFly again and
		/// succeeds.
		/// </summary>
		public override behaviac.EBTStatus Update()
		{
			base.Update();
			this.mTime = Mathf.Max(this.mTime - Time.deltaTime, 0f);
			if (!this.mReachDest)
			{
				Vector3 pos = this.mHostPlayer.GetPos();
				Vector3 dir = this.mDest - pos;
				float sqrMagnitude = dir.sqrMagnitude;
				dir = dir.normalized;
				float step = this.mSpeed * Time.deltaTime;
				if (this.mSpeed <= 0f || sqrMagnitude <= step * step)
				{
					this.mHostPlayer.SetPos(this.mDest);
					this.mReachDest = true;
					this.mHostPlayer.EndHitFly();
				}
				else if (this.mHostPlayer.Motor)
				{
					this.mHostPlayer.Motor.DoSimpleMove(TimeMan.DeltaTime, dir, this.mSpeed, false, false, false);
				}
			}
			else
			{
				this.mFallDownGetUpTime -= TimeMan.DeltaTime;
				if (this.mFallDownGetUpTime <= 0f)
				{
					this.mHostPlayer.EndHitFly();
					return behaviac.EBTStatus.BT_SUCCESS;
				}
			}
			return behaviac.EBTStatus.BT_RUNNING;
		}

		/// <summary>
		/// Only ends the hit-fly state; the position and mHitEffectSign are left unchanged.
		/// </summary>
		public void ForceStop()
		{
			this.mHostPlayer.EndHitFly();
		}
	}
}
