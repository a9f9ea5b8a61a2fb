/*
 * Walks the host player to a point along a navmesh route and reports the route to the player.
 * SetDestination optionally jitters the goal, asks the path finder, and on acceptance signals a
 * start with no path. OnFindWay then grounds the nodes, restarts the signal with the route, and
 * enables Update_Walk. Update_Walk consumes nodes front first until the last one finishes the
 * work. Finish and Cancel both signal the stop.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace EvteVex
{
	public class HPWorkSeekMove : HPWork
	{
		protected Vector3 m_vMoveDest;
		protected List<Vector3> mPathNodes;

		private Vector3 _currNode;
		private Vector3 _prevNode;
		private bool mSeekOk;

		public HPWorkSeekMove(HPWorkManager pWorkMan) : base(HP_WORK.MOVESEEK, pWorkMan)
		{
			mTransMask = 4294967295U;
			Reset();
		}

		public override void Reset()
		{
			base.Reset();
			this.m_vMoveDest = Vector3.zero;
			if ( mPathNodes != null )
			{
				mPathNodes.Clear();
				this.mPathNodes = null;
			}
			this.mSeekOk = false;
		}

		public void SetDestination( Vector3 vMoveDest, bool bRand = false, float radius = 0.8f, Action act = null )
		{
			if ( bRand )
			{
				Vector3 point = Vector3.zero;
                if (NavmeshPathFinder.Instance.GetAroundRandomPoint(vMoveDest, radius, ref point))
				{
					vMoveDest = point;
				}
			}
			m_vMoveDest = vMoveDest;
			mFinishAction = act;
			Vector3 startPos = mPlayer.GetPos();
            if (!NavmeshPathFinder.Instance.FindWay(startPos, m_vMoveDest, new Action<List<Vector3>>(path => {
                OnFindWay(path);
            })))
            {
                Finish();
                return;
            }
            mPlayer.OnStartSeekMove(null);
		}

		public void OnFindWay(List<Vector3> path)
		{
			if (path != null)
			{
				for (int i=0; i<path.Count; i++)
				{
					path[i] = Util.GetGroundPos(path[i]);
				}
                // path and mPathNodes are the same list, so OnStartSeekMove receives it with the
                // first node already removed.
                mPathNodes = path;
                _prevNode = mPlayer.GetPos();
                _currNode = mPathNodes[0];
                mPathNodes.RemoveAt(0);
                mSeekOk = true;
                mPlayer.OnStopSeekMove();
                mPlayer.OnStartSeekMove(path);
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
			base.OnFirstTick();
		}

		public override bool Update(float deltaTime)
		{
			base.Update( deltaTime );

			if ( mSeekOk )
			{
                mPlayer.SetMoveActionSpeed(mPlayer.Speed, 0.0f, 0.0f, 0.0f);
                Update_Walk( deltaTime );
			}
            else
            {
                mPlayer.StopMoveAction();
            }

			return true;
		}

		private void Update_Walk(float deltaTime)
		{
			float speed = mPlayer.Speed;
			Vector3 curPos = mPlayer.GetPos();

			Vector3 target = _currNode - curPos;
			target.y = 0;
			float distance = target.magnitude;
			Vector3 normV = target.normalized;
			// This uses the real distance rather than its square, with no ground check. Example:
			// speed 4 and deltaTime 0.05 give a 0.2 step; a node 0.15 away gets one DoMove along
			// the raw offset with 0.15 as speed, and the next node becomes current.
			if ( distance <= speed*deltaTime )
			{
				if ( mPathNodes.Count > 0 )
				{
                    bool bAllowRot = !mPlayer.IsLockingTarget;
                    mPlayer.Motor.DoMove(deltaTime, target, distance, bAllowRot, mPlayer.LockTargetObject, false);
					mPlayer.HostMoveCtrl.UpdateMoveStamp();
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
                // Far from the node, the direction is normalized and no lock target is passed.
                mPlayer.Motor.DoMove(deltaTime, normV, speed, bAllowRot, null, false);
				mPlayer.HostMoveCtrl.UpdateMoveStamp();
			}
		}

		public override void Finish()
		{
			mIsFinished = true;
			mPlayer.HostMoveCtrl.UpdateMoveStamp( true );
			mPlayer.StopMoveAction();
            mPlayer.OnStopSeekMove();
			mSeekOk = false;
			base.Finish();
		}

		/// <summary>
		/// This marks the work finished but, unlike Finish, drops the route and runs no finish
		/// callback.
		/// </summary>
		public override void Cancel()
		{
			mPlayer.HostMoveCtrl.UpdateMoveStamp( true );
			mPlayer.StopMoveAction();
            mPlayer.OnStopSeekMove();
			if ( mPathNodes != null )
			{
				mPathNodes.Clear();
				mPathNodes = null;
			}
			mSeekOk = false;
			mIsFinished = true;
		}
	}
}
