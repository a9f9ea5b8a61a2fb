/*
 * Drives the host player along a navmesh path to a destination, including destinations on other
 * maps reached through gateways. SetDesPos stores the target and the Lua callback. OnFirstUpdate
 * then calls ReCalculatePath. When the target map differs from the current scene, FindNodes runs a
 * breadth-first search over transmit boxes and NPC transfers grouped by source map, and the walk
 * heads for the first gateway on this map. OnFindWay grounds the returned points and queues them
 * as waypoints. Update steps toward one waypoint per frame, then reports the outcome through the
 * Lua callback and the optional action and resumes the agent's hang state. Reset, Cancel and the
 * failure branch also release a pending callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using behaviac;
using UnityEngine;


namespace EvteVex
{
    public class HPActionNavmeshMove : HPActionBase
    {
        /// <summary>
        /// Cleared by SetNeedReintialize; FindNodes rebuilds mapTransmits only when this is false.
        /// </summary>
        private bool mInitalized = false;
        /// <summary>
        /// Target map id for the current request; compared against the current scene to decide
        /// whether cross-map routing is needed.
        /// </summary>
        private int mMapId;
        private bool mRand = false;
        /// <summary>
        /// Walk target. For a cross-map request ReCalculatePath replaces it with the first
        /// gateway's position.
        /// </summary>
        private Vector3 mDesPos;
        // 点列表
        private List<UnityEngine.Vector3> mPathNodes = null;
        /// <summary>
        /// _currNode is the waypoint being walked to. The rest of the path stays in mPathNodes,
        /// which OnFindWay fills with that waypoint already removed.
        /// </summary>
        private Vector3 _currNode, _prevNode;
        // 完成回调
        private System.Action mFinishAction = null;    
        /// <summary>
        /// Lua callback for the request. Every call passes seven values: null, an
        /// arrival-on-same-map flag, node type, node id, node destination map, a flag that is true
        /// on cancel, failure or reset, and mLastRequestId. It is released and nulled after each
        /// call.
        /// </summary>
        private LuaInterface.LuaFunction mFinishCallback;
        private int mLastRequestId = -1;

        // 跨地图相关
        private Dictionary<int, List<MapNode>> mapTransmits = new Dictionary<int, List<MapNode>>();
        /// <summary>
        /// Ordered gateway chain from the current map toward mMapId, filled by FindNodes; mNodes[0]
        /// is the gateway on the current map.
        /// </summary>
        private List<MapNode> mNodes = new List<MapNode>();
        /// <summary>
        /// Set when the walk targets a gateway rather than the requested point, which changes the
        /// arrival callback arguments.
        /// </summary>
        private bool mbCrossMap = false;

        /// <summary>
        /// Path calculation state. Update branches on it: DONE walks, FAILED cleans up with
        /// failure, CALING waits, NONE cleans up with success.
        /// </summary>
        private enum ECalState
        {
            ECS_NONE = 0,
            ECS_CALING,
            ECS_FAILED,
            ECS_DONE
        }
        private ECalState mState = ECalState.ECS_NONE;

        /// <summary>
        /// Ensures the ride-mount Lua function is called at most once per run; Reset clears it.
        /// </summary>
        private bool mHasSendRideMsg = false;
        private LuaInterface.LuaFunction mRideMountFunc;
        /// <summary>
        /// Single argument passed to the ride-mount Lua function on every call.
        /// </summary>
        private object[] mRideParam = { true };
        private bool mPaused = false;

        /// <summary>
        /// Controller radius saved by RecordRadius; -1 means nothing is recorded, so RecoverRadius
        /// does nothing.
        /// </summary>
        private float mRadius = -1;

        /// <summary>
        /// Halves the character controller radius for the walk, e.g. 0.5 becomes 0.25, and keeps
        /// the old value as a marker that it must be restored.
        /// </summary>
        private void RecordRadius()
        {
            if (mHostPlayer != null)
            {
                mRadius = mHostPlayer.Controller.radius;
                mHostPlayer.Controller.radius = mRadius * 0.5f;
            }
        }

        /// <summary>
        /// Restores the collider through ResetCollider rather than writing mRadius back, and resets
        /// the marker so repeated calls are harmless.
        /// </summary>
        private void RecoverRadius()
        {
            if (mHostPlayer != null && mRadius>0)
            {
                mHostPlayer.ResetCollider();
                mRadius = -1;
            }
        }
        /// <summary>
        /// The ride-mount Lua function is looked up once here; Update skips the call if the lookup
        /// returned null.
        /// </summary>
        public HPActionNavmeshMove(behaviac.Agent pAgent)
            : base(pAgent)
        {
            mRideMountFunc = Bean<LuaScriptMgr>.Instance.GetLuaFunction("GameManager.RideMount_CS");
        }

        /// <summary>
        /// Forces the gateway graph to be rebuilt on the next FindNodes, for example after the
        /// player's level, camp or state changes what is usable.
        /// </summary>
        public void SetNeedReintialize()
        {
            mInitalized = false;
            mapTransmits.Clear();
        }

        /// <summary>
        /// Reports an interrupt once the agent's new-move flag is cleared; Update and Cancel clear
        /// it themselves on completion.
        /// </summary>
        public override bool IsInterrupt()
        {
            HPlayerBehaviorAgentNew pAgent = (HPlayerBehaviorAgentNew)mAgent;
            return (!pAgent.mIsNewMoveMsgSign);
        }

        /// <summary>
        /// A transmit box is usable only if the player meets the level limit, shares a camp bit,
        /// the box passes the warfare_use rule and its trigger_type is 0.
        /// </summary>
        private bool IsTransmitAvaiable(transmit_box box)
        {
	        if (mHostPlayer.Level < box.transmite_level_limit)
		        return false;
            // Camp is a bitmask test. For example a limit of 0b011 and a player camp of 0b100
            // share no bit, so the box is rejected.
            if ((box.transmite_camp_limit & mHostPlayer.Camp)==0)
		        return false;
	        // warfare_use 0 is always allowed, 1 only during country war, and any larger value
	        // never.
	        if (box.warfare_use == 1 && !mHostPlayer.IsCountryWar)
		        return false;
	        if (box.warfare_use > 1)
		        return false;
	        if (box.trigger_type != 0)
		        return false;

	        return true;
        }

        /// <summary>
        /// An NPC transfer is rejected when no camp bit matches, or when the player is transformed,
        /// the NPC disallows transformed use and the transform config has change_type 1.
        /// </summary>
        private bool IsNpcTransferAvaiable(NpcTransferInfo npc)
        {
	        if ( (npc.camp & mHostPlayer.Camp) == 0 )
		        return false;
	        if ( mHostPlayer.IsTransform && npc.whether_can_transfer_in_change_stata == 0 )
	        {
		        TransformConfig config = DataContainer.Instance.getTransformConfigById(mHostPlayer.TransId);
		        if (config!=null && config.change_type == 1) 
			        return false;
	        }

	        return true;
        }


        /// <summary>
        /// Gateway edge from srcmapid to desmapid at pos on the source map. Instances serve as
        /// dictionary keys by reference in FindNodes' parent map.
        /// </summary>
        public class MapNode
        {
            public UnityEngine.Vector3 pos;
            public int virtualId, id;
            public int srcmapid, desmapid;
            public int type; // 0 transmiter 1 npc
        }

        /// <summary>
        /// Orders gateways by navmesh path length from the host's current position, shortest first.
        /// Each comparison runs path finding, so sorting n nodes costs roughly n log n searches.
        /// </summary>
        private class MapNodeComparer : IComparer<MapNode>
        {
            /// <summary>
            /// Length is computed from the points the callback has added to localPath by the time
            /// FindWay returns.
            /// </summary>
            public int Compare(MapNode nd0, MapNode nd1)
            {
                Vector3 src = Singleton<Game>.Instance.GetHostPlayer().GetPos();

                List<Vector3> localPath = new List<Vector3>();
                Action<List<Vector3>> cb = delegate(List<Vector3> res)
                {
                    int i = 0;
                    while (i < (res != null ? res.Count : 0))
                    {
                        localPath.Add(Util.GetGroundPos(res[i], false, 0));
                        i++;
                    }
                };
                if (!NavmeshPathFinder.Instance.FindWay(src, nd0.pos, cb, true))
                {
                    // A node with no path sorts after a reachable one; two such nodes are equal.
                    return NavmeshPathFinder.Instance.FindWay(src, nd1.pos, cb, true) ? 1 : 0;
                }
                // localPath is cleared before the second search so the second length is measured
                // from nd1's points alone.
                float len0 = MathUtil.CalPolygonLength(localPath, src);
                localPath.Clear();
                if (!NavmeshPathFinder.Instance.FindWay(src, nd1.pos, cb, true))
                {
                    return -1;
                }
                float len1 = MathUtil.CalPolygonLength(localPath, src);
                if (len0 == len1)
                {
                    return 0;
                }
                else if (len0 < len1)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
        }

        /// <summary>
        /// Groups every usable gateway by source map. Results are appended to mapTransmits, so it
        /// relies on the dictionary having been cleared beforehand by SetNeedReintialize.
        /// </summary>
        private void Initalize()
        {
            Dictionary<int, transmit_box> transBoxes = DataContainer.Instance.get_transmit_box();
            if (transBoxes!=null)
            {
                foreach (var box in transBoxes)
                {
                    if (IsTransmitAvaiable(box.Value))
                    {
                        MapNode node = new MapNode();
                        // Transmit boxes get virtualId = 100000 * id, e.g. id 7 gives 700000,
                        // while NPC nodes use their id directly.
                        node.virtualId = 100000 * box.Value.id;
                        node.id = box.Value.id;
                        node.srcmapid = box.Value.transmite_now_mapid;
                        node.desmapid = box.Value.transmite_target_mapid;
                        node.type = 0;
                        node.pos = new Vector3((float)box.Value.transmite_now_mapid_x, (float)box.Value.transmite_now_mapid_y, (float)box.Value.transmite_now_mapid_z);

                        if (mapTransmits.ContainsKey(box.Value.transmite_now_mapid))
                        {
                            mapTransmits[box.Value.transmite_now_mapid].Add(node);
                        }
                        else
                        {
                            List<MapNode> temp = new List<MapNode>();
                            temp.Add(node);
                            mapTransmits.Add(box.Value.transmite_now_mapid, temp);
                        }                       
                    }
                }
            }

            Dictionary<int, NpcTransferInfo> NpcTranses = DataContainer.Instance.DicNpcTransferpath;
            if (NpcTranses != null)
            {
                foreach (var npc in NpcTranses)
                {
                    if (IsNpcTransferAvaiable(npc.Value))
                    {
                        // An NPC with several destination maps becomes one node per destination,
                        // all sharing the same id and position.
                        for (int k = 0; k < npc.Value.dstMapIds.Length; ++k)
                        {
                            MapNode node = new MapNode();
                            node.virtualId = npc.Value.id;
                            node.id = npc.Value.id;
                            node.srcmapid = npc.Value.srcMapId;
                            node.desmapid = npc.Value.dstMapIds[k];
                            node.type = 1;
                            // NPC nodes take only the X and Z coordinates; Y is left at 0.
                            node.pos = new Vector3((float)npc.Value.npcPosX, 0, (float)npc.Value.npcPosZ);

                            if (mapTransmits.ContainsKey(npc.Value.srcMapId))
                            {
                                mapTransmits[npc.Value.srcMapId].Add(node);
                            }
                            else
                            {
                                List<MapNode> temp = new List<MapNode>();
                                temp.Add(node);
                                mapTransmits.Add(npc.Value.srcMapId, temp);
                            } 
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills mNodes with the gateway chain and returns true. It returns false if the current
        /// map has no gateways or no chain reaches mMapId.
        /// </summary>
        private bool FindNodes() // from mMapId to desmapid
        {
            if (!mInitalized)
            {
                Initalize();
                mInitalized = true;
            }

            mNodes.Clear();
            int currMap = Bean<DFSceneManager>.Instance.CurrentSceneId;
            if (mapTransmits.ContainsKey(currMap))
            {
                List<MapNode> temp = mapTransmits[currMap];
                // Sorts the current map's list in place, so Find below returns the nearest direct
                // gateway; the sorted order stays in the dictionary.
                temp.Sort(new MapNodeComparer());
                MapNode pivot = temp.Find((MapNode box) =>
                {
                    return box.desmapid == mMapId;
                });
                if (pivot != null)
                {
                    mNodes.Add(pivot);
                    return true;
                }

                // bfs
                List<int> visited = new List<int>();
                List<int> queue = new List<int>();
                queue.Add(currMap);
                visited.Add(currMap);

                // Maps each node on a newly reached map to the node that led into that map; the
                // first parent seen is kept, which gives the fewest hops.
                Dictionary<MapNode, MapNode> family = new Dictionary<MapNode, MapNode>();

                // Breadth-first over map ids. Only maps with an entry in mapTransmits are ever
                // queued, so the indexer below cannot miss.
                while (pivot == null && queue.Count > 0)
                {
                    int map = queue[0];
                    queue.RemoveAt(0);
                    temp = mapTransmits[map];
                    for (int i = 0; i < temp.Count; ++i)
                    {
                        MapNode node = temp[i];
                        if (mapTransmits.ContainsKey(node.desmapid))
                        {
                            List<MapNode> des = mapTransmits[node.desmapid];
                            // Other maps' lists are searched in whatever order they currently
                            // hold, so the gateway picked there is not necessarily the nearest.
                            pivot = des.Find((MapNode box) =>
                            {
                                return box.desmapid == mMapId;
                            });

                            for (int k = 0; k < des.Count; ++ k )
                            {
                                if (!family.ContainsKey(des[k]))
                                {
                                    family.Add(des[k], node);
                                }
                            }
                            
                            // This break only leaves the for loop; the non-null pivot ends the
                            // while loop.
                            if (pivot!=null)
                            {
                                break;
                            }

                            if (!visited.Contains(node.desmapid))
                            {
                                queue.Add(node.desmapid);
                                visited.Add(node.desmapid);
                            }                            
                        }
                    }
                }

                if (pivot!=null)
                {
                    // Walks parents back to the gateway on the current map. Example: current A,
                    // target C, n1 is A→B and n2 is B→C. The search finds n2 with family[n2]=n1,
                    // and mNodes becomes [n1, n2].
                    while (pivot.srcmapid != currMap)
                    {
                        mNodes.Insert(0, pivot);
                        pivot = family[pivot];
                    }

                    mNodes.Insert(0, pivot);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reset: any callback still pending is told the request ended without arrival before the
        /// state is cleared for reuse.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            mState = ECalState.ECS_NONE;
            mFinishAction = null;
            if (mFinishCallback != null)
            {
                mFinishCallback.Call(new object[] { null, false, 0, 0, 0, true, mLastRequestId });
                mFinishCallback.Release();
                mFinishCallback = null;
            }
            mPaused = false;
            mbCrossMap = false;
            mHasSendRideMsg = false;
            mPathNodes = null;
            RecoverRadius();
        }

        public void Pause(bool bPause)
        {
            mPaused = bPause;
        }

        /// <summary>
        /// Stops the motion, clears the move flag and reports cancellation, including the first
        /// gateway if a chain was found, then ends the navmesh move, resumes the agent and restores
        /// the collider.
        /// </summary>
        public override void Cancel()
        {
            base.Cancel();
            mHostPlayer.StopMoveAction();
            mHostPlayer.HostMoveCtrl.UpdateMoveStamp(true);
            HPlayerBehaviorAgentNew pAgent = (HPlayerBehaviorAgentNew)mAgent;
            pAgent.mIsNewMoveMsgSign = false;
            if (mFinishCallback != null)
            {
                if (mNodes.Count>0)
                {
                    mFinishCallback.Call(new object[] { null, false, mNodes[0].type, mNodes[0].id, mNodes[0].desmapid, true, mLastRequestId });
                }
                else
                {
                    mFinishCallback.Call(new object[] { null, false, 0, 0, 0, true, mLastRequestId });
                }
                mFinishCallback.Release();
                mFinishCallback = null;
            }
            mHostPlayer.EndNavmeshMove();
            pAgent.HangResume();
            RecoverRadius();
        }

        /// <summary>
        /// Starts path finding from the host's position. A cross-map failure, or FindWay returning
        /// false, sets FAILED and stops movement; otherwise the state stays CALING until OnFindWay
        /// runs.
        /// </summary>
        public void ReCalculatePath()   
        {
            HostPlayer host = ((HPlayerBehaviorAgentNew)mAgent).GetPlayer() as HostPlayer;
            Vector3 srcPos = host.GetPos();
            if (mMapId != Bean<DFSceneManager>.Instance.CurrentSceneId)
            {
                if (!FindNodes())
                {
                    mState = ECalState.ECS_FAILED;
                    mHostPlayer.StopMoveAction();
                    mHostPlayer.HostMoveCtrl.UpdateMoveStamp(true);
                    return;
                }
                else
                {
                    // FindNodes returning true always leaves at least one node, so this guard only
                    // protects the indexing.
                    if (mNodes.Count>0)
                    {
                        mDesPos = mNodes[0].pos;
                        mbCrossMap = true;
                    }

                    // 跨地图的随机没有意义 不处理！！！
                }
            }

            // Set before FindWay so that OnFindWay, if it runs before FindWay returns, can
            // overwrite it with DONE or FAILED.
            mState = ECalState.ECS_CALING;
            if (!NavmeshPathFinder.Instance.FindWay(srcPos, mDesPos, delegate(List<Vector3> path)
            {
                OnFindWay(path);
            }, true))
            {
                mState = ECalState.ECS_FAILED;
                mHostPlayer.StopMoveAction();
                mHostPlayer.HostMoveCtrl.UpdateMoveStamp(true);
            }
        }

        /// <summary>
        /// Only records the request; nothing is computed until the action's first update. With
        /// bRand, the target becomes a random navmesh point within radius when one is found,
        /// otherwise it stays unchanged.
        /// </summary>
        public void SetDesPos(int mapId, Vector3 vMoveDest, bool bRand = false, float radius=0.8f, LuaInterface.LuaFunction func = null, System.Action action = null, int requestId=-1)
        {
            IPlayer ipPlayer = ((HPlayerBehaviorAgentNew)mAgent).GetPlayer();
            if (bRand)  //暂时支持Lua的随机有时间再教程
            {
                Vector3 point=Vector3.zero;
                if (NavmeshPathFinder.Instance.GetAroundRandomPoint(vMoveDest, radius,ref point))
                {
                    vMoveDest=point;
                }
            }
            mMapId = mapId;
            mDesPos = vMoveDest;
            mRand = bRand;
            mFinishCallback = func;
            mFinishAction = action;
            mLastRequestId = requestId;
        }

        /// <summary>
        /// Each point is snapped to the ground. The first point becomes the current waypoint and
        /// the rest the queue. An empty or null path sets FAILED and stops the player.
        /// </summary>
        private void OnFindWay(List<Vector3> path)
        {
            if (path != null)
            {
                for (int i = 0; i < path.Count; i++)
                {
                    path[i] = Util.GetGroundPos(path[i],false);
                }

                mPathNodes = path;
                _prevNode = mHostPlayer.GetPos();
                if (path.Count > 0)
                {
                    _currNode = mPathNodes[0];
                    mPathNodes.RemoveAt(0);
                    mState = ECalState.ECS_DONE;
                }
                else
                {
                    _currNode = mHostPlayer.GetPos();
                    mHostPlayer.StopMoveAction();
                    mHostPlayer.HostMoveCtrl.UpdateMoveStamp(true);
                    mState = ECalState.ECS_FAILED;
                }
            }
            else
            {
                _prevNode = mHostPlayer.GetPos();
                _currNode = mHostPlayer.GetPos();
                mHostPlayer.StopMoveAction();
                mHostPlayer.HostMoveCtrl.UpdateMoveStamp(true);
                mState = ECalState.ECS_FAILED;
            }
        }

        /// <summary>
        /// Pauses the agent's hang logic, shrinks the collider and computes the path;
        /// BeginNavmeshMove is started here only if the path has already arrived with points left
        /// in the queue.
        /// </summary>
        protected override void OnFirstUpdate()
        {
            base.OnFirstUpdate();
            ((HPlayerBehaviorAgentNew)mAgent).HangPause();
            RecordRadius();
            ReCalculatePath();
            if (mPathNodes!=null)
            {
                if (mPathNodes.Count > 0)
                {
                    mHostPlayer.BeginNavmeshMove(mPathNodes);
                }
            }
        }

        /// <summary>
        /// Per-frame step. While paused or during a cutscene it returns RUNNING without moving,
        /// leaving all state untouched.
        /// </summary>
        public override behaviac.EBTStatus Update()
        {
            base.Update();
            
            if (mPaused || (Singleton<Game>.Instance.CutsceneMan != null && Singleton<Game>.Instance.CutsceneMan.IsPlaying) )
            {
                return EBTStatus.BT_RUNNING;
            }

            if (mState == ECalState.ECS_DONE)
            {
                // Asks Lua to mount once per run, and only when the player is not transformed,
                // fighting or already mounted.
                if (!mHasSendRideMsg && !mHostPlayer.IsTransform && !mHostPlayer.IsFighting && !mHostPlayer.IsOnMount)
                {
                    mHasSendRideMsg = true;

                    // 要主动的上载骑乘
                    if (mRideMountFunc != null)
                    {
                        mRideMountFunc.Call(mRideParam);
                    }
                }

                float fSpeed = mHostPlayer.Speed;
                Vector3 currPos = mHostPlayer.GetPos();
                Vector3 forward = _currNode - currPos;
                forward.y = 0;

                float dist = forward.magnitude;
                Vector3 direction = forward.normalized;
                // A w component of 0 transforms only the direction, giving the move direction in
                // the player's local space for animation.
                Vector3 playeForward = mHostPlayer.RootTran.worldToLocalMatrix * new Vector4(direction.x, direction.y, direction.z, 0.0f);
                //方向和速度需要根据上下左右的移动轨迹去计算
                if (!mHostPlayer.IsFlying && mHostPlayer.IsLockingTarget)
                {
                    // While locked on a target on foot, speed depends on the local direction, so
                    // strafing or backing may be slower than running forward.
                    fSpeed = MathUtil.GetMoveSpeedByDirection(playeForward, mHostPlayer.Speed);
                }
                playeForward = playeForward.normalized;
                mHostPlayer.SetMoveActionSpeed(mHostPlayer.Speed, playeForward.x, playeForward.z,playeForward.y);
                // Frame time is capped at 1 second so a long stall cannot fling the player far
                // past a waypoint.
                float mDelta = Mathf.Min(TimeMan.DeltaTime, 1.0f);
                // Reached this frame when one step covers the remaining distance. Example: speed
                // 6, delta 0.05 gives step 0.3; a distance of 0.2 counts as reached and moves at
                // 0.2/0.05 = 4 to land on the waypoint.
                if (fSpeed * mDelta >= dist)
                {
                    if (mPathNodes.Count > 0)
                    {
                        mHostPlayer.Motor.DoMove(mDelta, forward, dist / mDelta, !mHostPlayer.IsLockingTarget, mHostPlayer.LockTargetObject, mHostPlayer.IsFlying);
                        mHostPlayer.HostMoveCtrl.UpdateMoveStamp(false);
                        _currNode = mPathNodes[0];
                        mPathNodes.RemoveAt(0);
                    }
                    else
                    {
                        // Last waypoint reached: the callback reports the first gateway for a
                        // cross-map walk, otherwise arrival. The finish action then runs once, and
                        // the agent's flag, hang state and collider are restored.
                        mHostPlayer.StopMoveAction();
                        mHostPlayer.HostMoveCtrl.UpdateMoveStamp(true);
                        if (mFinishCallback != null)
                        {
                            if (mbCrossMap)
                            {
                                mFinishCallback.Call(new object[] { null, false, mNodes[0].type, mNodes[0].id, mNodes[0].desmapid, false, mLastRequestId });
                            }
                            else
                            {
                                mFinishCallback.Call(new object[] { null, true, 0, 0, 0, false, mLastRequestId });
                            }
                            mFinishCallback.Release();
                            mFinishCallback = null;
                        }

                        if (mFinishAction != null)
                        {
                            mFinishAction.Invoke();
                            mFinishAction = null;
                        }
                        mHostPlayer.EndNavmeshMove();
                        HPlayerBehaviorAgentNew pAgent = (HPlayerBehaviorAgentNew)mAgent;
                        pAgent.mIsNewMoveMsgSign = false;
                        pAgent.HangResume();
                        RecoverRadius();
                        return EBTStatus.BT_SUCCESS;
                    }
                }
                else
                {
                    mHostPlayer.Motor.DoMove(mDelta, direction, fSpeed, !mHostPlayer.IsLockingTarget, mHostPlayer.LockTargetObject, mHostPlayer.IsFlying);
                    mHostPlayer.HostMoveCtrl.UpdateMoveStamp(false);
                }

                return EBTStatus.BT_RUNNING;
            }
            else if (mState == ECalState.ECS_FAILED)
            {
                // Failure cleanup mirrors arrival but reports failure and returns BT_FAILURE; the
                // finish action is not invoked here.
                mHostPlayer.EndNavmeshMove();
                HPlayerBehaviorAgentNew pAgent = (HPlayerBehaviorAgentNew)mAgent;
                pAgent.mIsNewMoveMsgSign = false;
                pAgent.HangResume();
                if (mFinishCallback != null)
                {
                    mFinishCallback.Call(new object[] { null, false, 0, 0, 0, true, mLastRequestId });
                    mFinishCallback.Release();
                    mFinishCallback = null;
                }
                RecoverRadius();
                return EBTStatus.BT_FAILURE;
            }
            else if (mState == ECalState.ECS_CALING)
            { 
                return EBTStatus.BT_RUNNING; 
            }
            else
            {
                // Reached with state NONE; cleans up and ends with success without calling the
                // callback.
                mHostPlayer.EndNavmeshMove();
                HPlayerBehaviorAgentNew pAgent = (HPlayerBehaviorAgentNew)mAgent;
                pAgent.mIsNewMoveMsgSign = false;
                pAgent.HangResume();
                RecoverRadius();
                return EBTStatus.BT_SUCCESS;
            }
        }
    }
}
