/*
 * Keeps the mode name and position for a guide-move marker and a guide wall and turns them into
 * dynamic objects. The Set methods store the data and then create the object. The Create methods
 * fill a MatterShowInfo with a type and a position and pass it to DyObjectMan.DyObjectEnter, and
 * the Clear methods remove the object again. Each kind uses one fixed matter id in both create and
 * clear, so clearing finds what creating added.
 */
using UnityEngine;
using GNET;
using System;

namespace EvteVex
{
    public class GuideMoveInfo
    {
        public string modeName;
        public Vector3 guideMovePos;
    }

    /// <summary>
    /// 教学行走
    /// </summary>
    public class GuideMoveManager : IDisposable
    {
        public GuideMoveInfo GuideMoveInfo { get { return mGuideMoveInfo; } }
        /// <summary>
        /// Allocated up front and exposed without a setter, so the property never returns null and
        /// callers share this instance.
        /// </summary>
        private GuideMoveInfo mGuideMoveInfo = new GuideMoveInfo();

        public GuideMoveInfo GuideWall { get { return mGuideWall; } }
        private GuideMoveInfo mGuideWall = new GuideMoveInfo();

        public GuideMoveManager()
        {
        }

        //脚本调用的方法，不可删除
        public void SetGuideMoveInfo(string modeName, float posX, float posY, float posZ)
        {
            mGuideMoveInfo.modeName = modeName;
            mGuideMoveInfo.guideMovePos = new Vector3(posX, posY, posZ);

            CreateGuideMove();
        }

        //脚本调用的方法，不可删除
        public void SetGuideWallInfo(string modeName, float posX, float posY, float posZ)
        {
            mGuideWall.modeName = modeName;
            mGuideWall.guideMovePos = new Vector3(posX, posY, posZ);

            CreateGuideWall();
        }

        public void CreateGuideMove()
        {
            if (mGuideMoveInfo != null && mGuideMoveInfo.modeName != "")
            {
                MatterShowInfo info = new MatterShowInfo();
                info.base_info = new _MatterShowInfo();
                // The same literal id is looked up by ClearGuideMove.
                info.base_info.matterid = 3377699721528072;
                info.base_info.matterType = (int)DYOBJ_TYPE.GUIDE_MOVE;
                info.base_info.posX = mGuideMoveInfo.guideMovePos.x;
                info.base_info.posY = mGuideMoveInfo.guideMovePos.y;
                info.base_info.posZ = mGuideMoveInfo.guideMovePos.z;
                info.base_info.dir = 1;

                Game.Instance.DyObjectMan.DyObjectEnter(ref info);
            }
        }

        public void CreateGuideWall()
        {
            if (mGuideMoveInfo != null && mGuideMoveInfo.modeName != "")
            {
                MatterShowInfo info = new MatterShowInfo();
                info.base_info = new _MatterShowInfo();
                info.base_info.matterid = 3377699721528073;                 // 固定的唯一ID，以免冲突
                info.base_info.matterType = (int)DYOBJ_TYPE.GUIDE_WALL;
                info.base_info.posX = mGuideWall.guideMovePos.x;
                info.base_info.posY = mGuideWall.guideMovePos.y;
                info.base_info.posZ = mGuideWall.guideMovePos.z;
                info.base_info.dir = 1;

                Game.Instance.DyObjectMan.DyObjectEnter(ref info);
            }
        }

        public void ClearGuideMove()
        {
            ulong someUniqueId = 3377699721528072;

            // The as cast gives null when the id is absent or belongs to another object type, and
            // then nothing is removed.
            if (Game.Instance.DyObjectMan.GetDynamicObject(someUniqueId) as DyObjGuideMove != null)
            {
                Game.Instance.DyObjectMan.DyObjectLeaveSyna(someUniqueId);
            }
        }

        public void ClearGuideWall()
        {
            ulong someUniqueId = 3377699721528073;

            if (Game.Instance.DyObjectMan.GetDynamicObject(someUniqueId) as DyObjGuideWall != null)
            {
                Game.Instance.DyObjectMan.DyObjectLeaveSyna(someUniqueId);
            }
        }

        #region IDispose Implement

        /// <summary>
        /// Dispose does not remove the created objects; the Clear methods do that.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion
    }
}
