/*
 * Chases a target in a straight line, without path finding, and acts on it once in reach.
 * ChangeTarget and SetPrepSkillID set what to follow and why. Each grounded Update refreshes the
 * target's server position from the NPC, player or object manager and calls TouchTarget when in
 * range. On ticks that don't return earlier, Update_Move steps toward the last known position.
 * TouchTarget ends the work and issues the attack, skill, NPC greeting, pickup, gather or hunt;
 * reaching the position without a touch finishes the work with no action.
 */
using UnityEngine;

namespace EvteVex
{
	class HPWorkTrace : HPWork
	{
		private ulong mIDTarget;
		private Vector3 mTargetPos;
		private TRACE_REASON mReason;
		private Vector3 mCurDir;
		private int mIDPrepSkill;
		private int mPrepSectIdx;

		public HPWorkTrace(HPWorkManager pWorkMan) : base(HP_WORK.TRACE, pWorkMan)
		{
			mTransMask = 4294967295U;
			Reset();
		}

		public ulong GetTarget()
		{
			return mIDTarget;
		}

		public TRACE_REASON GetTraceReason()
		{
			return mReason;
		}

		public override void Reset()
		{
			base.Reset();
			mIDTarget = 0uL;
			mReason = TRACE_REASON.NONE;
			mIDPrepSkill = 0;
			mPrepSectIdx = -1;
			mTargetPos.Set( 0f, 0f, 0f );
			mCurDir.Set( 0f, 0f, 0f );
		}

		protected override void OnFirstTick()
		{
			base.OnFirstTick();
		}

		public void ChangeTarget(ulong idTarget, TRACE_REASON iReason)
		{
			mIDTarget = idTarget;
			mReason = iReason;
		}

		public void SetPrepSkillID(int idSkill, int sectIdx)
		{
			mIDPrepSkill = idSkill;
			mPrepSectIdx = sectIdx;
		}

		/// <summary>
		/// The three target kinds each call Finish before looking up the target, so the work ends
		/// even if the target is missing or the action is refused. A zero id with SPELL casts the
		/// prepared skill with no target id and leaves finishing to Update.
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
					// Attacks only if the target is still the selected one and is attackable.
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
					else
					{
						// TALK applies only to NPCs and sends the greeting command.
						if ( this.mReason == TRACE_REASON.TALK )
						{
							Bean<GameSession>.Instance.CmdCache.CmdNPCHello( this.mIDTarget );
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
						// PICKUP always sends its command; GATHER sends only when the player can
						// gather the object; otherwise TREASURE_HUNT starts a hunt.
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
						if ( mIDTarget == 0uL )
						{
							if ( mReason == TRACE_REASON.SPELL )
							{
								this.mPlayer.CastSkill( this.mIDPrepSkill, this.mPrepSectIdx, this.mPlayer.GetAllTargetsAroundTarget( 0uL, this.mIDPrepSkill ) );
							}
						}
					}
				}
			}
		}

		public override bool Update(float deltaTime)
		{
			base.Update(deltaTime);

			// Reach checks run only on the ground; in the air, Update_Move still follows the last
			// known target position.
			if ( mPlayer.Motor.grounded )
            {
				if ( Global.ISNPCID( mIDTarget ) )
				{
					NPC nPC = Singleton<Game>.Instance.NPCMan.GetNPC( mIDTarget );
					if ( nPC == null )
					{
						// A vanished target clears the id and skips movement this tick; if zero
						// matches none of the id kinds, a later grounded tick takes the zero
						// branch below.
						mIDTarget = 0uL;
						return true;
					}
					mTargetPos = nPC.ServerPos;
					// For SPELL, the skill's own range is tried before the general touch distance.
					if ( mReason == TRACE_REASON.SPELL && mPlayer.CanSkillTouchTarget(mIDPrepSkill, mPrepSectIdx, mTargetPos, nPC.TouchRadius ) )
					{
						TouchTarget();
						return true;
					}
					if ( mPlayer.CanTouchTarget( nPC.DistToHost, nPC.TouchRadius, mReason ) )
					{
						TouchTarget();
						return true;
					}
				}
				else
				{
					if ( Global.ISPLAYERID( mIDTarget ) )
					{
						ElsePlayer elsePlayer = Singleton<Game>.Instance.PlayerMan.GetElsePlayer( mIDTarget );
						if ( elsePlayer == null )
						{
							mIDTarget = 0uL;
							return true;
						}
						mTargetPos = elsePlayer.ServerPos;
						if ( mReason == TRACE_REASON.SPELL && mPlayer.CanSkillTouchTarget( mIDPrepSkill, mPrepSectIdx, mTargetPos, elsePlayer.TouchRadius ) )
						{
							TouchTarget();
							return true;
						}
						if ( mPlayer.CanTouchTarget( elsePlayer.DistToHost, elsePlayer.TouchRadius, mReason ) )
						{
							TouchTarget();
							return true;
						}
					}
					else
					{
						if ( Global.ISMATTERID( mIDTarget ) )
						{
							DynamicObject dynamicObject = Singleton<Game>.Instance.DyObjectMan.GetDynamicObject( mIDTarget );
							if ( dynamicObject == null )
							{
								mIDTarget = 0uL;
								return true;
							}
							mTargetPos = dynamicObject.ServerPos;
							if ( mPlayer.CanTouchTarget( dynamicObject.DistToHost, dynamicObject.TouchRadius, mReason ) )
							{
								TouchTarget();
								return true;
							}
						}
						else
						{
							// TouchTarget does not finish in this case, so Finish follows it.
							if ( mIDTarget == 0uL )
							{
								TouchTarget();
								Finish();
								return true;
							}
						}
					}
				}
			}
			Update_Move( deltaTime );

			return true;
		}

		private void Update_Move(float deltaTime)
		{
			if ( mIDTarget == 0uL )
			{
				return;
			}
			float speed = mPlayer.Speed;
			Vector3 curPos = mPlayer.GetPos();
			this.mCurDir = this.mTargetPos - curPos;
			this.mCurDir.y = 0f;
			float num_dist = this.mCurDir.sqrMagnitude;
			this.mCurDir = this.mCurDir.normalized;
			this.mPlayer.SetMoveActionSpeed(speed, 0f, 0f, 0f);
			// Example: speed 6 and deltaTime 0.05 give a 0.3 step. Within 0.3 (squared 0.09) of
			// the target position and on the ground, the player snaps onto it and the work
			// finishes without TouchTarget.
			float d = speed*deltaTime;

            if (num_dist <= d * d && mPlayer.Motor.grounded) // 接触目标
            {
                this.mPlayer.SetPos( mTargetPos );
				Finish();
			}
			else
			{
                bool bAllowRot = !mPlayer.IsLockingTarget;
                this.mPlayer.Motor.DoMove(deltaTime, mCurDir, speed, bAllowRot, mPlayer.LockTargetObject, false);
				this.mPlayer.HostMoveCtrl.UpdateMoveStamp();
			}
		}

		public override void Finish()
		{
			mIsFinished = true;
			mPlayer.HostMoveCtrl.UpdateMoveStamp( true );
			mPlayer.StopMoveAction();
			base.Finish();
		}

		/// <summary>
		/// This stops the movement but neither marks the work finished nor runs the finish
		/// callback.
		/// </summary>
		public override void Cancel()
		{
			mPlayer.HostMoveCtrl.UpdateMoveStamp( true );
			mPlayer.StopMoveAction();
		}
	}
}
