/*
 * Keeps the server's instance-gate data and keeps one shared dynamic gate object in the scene in
 * step with it. SetInstGateInfo copies the server message, marks the data valid and calls
 * UpdateInstGate straight away. UpdateInstGate shows the gate at the check position only when the
 * map ID is positive, the current scene is the check map and the end time is still ahead;
 * otherwise it clears the valid flag and removes the gate. UpdateInstGateStatus only removes a
 * still-valid gate once its end time has passed. FinishInstGate only zeroes the map ID, so the
 * gate goes at the next UpdateInstGate call.
 */
using UnityEngine;
using System;
namespace EvteVex
{
    //副本相关的传送门管理
    public class InstGateManager : IDisposable
    {
        //共享副本传送门的对象ID
        private const ulong TeamInstGateId = 3377699721527972ul;

        //副本传送门信息
        public InstGateInfo InstGateInfo { get { return mInstGateInfo; } }
        private InstGateInfo mInstGateInfo = new InstGateInfo();
        public InstGateManager()
        {
        }

        //设置副本传送门信息
        public void SetInstGateInfo(GNET.NotifySelfInstGateInfo serverInfo)
        {
            //保存服务器信息
            mInstGateInfo.instMapId = serverInfo.instMapId;
            mInstGateInfo.instEndTime = serverInfo.instEndTime;
            mInstGateInfo.instCheckMapId = serverInfo.instCheckMapId;
            mInstGateInfo.instCheckPos = new Vector3(serverInfo.instCheckPos.x,
                                                     serverInfo.instCheckPos.y,
                                                     serverInfo.instCheckPos.z);
            // The flag is set before UpdateInstGate runs, and that call clears it again if the
            // gate cannot be shown in this scene or has already expired.
            mInstGateInfo.bIsVaild = true;
            UpdateInstGate();
        }

        public void FinishInstGate()
        {
            mInstGateInfo.instMapId = 0;
        }

        //更新传送门显示
        public void UpdateInstGate()
        {
            // Example: end time 1000 and current time 990 gives 10 > 0, so the gate is shown; at
            // 1000 the difference is 0 and the else branch removes it.
            if (mInstGateInfo != null && mInstGateInfo.instMapId > 0 &&
                mInstGateInfo.instCheckMapId == Bean<DFSceneManager>.Instance.CurrentSceneId &&
                mInstGateInfo.instEndTime - TimeMan.CurrentTime > 0)
            {
                GNET.MatterShowInfo showInfo = new GNET.MatterShowInfo();
                showInfo.base_info = new GNET._MatterShowInfo();
                //共享副本传送门
                showInfo.base_info.matterid = TeamInstGateId;
                showInfo.base_info.matterType = (int)eTGM_MatterType.enumTGM_MT_INSTMOVE;
                showInfo.base_info.posX = mInstGateInfo.instCheckPos.x;
                showInfo.base_info.posY = mInstGateInfo.instCheckPos.y;
                showInfo.base_info.posZ = mInstGateInfo.instCheckPos.z;
                showInfo.base_info.dir = 10;
                Singleton<Game>.Instance.DyObjectMan.DyObjectEnter(ref showInfo);
            }
            else
            {
                mInstGateInfo.bIsVaild = false;
                ulong instGateId = TeamInstGateId;
                // Removal happens only when the object under the shared ID is a DyObjInstGate, so
                // any other object type is left in place.
                if (Singleton<Game>.Instance.DyObjectMan.GetDynamicObject(instGateId) is DyObjInstGate)
                {
                    Singleton<Game>.Instance.DyObjectMan.DyObjectLeaveSyna(instGateId);
                }
            }
        }

        //更新副本传送门状态
        public void UpdateInstGateStatus()
        {
            // Unlike UpdateInstGate, this ignores the scene and map ID and acts only on entries
            // still marked valid, so it does its work once per expiry.
            if (mInstGateInfo != null && mInstGateInfo.bIsVaild && mInstGateInfo.instEndTime < TimeMan.CurrentTime)
            {
                mInstGateInfo.bIsVaild = false;
                ulong instGateId = TeamInstGateId;
                if (Singleton<Game>.Instance.DyObjectMan.GetDynamicObject(instGateId) is DyObjInstGate)
                {
                    Singleton<Game>.Instance.DyObjectMan.DyObjectLeaveSyna(instGateId);
                }
            }
        }

        //dispose
        public void Dispose()
        {
        }
    }
}
