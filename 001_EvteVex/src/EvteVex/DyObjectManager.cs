/*
 * Owns every dynamic object on the client, keyed by matter id. DyObjectEnter builds the subclass
 * that matches the matter type and stores it in both a dictionary and a key list; the list fixes
 * the order for Update, LateUpdate and the searches, while the dictionary gives direct lookup.
 * Removal is immediate through DyObjectLeave, or deferred through DyObjectLeaveSyna, whose ids are
 * applied at the end of Update after every object has been updated. Root objects created by
 * DynamicObject.Init are parented under one lazily created container.
 */
using System;
using GNET;
using System.Collections.Generic;
using UnityEngine;

namespace EvteVex
{
    public class DyObjectManager : IDisposable
    {
        /// <summary>
        /// Each id added by DyObjectEnter goes into both this dictionary and mObjectKeyList; loops
        /// walk the list and check ContainsKey before reading the dictionary.
        /// </summary>
        protected Dictionary<ulong, DynamicObject> mDicObjects;
        private List<ulong> mObjectKeyList;
        protected GameObject mDynamicContainer;

        //all Keys
        public List<ulong> ObjectKeyList
        {
            get { return mObjectKeyList; }
        }

        /// <summary>
        /// Returns the live dictionary itself, so callers that add or remove through it leave
        /// mObjectKeyList out of step.
        /// </summary>
        public Dictionary<ulong, DynamicObject> AllDyObjs {
            get {
                return this.mDicObjects;
            }
        }

        /// <summary>
        /// Ids queued by DyObjectLeaveSyna, removed after the update loop so the key list does not
        /// shrink while that loop is walking it.
        /// </summary>
        List<ulong> SynaDeleteList = new List<ulong>();
        public DyObjectManager()
        {
            mDicObjects = new Dictionary<ulong, DynamicObject>();
            mObjectKeyList = new List<ulong>();
        }

        /// <summary>
        /// Disposes each listed object, empties both collections and destroys the container; a
        /// later GetDynamicContainer call creates a new one.
        /// </summary>
        public void Dispose()
        {
            for (int i = 0; i < mObjectKeyList.Count; i++)
            {
                if (mDicObjects.ContainsKey(mObjectKeyList[i]))
                {
                    mDicObjects[mObjectKeyList[i]].Dispose();
                }
            }
            mDicObjects.Clear();
            mObjectKeyList.Clear();

            if (mDynamicContainer != null)
            {
                MonoBehaviour.Destroy(mDynamicContainer);
                mDynamicContainer = null;
            }
        }

        public bool OnLeaveGameWorld()
        {
            return true;
        }

        /// <summary>
        /// Calls OnEnterGameWorld on each object in key-list order, which re-grounds its stored
        /// position.
        /// </summary>
        public bool OnEnterGameWorld()
        {
            for (int i = 0; i < mObjectKeyList.Count; i++)
            {
                if (mDicObjects.ContainsKey(mObjectKeyList[i]))
                {
                    //tell the dynamic objects, the game is ready
                    mDicObjects[mObjectKeyList[i]].OnEnterGameWorld();
                }
            }
            return true;
        }

        public DynamicObject GetDynamicObject(ulong id)
        {
            if (mDicObjects.ContainsKey(id))
            {
                return mDicObjects[id];
            }
            return null;
        }

        /// <summary>
        /// Returns a new list, empty when nothing matches, in the order objects were added.
        /// </summary>
        public List<DynamicObject> GetDynamicObjectByType(DYOBJ_TYPE eType)
        {
            List<DynamicObject> dynamicObjList = new List<DynamicObject>();
            for (int i = 0; i < mObjectKeyList.Count; i++)
            {
                if (mDicObjects.ContainsKey(mObjectKeyList[i]))
                {
                    DynamicObject dyObj = mDicObjects[mObjectKeyList[i]];
                    if (dyObj != null && dyObj.DyObjType == eType)
                    {
                        dynamicObjList.Add(dyObj);
                    }
                }
            }
            return dynamicObjList;
        }

