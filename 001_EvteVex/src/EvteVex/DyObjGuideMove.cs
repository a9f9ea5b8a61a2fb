/*
 * Marks a guided-move destination. Its model comes from the host player's guide-move state, and
 * each frame it checks whether the host player has reached it. On arrival it notifies Lua once and
 * then stops updating.
 */
using System;
using UnityEngine;
using GNET;

namespace EvteVex
{
    public class DyObjGuideMove : DynamicObject
    {
        private ulong mMatterId = 0;

        private HostPlayer _hostPlayer = null;

        private bool mIsRun = true;

        public DyObjGuideMove()
        {
            mDyObjType = DYOBJ_TYPE.GUIDE_MOVE;
        }


        public override void Dispose()
        {
            base.Dispose();
        }


        public override bool Init(MatterShowInfo info)
        {
            // Reads the host player during Init, so a host player with guide-move info must
            // already exist.
            mModelName = hostPlayer.GuideMoveMan.GuideMoveInfo.modeName;
            mName = Bean<Locale>.Instance.GetBaseString("INST_GATE");

            mMatterId = info.base_info.matterid;
            return base.Init(info);
        }

        protected override void InitGameObjectState()
        {
            base.InitGameObjectState();

            if (mCharacter == null || RootObject == null)
                return;

            InitAnimatorState();
        }

        /// <summary>
        /// Fetches the host player once and caches it; while none exists, every read asks again.
        /// </summary>
        HostPlayer hostPlayer
        {
            get
            {
                if (_hostPlayer == null)
                {
                    _hostPlayer = Singleton<Game>.Instance.GetHostPlayer();
                }
                return _hostPlayer;
            }
        }

        public override void Update(float deltaTime)
        {
            if (mIsRun)
            {
                base.Update(deltaTime);
                if (hostPlayer == null)
                    return;

                Vector3 hostposition = hostPlayer.GetPos();
                Vector3 meposition = GetPos();
                // Only x and z are compared and height is ignored. For example, gaps of 0.5 in x
                // and 0.9 in z count as arrival.
                if (Math.Abs(meposition.x - hostposition.x) < 1f && Math.Abs(meposition.z - hostposition.z) < 1f)
                {
                    Bean<LuaScriptMgr>.Instance.CallLuaFunction("GameManager.ArriveMoveGuide_CS");

                    // Clearing the flag prevents repeat Lua calls and also skips base.Update from
                    // then on.
                    mIsRun = false;
                }
            }
        }
    }
}
