/*
 * Moves the host player along a navmesh path toward an NPC, another player or a dynamic object,
 * then acts on it once in reach. Callers set the target and reason with ChangeTarget, and a
 * prepared skill with SetPrepSkillID. Each grounded Update refreshes the target's server position
 * and checks reach; only when no path is active does it ask SetDestination for one near the
 * target. The path finder hands the route to OnFindWay, which arms Update_Walk, and TouchTarget
 * finishes the work and issues the attack, skill, pickup, gather or hunt. Reaching the last node
 * finishes the work whether or not the target was touched.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace EvteVex
{
	public class HPWorkSeekAttack : HPWork
	{
		protected Vector3 m_vMoveDest;
		protected List<Vector3> mPathNodes;

		private Vector3 _currNode;
		private Vector3 _prevNode;
		private bool mSeekOk;

		private TRACE_REASON mReason;
		private ulong mIDTarget;
		private int mIDPrepSkill;
		private int mPrepSectIdx;
		private Vector3 mTargetPos;

		public HPWorkSeekAttack(HPWorkManager pWorkMan) : base(HP_WORK.ATTACKSEEK, pWorkMan)
		{
			mTransMask = 4294967295U;
			Reset();
		}

		public override void Reset()
		{
			base.Reset();
			this.m_vMoveDest = Vector3.zero;
			// This is the list the path finder passed to OnFindWay, so clearing it empties that
			// same object.
			if (mPathNodes != null)
			{
				mPathNodes.Clear();
				mPathNodes = null;
			}
			mIDTarget = 0uL;
			mReason = TRACE_REASON.NONE;
			mIDPrepSkill = 0;
			mPrepSectIdx = -1;
			mTargetPos.Set(0f, 0f, 0f);
			mSeekOk = false;
		}

		public TRACE_REASON GetTraceReason()
		{
			return mReason;
		}

		public ulong GetTarget()
		{
			return mIDTarget;
		}

		public void ChangeTarget(ulong idTarget, TRACE_REASON iReason)
		{
			mIDTarget = idTarget;
			mReason = iReason;
		}

		public void SetPrepSkillID(int idSkill, int sectionIdx)
		{
			mIDPrepSkill = idSkill;
			mPrepSectIdx = sectionIdx;
		}

		/// <summary>
		/// Each of the three target kinds calls Finish before looking the target up, so the work
		/// ends even when the target is gone or the action is refused. ATTACK strikes only if the
		/// target is still the selected one and attackable. SPELL casts the prepared skill on the
		/// targets gathered around it. Matter targets are picked up, gathered if allowed, or
		/// hunted.
		/// </summary>
		private void TouchTarget()
		{
			if ( Global.ISNPCID( mIDTarget ) )
			{
				Finish();
				NPC nPC = Singleton<Game>.Instance.NPCMan.GetNPC( mIDTarget );
				if ( nPC == null )
				{
					return;
				}
				if ( mReason == TRACE_REASON.ATTACK )
				{
					if ( this.mPlayer != null && this.mIDTarget == this.mPlayer.SelTargetID && this.mPlayer.AttackableJudge( this.mIDTarget, false ) )
					{
						this.mWorkMan.GetHostPlayer().TryNormalAttackImmediately( this.mIDTarget );
						return;
					}
				}
				else
				{
					if ( mReason == TRACE_REASON.SPELL )
					{
						if ( this.mPlayer != null )
						{
							this.mPlayer.CastSkill( this.mIDPrepSkill, this.mPrepSectIdx, this.mPlayer.GetAllTargetsAroundTarget( this.mIDTarget, this.mIDPrepSkill ) );
							return;
						}
					}
				}
			}
			else
			{
				if ( Global.ISPLAYERID( mIDTarget ) )
				{
					Finish();
					ElsePlayer elsePlayer = Singleton<Game>.Instance.PlayerMan.GetElsePlayer( mIDTarget );
					if ( elsePlayer == null )
					{
						return;
					}
					if ( mReason == TRACE_REASON.ATTACK )
					{
						if ( this.mIDTarget == this.mPlayer.SelTargetID && this.mPlayer.AttackableJudge( this.mIDTarget, false ) )
						{
							this.mWorkMan.GetHostPlayer().TryNormalAttackImmediately( this.mIDTarget );
							return;
						}
					}
					else
					{
						if ( this.mReason == TRACE_REASON.SPELL )
						{
							this.mPlayer.CastSkill( this.mIDPrepSkill, this.mPrepSectIdx, this.mPlayer.GetAllTargetsAroundTarget( this.mIDTarget, this.mIDPrepSkill ) );
							return;
						}
					}
				}
				else
				{
					if ( Global.ISMATTERID( mIDTarget ) )
					{
						this.Finish();
						DynamicObject dynamicObject = Singleton<Game>.Instance.DyObjectMan.GetDynamicObject( mIDTarget );
						if ( dynamicObject == null )
						{
							return;
						}
						if ( mReason == TRACE_REASON.PICKUP )
						{
							Bean<GameSession>.Instance.CmdCache.CmdPickUpMatter( this.mIDTarget, dynamicObject.TID );
							return;
						}
						if ( mReason == TRACE_REASON.GATHER )
						{
							if ( this.mPlayer.CanGatherDyObj( dynamicObject ) )
							{
								Bean<GameSession>.Instance.CmdCache.CmdGatherMine( this.mIDTarget, dynamicObject.TID );
								return;
							}
						}
						else
						{
							if ( mReason == TRACE_REASON.TREASURE_HUNT )
							{
								this.mPlayer.BeginHuntTreasure( dynamicObject );
								return;
							}
						}
					}
                    else
                    {
                        if (mIDTarget == 0)
                        {
                            if (mReason == TRACE_REASON.SPELL)
                            {
                                this.mPlayer.CastSkill(mIDPrepSkill, mPrepSectIdx, this.mPlayer.GetAllTargetsAroundTarget(mIDTarget, mIDPrepSkill));
                                return;
                            }
                        }
                    }
				}
			}
		}

		/// <summary>
		/// With bRand, the destination becomes a random navmesh point within radius of the given
		/// one when such a point is found, else the given point. The route comes back through
		/// OnFindWay; if FindWay returns false, the work finishes at once.
		/// </summary>
		public void SetDestination(Vector3 vMoveDest, bool bRand = false, float radius = 0.8f, Action act = null)
		{
			if (bRand)
			{
				Vector3 point = Vector3.zero;
				if (NavmeshPathFinder.Instance.GetAroundRandomPoint(vMoveDest, radius, ref point))
				{
					vMoveDest = point;
				}
			}
			m_vMoveDest = vMoveDest;
			// This callback runs from ObjectWork.Finish when the work finishes.
			mFinishAction = act;

			Vector3 startPos = mPlayer.GetPos();

			if (!NavmeshPathFinder.Instance.FindWay(startPos, m_vMoveDest, new Action<List<Vector3>>(path => {
				OnFindWay(path);
			})))
			{
				Finish();
			}
		}
        

		/// <summary>
		/// Each node is dropped onto the ground in place in the list passed in, and that list is
		/// kept and consumed front first, so the first node becomes _currNode at once. A null path
		/// finishes the work.
		/// </summary>
		public void OnFindWay(List<Vector3> path)
		{
			if (path != null)
			{
				for (int i=0; i<path.Count; i++)
				{
					path[i] = Util.GetGroundPos(path[i]);
				}
				mPathNodes = path;
				_prevNode = mPlayer.GetPos();
				_currNode = mPathNodes[0];
				mPathNodes.RemoveAt(0);
				mSeekOk = true;
            }
            else
			{
				_prevNode = mPlayer.GetPos();
				_currNode = mPlayer.GetPos();
				mSeekOk = false;
				Finish();
			}
		}

		protected override void OnFirstTick()
		{
			LogMan.Logout(LogMan.Tag.Log, "HPWorkSeekAttack OnFirstTick");
			base.OnFirstTick();
            mPlayer.SetMoveActionSpeed(mPlayer.Speed, 0.0f, 0.0f, 0.0f);
		}

		/// <summary>
		/// Target checks run only while grounded; in the air the player keeps walking the current
		/// path. A vanished target clears mIDTarget and skips walking for that tick.
		/// </summary>
		public override bool Update(float deltaTime)
		{
			base.Update(deltaTime);

			if (mPlayer.Motor.grounded)
			{
				if (Global.ISNPCID(mIDTarget))
				{
					NPC nPC = Singleton<Game>.Instance.NPCMan.GetNPC(mIDTarget);
					if (nPC == null)
					{
						mIDTarget = 0uL;
						return true;
					}
					mTargetPos = nPC.ServerPos;
					// For SPELL, the skill's own range is tried before the general touch distance.
					if (mReason == TRACE_REASON.SPELL && mPlayer.CanSkillTouchTarget(mIDPrepSkill, mPrepSectIdx, mTargetPos, nPC.TouchRadius))
					{
						TouchTarget();
						return true;
					}
					if (mPlayer.CanTouchTarget(nPC.DistToHost, nPC.TouchRadius, mReason))
					{
						TouchTarget();
						return true;
					}
					// A new path is requested only while none is active, so target movement does
					// not change a path already set; TouchRadius serves as the random spread
					// around the target.
					if (!mSeekOk)
					{
						SetDestination(mTargetPos, true, nPC.TouchRadius);
					}
				}
				else if (Global.ISPLAYERID(mIDTarget))
				{
					ElsePlayer elsePlayer = Singleton<Game>.Instance.PlayerMan.GetElsePlayer(mIDTarget);
					if (elsePlayer == null)
					{
						mIDTarget = 0uL;
						return true;
					}
					mTargetPos = elsePlayer.ServerPos;
					if (mReason == TRACE_REASON.SPELL && mPlayer.CanSkillTouchTarget(mIDPrepSkill, mPrepSectIdx, mTargetPos, elsePlayer.TouchRadius))
					{
						TouchTarget();
						return true;
					}
					if (mPlayer.CanTouchTarget(elsePlayer.DistToHost, elsePlayer.TouchRadius, mReason))
					{
						TouchTarget();
						return true;
					}
					if (!mSeekOk)
					{
						SetDestination(mTargetPos, true, elsePlayer.TouchRadius);
					}
				}
				else if (Global.ISMATTERID(mIDTarget))
				{
					DynamicObject dynamicObject = Singleton<Game>.Instance.DyObjectMan.GetDynamicObject(mIDTarget);
					if (dynamicObject == null)
					{
						mIDTarget = 0uL;
						return true;
					}
					mTargetPos = dynamicObject.ServerPos;
					if (mPlayer.CanTouchTarget(dynamicObject.DistToHost, dynamicObject.TouchRadius, mReason))
					{
						TouchTarget();
						return true;
					}
					if (!mSeekOk)
					{
						SetDestination(mTargetPos, true, dynamicObject.TouchRadius);
					}
				}
			}
			if ( mSeekOk )
			{
				Update_Walk( deltaTime );
			}

			return true;
		}

		private void Update_Walk(float deltaTime)
		{
			float speed = mPlayer.Speed;
			Vector3 curPos = mPlayer.GetPos();

			Vector3 dir = _currNode - curPos;
			dir.y = 0;
			float distanceSqr = dir.sqrMagnitude;
			dir = dir.normalized;
			// Example: speed 5 and deltaTime 0.04 give a 0.2 step. Within 0.2 (squared 0.04) of
			// the node and on the ground, the player is placed on it and the next node is taken,
			// or the work finishes after the last one.
			float dt = speed*deltaTime;
            if (distanceSqr <= dt * dt && mPlayer.Motor.grounded)
			{
				if (mPathNodes.Count > 0)
				{
					mPlayer.SetPos(_currNode);
					_currNode = mPathNodes[0];
					mPathNodes.RemoveAt( 0 );
				}
				else
				{
					Finish();
				}
			}
			else
			{
                bool bAllowRot = !mPlayer.IsLockingTarget;
                mPlayer.Motor.DoMove(deltaTime, dir, speed, bAllowRot, mPlayer.LockTargetObject, false);
				mPlayer.HostMoveCtrl.UpdateMoveStamp();
			}
		}

		public override void Finish()
		{
			mIsFinished = true;
			mPlayer.HostMoveCtrl.UpdateMoveStamp( true );
			mPlayer.StopMoveAction();
			mSeekOk = false;
			base.Finish();
		}

		/// <summary>
		/// Unlike Finish, this drops the path and marks the work finished without running the
		/// finish callback.
		/// </summary>
		public override void Cancel()
		{
			mPlayer.HostMoveCtrl.UpdateMoveStamp( true );
			mPlayer.StopMoveAction();
			if ( mPathNodes != null )
			{
				mPathNodes.Clear();
				mPathNodes = null;
			}
			this.mSeekOk = false;
			mIsFinished = true;
		}
	}
}