        /// <summary>
        /// Same scan as GetDynamicObjectByType, matching the template id instead of the type.
        /// </summary>
        public List<DynamicObject> GetDynamicObjectsByTid(int tid)
        {
            List<DynamicObject> dynamicObjList = new List<DynamicObject>();
            for (int i = 0; i < mObjectKeyList.Count; i++)
            {
                if (mDicObjects.ContainsKey(mObjectKeyList[i]))
                {
                    DynamicObject dyObj = mDicObjects[mObjectKeyList[i]];
                    if (dyObj != null && dyObj.TID == tid)
                        dynamicObjList.Add(dyObj);
                }
            }
            return dynamicObjList;
        }

        /// <summary>
        /// Maps matterType to a subclass; an unknown type returns null without creating anything.
        /// When Init fails, the partly built object is disposed so its root object and culling
        /// bound are released.
        /// </summary>
        protected DynamicObject CreateDynameicObj(ref MatterShowInfo info)
        {
            DynamicObject dynObj = null;
			if (info.base_info.matterType == (int)DYOBJ_TYPE.DROP_ITEM)
            {
                dynObj = new DyObjDropItem();
            }
			else if (info.base_info.matterType == (int)DYOBJ_TYPE.TRANS_PORT)
			{
				dynObj = new DyObjTransmitPortal();
			}
			else if (info.base_info.matterType == (int)DYOBJ_TYPE.SCENE_OBJ)
			{
				dynObj = new DyObjScene();
			}
			else if (info.base_info.matterType == (int)DYOBJ_TYPE.MINE)
			{
				dynObj = new DyObjMine();
			}
			else if (info.base_info.matterType == (int)DYOBJ_TYPE.GOD_WEAPON)
			{
				dynObj = new DyObjGodWP();
			}
			else if (info.base_info.matterType == (int)DYOBJ_TYPE.BATTLE_MINE)
			{
                dynObj = new DyObjBattleMine();
			}
			else if (info.base_info.matterType == (int)DYOBJ_TYPE.BATTLE_FLAG)
			{
                dynObj = new DyObjBattleFlag();
			}
			else if (info.base_info.matterType == (int)DYOBJ_TYPE.TREASURE_BOX)
            {
                dynObj = new DyObjTreasureHuntBox();
            }
            else if (info.base_info.matterType == (int)DYOBJ_TYPE.INST_GATE)
            {
                dynObj = new DyObjInstGate();
            }
            else if (info.base_info.matterType == (int)DYOBJ_TYPE.GUIDE_MOVE)
            {
                dynObj = new DyObjGuideMove();
            }
            else if (info.base_info.matterType == (int)DYOBJ_TYPE.GUIDE_WALL)
            {
                dynObj = new DyObjGuideWall();
            }
            else if (info.base_info.matterType == (int)DYOBJ_TYPE.KING)
            {
                dynObj = new DyObjectKing();
            } else if (info.base_info.matterType == (int)DYOBJ_TYPE.STRONGPOINT_FLAG)
            {
                dynObj = new DyObjStrongPointFlag();
            }else if(info.base_info.matterType == (int)DYOBJ_TYPE.STRONGPOINT_STARCITY_OWNER)
            {
                dynObj = new DyObjStarCityOwner();
            }

            if (dynObj == null)
            {
                return null;
            }

            if (!dynObj.Init(info))
            {
                dynObj.Dispose();
                return null;
            }
            return dynObj;
        }

        /// <summary>
        /// A repeated id first disposes the existing object, so a repeated show replaces it instead
        /// of adding a duplicate key; if creation then fails, the old object stays removed and
        /// false is returned.
        /// </summary>
        public bool DyObjectEnter(ref MatterShowInfo info)
        {
            if (GetDynamicObject(info.base_info.matterid) != null)
            {
                DyObjectLeave(info.base_info.matterid);
            }
            DynamicObject dynObj = CreateDynameicObj(ref info);
            if (dynObj == null)
            {
                return false;
            }
            // Keyed by dynObj.ID, which SetInfo copied from info.base_info.matterid, so it equals
            // the id checked above.
            mDicObjects.Add(dynObj.ID, dynObj);
            mObjectKeyList.Add(dynObj.ID);
            return true;
        }



        /// <summary>
        /// Immediate removal; unknown ids are ignored. When removal is requested from inside an
        /// object's Update, DyObjectLeaveSyna keeps the key list from shifting under the running
        /// loop.
        /// </summary>
        public void DyObjectLeave(ulong id)
        {
            if (mDicObjects.ContainsKey(id))
            {
                mDicObjects[id].Dispose();
                mDicObjects.Remove(id);
            }
            if (mObjectKeyList.Contains(id))
            {
                mObjectKeyList.Remove(id);
            }
        }

