/*
 * Decides when the host player's position is reported to the server and builds the move message.
 * UpdateMoveStamp sends at once on the first call after a reset and on a stop. Otherwise it sends
 * when the cooldown has run out and the time since the last send reaches an interval that doubles
 * after each timed send, up to MaxMoveInter. Update counts the cooldown down in milliseconds,
 * OnHostTransport rebases the last server position and send time after a teleport, and
 * CmdPlayerMove packs and sends the message.
 */
using System;
using proto;
using C2SPROTO = proto.C2SPROTO;
using GNET;
using UnityEngine;

namespace EvteVex
{
    public class HostMove
    {
        public struct MoveStamp
        {
            public Vector3 pos;
            public Vector3 faceDir;
            public float speed;
            /// <summary>
            /// Milliseconds left before a timed send may happen. Update lowers it by each frame's
            /// time and clamps it at zero.
            /// </summary>
            public long coolTime;

            public int jumpCnt;

            public void Reset()
            {
                pos = Vector3.zero;
                faceDir = Vector3.forward;
                speed = 0f;
                coolTime = 0;

                jumpCnt = 0;
            }
        }


        public Vector3 LastPos { get; set; }        
        /// <summary>
        /// Position last reported to the server, used to work out the speed of the next report.
        /// </summary>
        public Vector3 LastSevPos { get; set; }
        public bool StartMove { get; set; }
        public bool StopMove { get; set; }



        HostPlayer mHostPlayer;

        uint mMoveCmdInter;
        MoveStamp mMoveStamp;
        long mLastSendMoveTime;


        public HostMove(HostPlayer hp)
        {
            mHostPlayer = hp;
            mMoveStamp = new MoveStamp();
            // Leaves StopMove true, so the first UpdateMoveStamp call sends at once.
            ResetMove();
        }

        /// <summary>
        /// Treats the teleport target as already reported and restarts the send timer from now, so
        /// the jump is not read as a very fast move.
        /// </summary>
        public void OnHostTransport(Vector3 pos)
        {
            LastSevPos = pos;
            mLastSendMoveTime = TimeMan.CurrentTick;
            mMoveStamp.Reset();
        }

        public void ResetMove()
        {
            StopMove = true;
            StartMove = false;

            // A reset returns the send interval to MinMoveInter, so doubling starts over for each
            // new movement.
            mMoveCmdInter = (uint)DataContainer.Instance.getConstCfg().MinMoveInter;

            mLastSendMoveTime = 0;

            mHasStartedMoving = false;
            mOptimizeFlag = false;
            mTrebleOptimizeFlag = 0;
        }

        public void Update(float deltaTime)
        {
            long dt = (long)(deltaTime * 1000);
            if (mMoveStamp.coolTime > dt)
            {
                mMoveStamp.coolTime -= dt;
            }
            else
            {
                mMoveStamp.coolTime = 0;
            }
        }

