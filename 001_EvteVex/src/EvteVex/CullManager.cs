/*
 * Wraps a Unity CullingGroup over a fixed array of 1000 bounding spheres and hides players, NPCs
 * and dynamic objects whose sphere leaves the camera view. Each registered 64-bit id gets a slot
 * index, kept in two dictionaries that map in both directions. Freed slots go on a list and are
 * reused before the sphere count grows. When the group reports a visibility change, the slot is
 * mapped back to its id, and the id's kind picks which entity gets ForceHide set. Positions are
 * not followed automatically, so callers push them with UpdateBound.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace EvteVex
{
    //裁剪控制（包括player、npc、matter）
    public class CullManager
    {
        /// <summary>
        /// Created once in the private constructor. Clear disposes it and sets it to null, and
        /// nothing recreates it while the singleton lives.
        /// </summary>
        CullingGroup mGroup;
        BoundingSphere[] mBounds;
        /// <summary>
        /// Number of slots ever handed out. It is also the count given to SetBoundingSphereCount,
        /// so freed slots below it stay in the group.
        /// </summary>
        int mMaxIndex = 0;
        const int MAX_OBJECTS = 1000;
        static CullManager mInst = null;
        public static CullManager Instance
        {
            get
            {
                if (mInst == null)
                {
                    mInst = new CullManager();
                }

                return mInst;
            }
        }

        /// <summary>
        /// Freed slot indices. The most recently freed slot is reused first.
        /// </summary>
        List<int> mEmptyIndics = new List<int>();
        Dictionary<UInt64, int> mObjectIdToIndex = new Dictionary<UInt64, int>();
        Dictionary<int, UInt64> mIndexToObjectId = new Dictionary<int, UInt64>();

        private CullManager()
        {
            mGroup = new CullingGroup();
            // Uses whatever Camera.main is at first access; ResetCamera retargets it later.
            mGroup.targetCamera = Camera.main;
            mBounds = new BoundingSphere[MAX_OBJECTS];
            // The group reads from this same array, so writes to mBounds entries are what it culls
            // against.
            mGroup.SetBoundingSpheres(mBounds);
            mGroup.SetBoundingSphereCount(0);
            mGroup.onStateChanged = StateChangedMethod;
        }

        public bool Enable
        {
            get
            {
                if (mGroup == null)
                {
                    return false;
                }
                return mGroup.enabled;
            }
            set
            {
                if (mGroup != null)
                {
                    mGroup.enabled = value;
                }
            }
        }

        public void ResetCamera(Camera cam)
        {
            if (mGroup != null)
            {
                mGroup.targetCamera = cam;
            }
        }

        //-1失败；否则返回该对象在数组中的索引
        public int RegisterBound(UInt64 id, Vector3 pos, float radius = 1.5f)
        {
            // A duplicate id logs a warning, keeps its existing slot and returns 0.
            if (mObjectIdToIndex.ContainsKey(id))
            {
                LogMan.Logout(LogMan.Tag.Warning, "[RegisterBound] already contains key: " + id );
                return 0;
            }

            // For example, after three registrations mMaxIndex is 3. Removing the id at slot 1
            // queues slot 1, so the next registration reuses slot 1 and the count stays 3.
            if (mEmptyIndics.Count <= 0)
            {
                if (mMaxIndex >= MAX_OBJECTS)
                {
                    return -1;
                }

                BoundingSphere bs = new BoundingSphere(pos, radius);
                mBounds[mMaxIndex++] = bs;
                //编号->index
                mObjectIdToIndex.Add(id, mMaxIndex - 1);
                //index->编号
                mIndexToObjectId.Add(mMaxIndex - 1, id);
                // The sphere count only ever grows, up to MAX_OBJECTS.
                mGroup.SetBoundingSphereCount(mMaxIndex);
                return mMaxIndex - 1;
            }

            int last = mEmptyIndics.Count - 1;
            int index = mEmptyIndics[last];
            mEmptyIndics.RemoveAt(last);
            // A reused slot is overwritten in place, so the group's sphere count does not change.
            mBounds[index].position = pos;
            mBounds[index].radius = radius;
            //编号->index
            mObjectIdToIndex.Add(id, index);
            //index->编号
            mIndexToObjectId.Add(index, id);
            return index;
        }

        public void UpdateBound(UInt64 id, Vector3 pos)
        {
            if (!mObjectIdToIndex.ContainsKey(id))
            {
                return;
            }

            int index = mObjectIdToIndex[id];
            if (index < mBounds.Length)
            {
                mBounds[index].position = pos;
            }
        }

        /// <summary>
        /// Does not move or shrink the sphere. The slot stays in the group, but its events are
        /// dropped because the index no longer maps to an id.
        /// </summary>
        public bool RemoveBound(UInt64 id)
        {
            if (!mObjectIdToIndex.ContainsKey(id))
            {
                return false;
            }

            int index = mObjectIdToIndex[id];
            if (index >= MAX_OBJECTS)
            {
                return false;
            }

            mEmptyIndics.Add(index);
            mObjectIdToIndex.Remove(id);
            mIndexToObjectId.Remove(index);
            return true;
        }

        /// <summary>
        /// Events for unmapped slots are dropped. Becoming visible clears ForceHide and becoming
        /// invisible sets it. Events with neither flag leave the entity unchanged.
        /// </summary>
        private void StateChangedMethod(CullingGroupEvent evt)
        {
            if (!mIndexToObjectId.ContainsKey(evt.index))
            {
                return;
            }

            UInt64 id = mIndexToObjectId[evt.index];

            if (Global.ISPLAYERID(id))
            {
                Player player = Singleton<Game>.Instance.PlayerMan.GetPlayer(id);
                if (player != null)
                {
                    if (evt.hasBecomeVisible)
                    {
                        OnPlayerBeCulled(player, true);
                    }
                    else if (evt.hasBecomeInvisible)
                    {
                        OnPlayerBeCulled(player, false);
                    }
                }
            }
            else if (Global.ISNPCID(id))
            {
                NPC npc = Singleton<Game>.Instance.NPCMan.GetNPC(id);
                if (npc != null)
                {
                    if (evt.hasBecomeVisible)
                    {
                        OnNpcBeCulled(npc, true);
                    }
                    else if (evt.hasBecomeInvisible)
                    {
                        OnNpcBeCulled(npc, false);
                    }
                }
            }
            else if (Global.ISMATTERID(id))
            {
                DynamicObject obj = Singleton<Game>.Instance.DyObjectMan.GetDynamicObject(id);
                if (obj != null)
                {
                    if (evt.hasBecomeVisible)
                    {
                        OnDynamicObjectBeCulled(obj, true);
                    }
                    else if (evt.hasBecomeInvisible)
                    {
                        OnDynamicObjectBeCulled(obj, false);
                    }
                }
            }

        }
        private void OnPlayerBeCulled(Player player, bool bVisiable)
        {
            if (player == null)
            {
                return;
            }
            // Only ElsePlayer instances are hidden; any other Player type is left as is.
            ElsePlayer ep = player as ElsePlayer;
            if (ep == null)
            {
                return;
            }
            ep.ForceHide = !bVisiable;
        }
        private void OnNpcBeCulled(NPC npc, bool bVisiable)
        {
            if (npc == null)
            {
                return;
            }

            npc.ForceHide = !bVisiable;
        }
        private void OnDynamicObjectBeCulled(DynamicObject obj, bool bVisiable)
        {
            if (obj == null)
            {
                return;
            }
            obj.ForceHide = !bVisiable;
        }

        /// <summary>
        /// After Clear, Enable reads false and ResetCamera does nothing.
        /// </summary>
        public void Clear()
        {
            if (mGroup != null)
            {
                mGroup.Dispose();
                mGroup = null;
            }
        }
    }
}