        /// <summary>
        /// A duplicate id is harmless: the flush finds it already gone on the second pass.
        /// </summary>
        public void DyObjectLeaveSyna(ulong id)
        {
            SynaDeleteList.Add(id);
        }

        /// <summary>
        /// Every object is updated with the frame's TimeMan.DeltaTime before queued removals are
        /// applied and the queue is cleared.
        /// </summary>
        public void Update()
        {
            for (int i = 0; i < mObjectKeyList.Count; i++)
            {
                if (mDicObjects.ContainsKey(mObjectKeyList[i]))
                {
                    mDicObjects[mObjectKeyList[i]].Update(TimeMan.DeltaTime);
                }
            }

            if (SynaDeleteList.Count > 0)
            {
                for (int i = 0; i < SynaDeleteList.Count; i++)
                {
                    ulong id = SynaDeleteList[i];
                    if (mDicObjects.ContainsKey(id))
                    {
                        mDicObjects[id].Dispose();
                        mDicObjects.Remove(id);
                    }
                    if (mObjectKeyList.Contains(id))
                    {
                        mObjectKeyList.Remove(id);
                    }
                }
                SynaDeleteList.Clear();
            }
        }
        public void LateUpdate()
		{
            for (int i = 0; i < mObjectKeyList.Count; i++)
            {
                if (mDicObjects.ContainsKey(mObjectKeyList[i]))
                {
                    mDicObjects[mObjectKeyList[i]].LateUpdate();
                }
            }
        }

        /// <summary>
        /// Created on first request; DynamicObject.Init asks for it to parent each new root object.
        /// </summary>
        public GameObject GetDynamicContainer()
        {
            if (mDynamicContainer == null)
            {
                mDynamicContainer = Util.CreateGameObject("DynamicContainer", 0, (int)ACTOR_LAYER.LAYER_DROP);
            }
            return mDynamicContainer;
        }

        /// <summary>
        /// Only mines, battle mines and battle flags with the given template id count, using the
        /// DistToHost each object stored in its last Update; returns null when there is no host
        /// player or nothing qualifies.
        /// </summary>
        public DynamicObject FindMineNearHost(int tid)
        {
            if (Singleton<Game>.Instance.GetHostPlayer() == null)
            {
                return null;
            }
            // Starting at 100 also acts as a search radius: an object at exactly 100 or farther is
            // never picked, and on equal distances the earlier entry in the key list is kept.
            float minDist = 100.0f;
            DynamicObject nearestObj = null;
            for (int i = 0; i < mObjectKeyList.Count; i++)
            {
                if (mDicObjects.ContainsKey(mObjectKeyList[i]))
                {
                    DynamicObject dyObj = mDicObjects[mObjectKeyList[i]];
                    if (dyObj != null && dyObj.IsMine && dyObj.TID == tid)
                    {
                        if (dyObj.DistToHost < minDist)
                        {
                            minDist = dyObj.DistToHost;
                            nearestObj = dyObj;
                        }
                    }
                }
            }
            return nearestObj;
        }

        /// <summary>
        /// 查找距玩家最近的特定类型的DynOjb
        /// </summary>
        public T FindNearestDyObj<T>() where T : DynamicObject
        {
            // Same 100-unit search as FindMineNearHost but filtered by runtime type, so subclasses
            // of T match too; without a host player or a match the result is null.
            if (Singleton<Game>.Instance.GetHostPlayer() == null)
            {
                return default(T);
            }
            float minDist = 100.0f;
            DynamicObject nearestObj = null;
            for (int i = 0; i < mObjectKeyList.Count; i++)
            {
                if (mDicObjects.ContainsKey(mObjectKeyList[i]))
                {
                    DynamicObject dyObj = mDicObjects[mObjectKeyList[i]];
                    if (dyObj != null && dyObj is T)
                    {
                        if (dyObj.DistToHost < minDist)
                        {
                            minDist = dyObj.DistToHost;
                            nearestObj = dyObj;
                        }
                    }
                }
            }
            return nearestObj as T;
        }
    }
}