        bool mHasStartedMoving = false;
        bool mOptimizeFlag = false;
        int mTrebleOptimizeFlag = 0;
        /// <summary>
        /// A stop call with no movement since the last reset returns without sending. The first
        /// non-stop call jumps straight to MaxMoveInter when NeedHalfSecOptimizeMove is set.
        /// </summary>
        public void UpdateMoveStamp(bool isStop = false)
        {
            if (isStop)
            {
                if (!mHasStartedMoving) return;

                mHasStartedMoving = false;
            }
            else
            {
                if (!mHasStartedMoving && Singleton<Game>.Instance.PlayerMan.NeedHalfSecOptimizeMove)
                {
                    mMoveCmdInter = (uint)DataContainer.Instance.getConstCfg().MaxMoveInter;
                }

                mHasStartedMoving = true;
            }

            Vector3 pos = mHostPlayer.GetPos();
            uint ticksFromLastCmd = (uint)(TimeMan.CurrentTick - mLastSendMoveTime);
            if (isStop)
            {
                ticksFromLastCmd -= TimeMan.RealDeltaTick;
            }
            // The first send after a reset reports only one frame's duration rather than the time
            // since the previous send.
            ticksFromLastCmd = StopMove ? TimeMan.RealDeltaTick : ticksFromLastCmd;
            bool forceSend = false;
            if (StopMove || isStop)
            {
                forceSend = true;
            }
            if (forceSend || mMoveStamp.coolTime <= 0)
            {
                if (!forceSend && ticksFromLastCmd >= mMoveCmdInter)
                {   
                    forceSend = true;
                    // Example: an interval of 200 becomes 400, then 800, until it is capped at
                    // MaxMoveInter.
                    mMoveCmdInter = mMoveCmdInter * 2;
                    if (mMoveCmdInter > (uint)DataContainer.Instance.getConstCfg().MaxMoveInter)
                    {
                        mMoveCmdInter = (uint)DataContainer.Instance.getConstCfg().MaxMoveInter;
                    }
                }
                if (forceSend)
                {
                    // A floor of 5 ticks keeps the divisor off zero. Ticks are read as
                    // milliseconds, so 3 units over 500 ticks gives 6 units per second.
                    ticksFromLastCmd = Math.Max(5u, ticksFromLastCmd);
                    mMoveStamp.pos = pos;
                    mMoveStamp.faceDir = mHostPlayer.GetDirection();

                    Vector3 delta = LastSevPos - pos;
                    float len = delta.magnitude;
                    mMoveStamp.speed = len / (ticksFromLastCmd * 0.001f);

                    ushort mode = mHostPlayer.Motor.grounded ? (ushort)MOVE_MODE.MOVE_MODE_RUN : (ushort)MOVE_MODE.MOVE_MODE_FLIGHT;
                    mode |= isStop ? (ushort)MOVE_MODE.MOVE_MODE_STOP : (ushort)0;
                    mode |= mHostPlayer.IsLockingTarget ? (ushort)MOVE_MODE.MOVE_MODE_LOCKING_TARGET : (ushort)0;

                    if (Singleton<Game>.Instance.PlayerMan != null)
                    {
                        if (Singleton<Game>.Instance.PlayerMan.NeedTrebleOptimizeMove)
                        {
                            // Bit 15 marks the send as part of an optimized stream. Bit 14 is set
                            // on every third send here (counter 0, then skipped at 1 and 2) and on
                            // every other send in the double mode below.
                            mode |= 1 << 15;
                            //Service optimize server move
                            mTrebleOptimizeFlag %= 3;
                            if (0 == mTrebleOptimizeFlag)
                            {
                                mode |= 1 << 14;
                            }

                            ++mTrebleOptimizeFlag;
                        }
                        else if (Singleton<Game>.Instance.PlayerMan.NeedDoubleOptimizeMove)
                        {
                            //Service optimize server move
                            mode |= 1 << 15;
                            if (!mOptimizeFlag)
                            {
                                mode |= 1 << 14;
                            }

                            mOptimizeFlag = !mOptimizeFlag;
                        }
                    }
                    
                    if (!isStop && !StartMove)
                    {
                        StartMove = true;
                    }

                    if (CharacterMotorController.DebugMove)
                    {
                        LogMan.Logout(LogMan.Tag.Log,
                        (String.Format("CmdPlayerMove stop: {0} {1}, LastPos: {2}, duration: {3}, Speed: {4:F3}, length: {5:F3}, delta: {6:F3}",
                                        isStop, pos.ToString("F3"),
                                        LastSevPos.ToString("F3"),
                                        ticksFromLastCmd,
                                        mMoveStamp.speed,
                                        len,
                                        delta.ToString("F3"))));

                    }
                    CmdPlayerMove(mMoveStamp.pos, mMoveStamp.faceDir, ticksFromLastCmd, mMoveStamp.speed, mode);
                    LastSevPos = mMoveStamp.pos;

                    mMoveStamp.coolTime = 0;
                    mLastSendMoveTime = TimeMan.CurrentTick;
                }

                // Stop move
                if (isStop)
                {
                    // A stop returns the state to its reset form. Any other call that reaches here
                    // clears StopMove, so later sends wait on the interval.
                    ResetMove();
                }
                else
                {
                    StopMove = false;
                }
            }
        }

        public void CmdPlayerMove(Vector3 pos, Vector3 dir, uint time, float speed, ushort mode)
        {
            // The message comes from a pool, so pos is created only when missing, and its fields
            // are overwritten each time.
            C2SPROTO.DoMove msg = C2SCmdPool.GetPooledCmd<C2SPROTO.DoMove>(C2SPROTO.C2SID.ID_DOMOVE);

            if (msg.pos == null)
                msg.pos = new C2SPROTO.C2SVector3();
            msg.pos.x = (float)pos.x;
            msg.pos.y = (float)pos.y;
            msg.pos.z = (float)pos.z;


            // Speed is sent in 1/256 steps with rounding, so 6.0 becomes 1536. Duration is cut to
            // 16 bits.
            msg.speed = (uint)(speed * 256 + 0.5f);
            msg.mode = (ushort)mode;
            msg.duration = (ushort)time;
            msg.dir = MathUtil.CompressDirH(dir);

            C2S.SendCommandProto<C2SPROTO.DoMove>(13, ref msg);

        }
    }
}
