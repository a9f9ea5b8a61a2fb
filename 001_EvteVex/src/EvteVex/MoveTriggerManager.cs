/*
 * Keeps a list of position triggers and checks on each Upadte call whether the host player stands
 * inside one. SetMoveTriggerInfo adds a trigger unless its ID is already listed. Upadte tests only
 * the X and Z distances and fires at most one trigger per call. It loads that trigger's cutscene
 * if it has one, removes the trigger and passes its ID to the Lua function
 * GameManager.ArriveMoveTrigger_CS. The host player is fetched once in the constructor, so if that
 * returns null, Upadte always returns early.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
namespace EvteVex
{
    public class MoveTriggerInfo
    {
        public int    triggerId;
        public int    cutsceneId;
        public Vector3 moveTriggerPos;
        public int    range;
        //构造函数
        public MoveTriggerInfo() { }
    }
    public class MoveTriggerManager
    {

        private HostPlayer mhostplayer;
        private List<MoveTriggerInfo> mMoveInfoList = new List<MoveTriggerInfo>();
        public MoveTriggerManager()
        {
            if (mhostplayer == null)
            {
                mhostplayer = Singleton<Game>.Instance.GetHostPlayer();
            }
        }
        public void SetMoveTriggerInfo(int triggerId,int cutsceneId,int posX,int posY,int posZ,int range)
        {
            // Duplicate IDs are ignored, so the first range and cutscene given for an ID stay
            // until that trigger fires or Clear runs.
            if (!IsTriggerExit(triggerId))
            {
                MoveTriggerInfo info = new MoveTriggerInfo();
                info.triggerId = triggerId;
                info.cutsceneId = cutsceneId;
                info.moveTriggerPos = new Vector3((float)posX, (float)posY, (float)posZ);
                info.range = range;
                mMoveInfoList.Add(info);
            }
        }
        public bool IsTriggerExit(float triggerId)
        {
            bool found = false;
            for (int i = 0; i < mMoveInfoList.Count; ++i)
            {
                if (mMoveInfoList[i].triggerId == triggerId)
                {
                    found = true;
                    break;
                }
            }

            return found;
        }
        public bool IsMoveListEmpty()
        {
            if (mMoveInfoList.Count > 0)
            {
                return false;
            }
            return true;
        }

        public void Upadte()
        {
            if (mhostplayer == null) return;
            if (mMoveInfoList == null || mMoveInfoList.Count == 0) return;
            Vector3 pos = mhostplayer.GetPos();
            // -1 means no trigger was hit, so Lua is called only after a match.
            Int32 moveTriggerId = -1;
            // The loop scans from the end, so RemoveAt(i) does not shift any entry still to be
            // checked, and the most recently added trigger in range wins when several overlap.
            for (int i = mMoveInfoList.Count - 1; i > -1; i--)
            {
                // The test is a square on X and Z, and height is ignored. Example: a trigger at
                // (10,0,10) with range 5 fires for a player at (14,50,6), but not at (15,0,10),
                // because |15-10| = 5 is not < 5.
                if (mMoveInfoList[i] != null && Math.Abs(mMoveInfoList[i].moveTriggerPos.x - pos.x) < mMoveInfoList[i].range &&
                    Math.Abs(mMoveInfoList[i].moveTriggerPos.z - pos.z) < mMoveInfoList[i].range)
                {
                    // A cutscene ID of -1 means no cutscene; the trigger is still removed and
                    // reported.
                    if (Singleton<Game>.Instance.CutsceneMan != null && mMoveInfoList[i].cutsceneId != -1)
                    {
                        Singleton<Game>.Instance.CutsceneMan.LoadCutScene(mMoveInfoList[i].cutsceneId, true);
                    }
                    moveTriggerId = mMoveInfoList[i].triggerId;
                    mMoveInfoList.RemoveAt(i);
                    break;
                }
            }
            if (moveTriggerId != -1)
            {
                object[] param = { moveTriggerId };
                Bean<LuaScriptMgr>.Instance.CallLuaFunction("GameManager.ArriveMoveTrigger_CS", param);
            }
        }

        public void Clear()
        {
            if (mMoveInfoList.Count > 0)
            {
                mMoveInfoList.Clear();
            }
        }
    }
}
