/*
 * Tracks the other players visible to the client, keyed by id in a dictionary plus a parallel key
 * list that fixes iteration order, and decides which models and head panels to show.
 * ElsePlayerEnter and ElsePlayerLeave keep both collections and the show counters in step, reusing
 * player objects through a pool. Update picks hide distances from player count and frame rate,
 * skips per-player updates when the last pass cost too much, and periodically runs
 * UpdateHideState, which recounts visibility, enforces the caps and may send the server a new
 * observe list. Setting changes reach every player through an event subscribed in the constructor
 * and removed in Dispose.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GNET;

namespace EvteVex
{
	public class PlayerManager : IDisposable
	{
        #region member
        protected GameObject mPlayerContainer;

        /// <summary>
        /// Every id in mDicPlayer is also kept in mPlayerKeyList; loops walk the list and look
        /// players up here, so an id present in only one of them is skipped.
        /// </summary>
        protected Dictionary<ulong, ElsePlayer> mDicPlayer = new Dictionary<ulong, ElsePlayer>();
        //使用 强化对象池 概念需要使用的集合
        private List<ulong> mPlayerKeyList = new List<ulong>();
        #endregion
        #region static member
        /// <summary>
        /// mHideTimer holds the Time.time of the last recount started from Update; the two
        /// distances below are recomputed on every Update, so 1000 only holds before the first.
        /// </summary>
        protected float mHideTimer = 0.0f;
        protected float mOptHideHeadPanelDist = 1000.0f;
        protected float mOptHideModelDist = 1000.0f;
        /// <summary>
        /// mSumOptTick accumulates real frame ticks since players were last updated,
        /// mLastUpdateSpendTick is how long that update took, and mOptUpdateFlag set means
        /// per-player updates are being skipped.
        /// </summary>
        protected uint mSumOptTick = 0;
        protected uint mLastUpdateSpendTick = 0;
        protected bool mOptUpdateFlag = false;

        /// <summary>
        /// Rebuilt by UpdateHideState: players whose model is hidden but who now qualify to be
        /// shown, and players currently shown.
        /// </summary>
        private List<ulong> mHideButCanShowPlayers = new List<ulong>();
        private List<ulong> mShowPlayers = new List<ulong>();

        // model
        private int mShowCount = 0;
        public int ShowCount
        {
            get
            {
                return mShowCount;
            }
            set
            {
                // Clamped so an extra decrement from ElsePlayerLeave cannot drive the count below
                // zero.
                mShowCount = Math.Max(0, value);
            }
        }

        // head
        private int mShowHeadCount = 0;
        public int ShowHeadCount
        {
            get
            {
                return mShowHeadCount;
            }
            set
            {
                mShowHeadCount = Math.Max(0, value);
            }
        }
        /// <summary>
        /// Head panel cap; Update resets it every frame from the quality setting.
        /// </summary>
        private int mMaxShowHeadCount = 1000;

        private List<ulong> mHideHeadButCanShowPlayers = new List<ulong>();
        private List<ulong> mShowHeadPlayers = new List<ulong>();

        // observe player
        private List<ulong> mObservePlayers = new List<ulong>();

        /// <summary>
        /// Ids last sent to the server as observed; replaced only when SendObservePlayer finds the
        /// change large enough.
        /// </summary>
        public List<ulong> ObservePlayers
        {
            get { return mObservePlayers; }
        }
        
        public Dictionary<ulong, ElsePlayer> AllPlayers
        {
            get
            {
                return mDicPlayer;
            }
        }

        public List<ulong> PlayerKeyList
        {
            get
            {
                return mPlayerKeyList;
            }
        }
        #endregion

        public int PlayerCount
        {
            get { return mDicPlayer == null ? 0 : mDicPlayer.Count; }
        }

        /// <summary>
        /// These compare the number of other players with global config thresholds; they turn on
        /// observing, and Update uses the double and treble ones to choose shorter hide distances.
        /// </summary>
        public bool NeedObserve
        {
            get { return PlayerCount >= DataContainer.Instance.getGolbalCfg().observeWorkNum; }
        }

        public bool NeedHalfSecOptimizeMove
        {
            get { return PlayerCount >= DataContainer.Instance.getGolbalCfg().halfSecOptimizeMoveWorkNum; } 
        }

        public bool NeedDoubleOptimizeMove
        {
            get { return PlayerCount >= DataContainer.Instance.getGolbalCfg().doubleOptimizeMoveWorkNum; } 
        }

        public bool NeedTrebleOptimizeMove
        {
            get { return PlayerCount >= DataContainer.Instance.getGolbalCfg().trebleOptimizeMoveWorkNum; } 
        }

        public float OptHideHeadPanelDist
        {
            get { return mOptHideHeadPanelDist; }
        }
        public float OptHideModelDist
        {
            get { return mOptHideModelDist; }
        }
        
        public PlayerManager()
        {
            // The subscription made here holds a reference to this manager, so Dispose must run to
            // remove the handler.
            Bean<Config>.Instance.GameSetting.OnSettingChanged += OnSettingsChange;
        }

        public void Dispose()
        {
            Bean<Config>.Instance.GameSetting.OnSettingChanged -= OnSettingsChange;

            EvteVex.ElsePlayer player;

            // Only players reachable through the key list are disposed, then every collection and
            // counter is reset and the container object destroyed.
            for (int idx = 0; idx < mPlayerKeyList.Count; idx ++)
            {
                if (mDicPlayer.ContainsKey(mPlayerKeyList[idx]))
                {
                    player = mDicPlayer[mPlayerKeyList[idx]];
                    if (player != null ) player.Dispose();
                }
            }

            mDicPlayer.Clear();
            mPlayerKeyList.Clear();
            mHideButCanShowPlayers.Clear();
            mShowPlayers.Clear();
            mHideHeadButCanShowPlayers.Clear();
            mShowHeadPlayers.Clear();
            mShowCount = 0;
            mShowHeadCount = 0;

            mObservePlayers.Clear();

            if (mPlayerContainer)
            {
                GameObject.Destroy(mPlayerContainer);
                mPlayerContainer = null;
            }
        }

        /// <summary>
        /// Notifies each player of entering the world, then recounts visibility at once instead of
        /// waiting for the Update timer.
        /// </summary>
        public bool OnEnterGameWorld()
        {
            EvteVex.ElsePlayer player;

            for (int idx = 0; idx < mPlayerKeyList.Count; idx++)
            {
                if (mDicPlayer.ContainsKey(mPlayerKeyList[idx]))
                {
                    player = mDicPlayer[mPlayerKeyList[idx]];
                    if (player != null) player.OnEnterGameWorld();
                }
            }

            UpdateHideState();
            return true;
        }

        public bool OnLeaveGameWorld()
        {
            return true;
        }
        
        /// <summary>
        /// Forwards a settings change to every player, then reapplies the shader LOD for the new
        /// PlayerLOD value.
        /// </summary>
        protected void OnSettingsChange()
        {
            EvteVex.ElsePlayer player;

            for (int idx = 0; idx < mPlayerKeyList.Count; idx++)
            {
                if (mDicPlayer.ContainsKey(mPlayerKeyList[idx]))
                {
                    player = mDicPlayer[mPlayerKeyList[idx]];
                    if (player != null) player.OnSettingsChange();
                }
            }

            SetShaderLOD();
        }

        protected void SetShaderLOD()
        {
            // PlayerLOD 2, 1 and 0 set the skin shader's maximumLOD to 500, 250 and 100; any other
            // value, or a shader not found, leaves it unchanged. maximumLOD is per shader, so
            // every material using it is affected.
            Shader playerShader = Bean<ResourceMan>.Instance.FindShader("Character/CharacterSkinPBR");
            if (playerShader)
            {
				GAME_SETTING setting = Bean<Config>.Instance.GameSetting;
                if (setting.PlayerLOD == 2)//high
                    playerShader.maximumLOD = 500;
				else if (setting.PlayerLOD == 1)//middle
                    playerShader.maximumLOD = 250;
				else if (setting.PlayerLOD == 0)//low
					playerShader.maximumLOD = 100;
            }
        }

        /// <summary>
        /// Checks the host player's CID first, so the host's own id returns the HostPlayer;
        /// otherwise returns the tracked ElsePlayer or null.
        /// </summary>
        public Player GetPlayer(ulong id)
        {
            HostPlayer hp = Singleton<Game>.Instance.GetHostPlayer();
            if (hp != null)
            {
                ulong roleId = hp.CID;
                if (id == roleId)
                    return hp;
            }

            ElsePlayer ep = null;
            mDicPlayer.TryGetValue(id, out ep);
            return ep;
        }

        public ElsePlayer GetElsePlayer(ulong id)
        {
            ElsePlayer ep = null;
            mDicPlayer.TryGetValue(id, out ep);
            return ep;
        }

        protected ElsePlayer CreateElsePlayer(PlayerShowInfo info)
        {
            // Takes a pooled instance when the resource manager has one, otherwise allocates; the
            // show counters are raised only after Init succeeds, from the hide flags the
            // initialized player reports.
            ElsePlayer ret = Bean<ResourceMan>.Instance.GetDisposable<ElsePlayer>("ElsePlayer_Class");
            if(ret == null)
                ret = new ElsePlayer();

            if (!ret.Init(info))
                return null;

            if (!ret.IsHideModel)
                ShowCount++;
            if (!ret.IsHideHead)
                ShowHeadCount++;

            return ret;
        }

        /// <summary>
        /// Reverses ElsePlayerEnter: drops the id from the observe list, lowers the counters for
        /// whatever the player was showing, removes it from both collections and hands the object
        /// back to the pool. An unknown id only affects the observe list.
        /// </summary>
        public void ElsePlayerLeave(ulong id, bool isExit)
        {
            if (mObservePlayers.Contains(id))
            {
                // 移除人物观察中的身影
                mObservePlayers.Remove(id);
            }

            ElsePlayer ep = GetElsePlayer(id);
            if (ep != null)
            {
                if (!ep.IsHideModel)
                    ShowCount--;
                if (!ep.IsHideHead)
                    ShowHeadCount--;

                // 强化对象池实现
                mDicPlayer.Remove(id);
                Bean<ResourceMan>.Instance.RecycleDisposable<ElsePlayer>("ElsePlayer_Class", ep);

                if (mPlayerKeyList.Contains(id))
                    mPlayerKeyList.Remove(id);
            }
        }

        /// <summary>
        /// Recounts visibility from scratch. The counters are zeroed first, so during the loop the
        /// cap checks in HideModelForElsePlayer and HideHeadForElsePlayer only trigger when a cap
        /// is zero or less, and the decision rests on country setting and distance.
        /// </summary>
        private void UpdateHideState()
        {
            int maxShow = Bean<Config>.Instance.GameSetting.MaxShowPlayer;

            int showCount = 0;
            mShowCount = 0;
            mHideButCanShowPlayers.Clear();
            mShowPlayers.Clear();

            int showHeadCount = 0;
            mShowHeadCount = 0;
            mHideHeadButCanShowPlayers.Clear();
            mShowHeadPlayers.Clear();

            ulong keyValue = 0;
            for (int idx = 0; idx < mPlayerKeyList.Count; idx++)
            {
                if (mDicPlayer.ContainsKey(mPlayerKeyList[idx]))
                {
                    keyValue = mPlayerKeyList[idx];
                    ElsePlayer ep = mDicPlayer[keyValue];

                    if (ep != null)
                    {
                        // A shown player that no longer qualifies is hidden at once; a hidden
                        // player that qualifies is only listed as a candidate, and the cap step
                        // below decides whether it reappears.
                        bool hideModel = HideModelForElsePlayer(ep.Country, ep.DistToHost);
                        if (!ep.IsHideModel)
                        {
                            if (hideModel)
                            {
                                ep.IsHideModel = true;
                            }
                            else
                            {
                                ++showCount;
                                mShowPlayers.Add(keyValue);
                            }
                        }
                        else if (!hideModel)
                        {
                            mHideButCanShowPlayers.Add(keyValue);
                        }

                        bool hideHead = HideHeadForElsePlayer(ep.DistToHost);
                        if (!ep.IsHideHead)
                        {
                            if (hideHead)
                            {
                                ep.IsHideHead = true;
                            }
                            else
                            {
                                ++showHeadCount;
                                mShowHeadPlayers.Add(keyValue);
                            }
                        }
                        else if (!hideHead)
                        {
                            mHideHeadButCanShowPlayers.Add(keyValue);
                        }
                    }
                }
            }
            
            // model
            mShowCount = showCount;
            // head
            mShowHeadCount = showHeadCount;

            // With room under the model cap, up to the shortfall of candidates are unhidden,
            // otherwise shown players are hidden down to the cap. Example: maxShow 20, 15 shown
            // and 10 candidates gives min(5, 10) = 5 draws. Indexes are drawn at random with
            // repetition, so the same player can be drawn twice and fewer may change.
            if (mShowCount < maxShow)
            {
                int hideCanShowCount = mHideButCanShowPlayers.Count;
                int showEpNum = Math.Min(maxShow - mShowCount, hideCanShowCount);

                int idx = 0;
                for (int i = 0; i < showEpNum; i++)
                {
                    idx = UnityEngine.Random.Range(0, hideCanShowCount);
                    ElsePlayer ep = mDicPlayer[mHideButCanShowPlayers[idx]];
                    if (ep != null) ep.IsHideModel = false;
                }
            }
            else
            {
                int showCanHideCount = mShowPlayers.Count;
                int hideEpNum = Math.Min(mShowCount - maxShow, showCanHideCount);

                int idx = 0;
                for (int i = 0; i < hideEpNum; i++)
                {
                    idx = UnityEngine.Random.Range(0, showCanHideCount);
                    ElsePlayer ep = mDicPlayer[mShowPlayers[idx]];
                    if (ep != null) ep.IsHideModel = true;
                }
            }

            // Heads use the same cap logic but take players in key-list order, so the
            // earliest-entered candidates are revealed or hidden first.
            if (mShowHeadCount < mMaxShowHeadCount)
            {
                int hideCanShowCount = mHideHeadButCanShowPlayers.Count;
                int showEpNum = Math.Min(mMaxShowHeadCount - mShowHeadCount, hideCanShowCount);

                for (int i = 0; i < showEpNum; i++)
                {
                    ElsePlayer ep = mDicPlayer[mHideHeadButCanShowPlayers[i]];
                    if (ep != null) ep.IsHideHead = false;
                }
            }
            else
            {
                int showCanHideCount = mShowHeadPlayers.Count;
                int hideEpNum = Math.Min(mShowHeadCount - mMaxShowHeadCount, showCanHideCount);

                for (int i = 0; i < hideEpNum; i++)
                {
                    ElsePlayer ep = mDicPlayer[mShowHeadPlayers[i]];
                    if (ep != null) ep.IsHideHead = true;
                }
            }


            // 向服务器发送观察玩家数据
            if (NeedObserve)
            {
                // Once the player count reaches observeWorkNum, the shown-model list is offered to
                // the server as the observe set.
                SendObservePlayer(mShowPlayers);
            }
        }

        // 想服务器发送观察玩家信息
        public void SendObservePlayer(List<ulong> mShowPlayers)
        {
            // count ends as the number of ids that would enter or leave the observe set: new shown
            // ids plus previously observed ids no longer shown.
            int count = 0;  // 改变观察的个数

            int sameCount = 0;

            // A null list is treated as empty by the ?. comparison, so every observed id then
            // counts as leaving.
            for (int i = 0; i < mShowPlayers?.Count; i++)
            {
                if (!mObservePlayers.Contains(mShowPlayers[i]))
                {
                    count++;
                }
                else
                {
                    sameCount++;
                }
            }

            // 将之前担任观察身份的玩家，改变比较出来
            count += (mObservePlayers.Count - sameCount);

            // Minimum change before resending: MaxShowPlayer times observeChangePercent per
            // thousand, truncated. With MaxShowPlayer 30 and observeChangePercent 200 this is 6,
            // so 5 changes are ignored; with no change nothing is sent even when the threshold is
            // 0.
            int changeCount = (int)(Bean<Config>.Instance.GameSetting.MaxShowPlayer * (DataContainer.Instance.getGolbalCfg().observeChangePercent / 1000.0f));
            // 所有的观察者所有的观察是否符合变化的个数
            if (count <= 0 || (count > 0 && count < changeCount)) return;
            // 清空历史观察
            mObservePlayers.Clear();
            // 添加真正观察的成员
            for (int i = 0; i < mShowPlayers?.Count; i ++)
            {
                mObservePlayers.Add(mShowPlayers[i]);
            }
            // The whole new set is sent, not the difference.
            C2S.CmdObservePlayer(mObservePlayers);

        }
        #region model
        /// <summary>
        /// Checked in order: cap reached or no host player hides; for the host's own country,
        /// HideTheirOwnPlayer 2 always hides and 1 hides during a country war, 0 and other values
        /// fall through; finally the model shows only when strictly closer than mOptHideModelDist.
        /// </summary>
        public bool HideModelForElsePlayer(int country, float distToHost)
        {
            if (mShowCount >= Bean<Config>.Instance.GameSetting.MaxShowPlayer)
                return true;

            HostPlayer hp = Singleton<Game>.Instance.GetHostPlayer();
            if(hp == null)
                return true;

            if(country == hp.Country)
            {
                byte value = Bean<Config>.Instance.GameSetting.HideTheirOwnPlayer;
				if (value == 0)//show all
                { }
				else if(value == 2)
                {
                    return true;
                }
                else if(value == 1)
                {
                    if (hp.IsCountryWar)
                        return true;
                }
            }

            if (distToHost < mOptHideModelDist)
                return false;

            return true;
        }
        #endregion

        #region head
        public bool HideHeadForElsePlayer(float distToHost)
        {
            if (mShowHeadCount >= mMaxShowHeadCount)
                return true;

            // Reads the distance from the game-wide PlayerMan rather than this instance's field; a
            // distance equal to the threshold still shows the head, while the model check hides at
            // equality.
            if (distToHost > Singleton<Game>.Instance.PlayerMan.OptHideHeadPanelDist)
                return true;

            return false;
        }
        #endregion
        /// <summary>
        /// A known id is removed first, so a repeated enter replaces the old object instead of
        /// making Dictionary.Add throw; the id is also dropped from the key list in case it was
        /// left there without a dictionary entry.
        /// </summary>
        public ElsePlayer ElsePlayerEnter(PlayerShowInfo info)
        {
            if (info == null)
                return null;

            if (GetPlayer(info.base_info.playerid) != null)
                ElsePlayerLeave(info.base_info.playerid, true);

            if (mPlayerKeyList.Contains(info.base_info.playerid))
                mPlayerKeyList.Remove(info.base_info.playerid);

            ElsePlayer ep = CreateElsePlayer(info);
            // On failed initialization the id is left out of both collections and null is
            // returned.
            if (ep == null)
            {
                EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Error, "CreateElsePlayer false : {0}", info.base_info.playerid);
                return null;
            }

            //使用 强化对象池 概念，涉及增删相关的集合使用Dictionary概念
            mDicPlayer.Add(info.base_info.playerid, ep);
            mPlayerKeyList.Add(info.base_info.playerid);
            return ep;
        }

        public GameObject GetPlayerContainer()
        {
            // Created lazily on first request and destroyed by Dispose.
            if(mPlayerContainer == null)
                mPlayerContainer = Util.CreateGameObject("PlayerContainer", 0, 11, true);
            return mPlayerContainer; 
        }

        public void Update()
        {
            ConstCfg cfg = DataContainer.Instance.getConstCfg();

            // Hide distances shrink as the crowd grows: the treble config wins over double, double
            // over normal, and model and head distances start equal.
            if (Singleton<Game>.Instance.PlayerMan.NeedTrebleOptimizeMove)
            {
                mOptHideHeadPanelDist = cfg.TrebleOptHideDist;
                mOptHideModelDist = mOptHideHeadPanelDist;
            }
            else if (Singleton<Game>.Instance.PlayerMan.NeedDoubleOptimizeMove)
            {
                mOptHideHeadPanelDist = cfg.DoubleOptHideDist;
                mOptHideModelDist = mOptHideHeadPanelDist;
            }
            else
            {
                mOptHideHeadPanelDist = cfg.NormalOptHideDist;
                mOptHideModelDist = mOptHideHeadPanelDist;
            }

            // Above 30 fps the head distance goes back to 1000, so heads are culled by distance
            // only on slower frames.
            if (Singleton<Game>.Instance.GameCamera.CurrentFps > 30.0f)
            {
                mOptHideHeadPanelDist = 1000.0f;
            }

            // The head cap follows the quality level; a quality other than HIGH, MIDDLE or LOW
            // keeps 1000.
            mMaxShowHeadCount = 1000;
            if (Bean<Config>.Instance.GameSetting.Quality == QUALITY.HIGH)
            {
                mMaxShowHeadCount = DataContainer.Instance.getConstCfg().MaxShowPlayerHeadHigh;
            }
            if (Bean<Config>.Instance.GameSetting.Quality == QUALITY.MIDDLE)
            {
                mMaxShowHeadCount = DataContainer.Instance.getConstCfg().MaxShowPlayerHeadMid;
            }
            if (Bean<Config>.Instance.GameSetting.Quality == QUALITY.LOW)
            {
                mMaxShowHeadCount = DataContainer.Instance.getConstCfg().MaxShowPlayerHeadLow;
            }

            // 优化刷新是否采用了,  和游戏设备 和当前玩家优化有直接的关系
            uint deltaTick = TimeMan.RealDeltaTick;
            // After OptMaxDeltaTick ticks without a player update the skip mode is cancelled,
            // forcing an update this frame.
            mSumOptTick += deltaTick;
            if (mSumOptTick >= cfg.OptMaxDeltaTick)
            {
                mOptUpdateFlag = false;
            }

            // While skipping, the ratio of the last update's cost to the ticks accumulated since
            // then falls as frames pass; at or below CancelOptSpendPer updates resume. Example: a
            // 10-tick update followed by 40 ticks gives 0.25.
            if (mOptUpdateFlag)
            {
                float spendPer = (float)mLastUpdateSpendTick / (float)mSumOptTick;
                if (spendPer <= cfg.CancelOptSpendPer)
                {
                    // 恢复正常逻辑
                    mOptUpdateFlag = false;
                }
            }
            else
            {
                if (TimeMan.NeedOptFrameTick)
                {
                    // Skipping starts only when TimeMan reports frame pressure and the last update
                    // took at least NeedOptSpendPer of the elapsed ticks.
                    if ((mSumOptTick < cfg.OptMaxDeltaTick) && ((float)mLastUpdateSpendTick / (float)mSumOptTick >= cfg.NeedOptSpendPer))
                    {
                        // 需要采用优化方案
                        mOptUpdateFlag = true;
                    }
                }
            }

            // 优化后
            if (!mOptUpdateFlag)
            {
                long currentTick = TimeMan.LocalMachineTick;

                EvteVex.ElsePlayer ep = null;
                for (int idx = 0; idx < mPlayerKeyList.Count; idx++)
                {
                    if (mDicPlayer.ContainsKey(mPlayerKeyList[idx]))
                    {
                        ep = mDicPlayer[mPlayerKeyList[idx]];
                        // Each player receives the ticks accumulated since its last update scaled
                        // by 0.001, so skipped frames are covered in one larger step; e.g. 50
                        // accumulated ticks pass 0.05.
                        if (ep != null) ep.Update(mSumOptTick * 0.001f);
                    }
                }

                long nowTick = TimeMan.LocalMachineTick;
                // Records this pass's cost for the next ratio check and restarts accumulation.
                mLastUpdateSpendTick = (uint)Math.Max(nowTick - currentTick, 0);
                mSumOptTick = 0;

                // Seconds between hide recounts: 4 under frame pressure or while observing,
                // otherwise 0, 0.2, 0.5 or 1 as the player count passes the low, middle and high
                // limits; 0 recounts on every updating frame where Time.time has advanced.
                float n = 4.0f;
                if (!TimeMan.NeedOptFrameTick && !Singleton<Game>.Instance.PlayerMan.NeedObserve)
                {
                    if (PlayerCount <= DataContainer.Instance.getConstCfg().MaxShowPlayerLow)
                    {
                        n = 0.0f;
                    }
                    else if (PlayerCount <= DataContainer.Instance.getConstCfg().MaxShowPlayerMid)
                    {
                        n = 0.2f;
                    }
                    else if (PlayerCount <= DataContainer.Instance.getConstCfg().MaxShowPlayerHigh)
                    {
                        n = 0.5f;
                    }
                    else
                    {
                        n = 1.0f;
                    }
                }

                if (Time.time - mHideTimer > n)
                {
                    mHideTimer = Time.time;
                    UpdateHideState();
                }
            } 
        }

        /// <summary>
        /// Forwards LateUpdate to every tracked player, including on frames where Update skipped
        /// them.
        /// </summary>
        public void LateUpdate()
        {
            EvteVex.ElsePlayer ep = null;
            for (int idx = 0; idx < mPlayerKeyList.Count; idx++)
            {
                if (mDicPlayer.ContainsKey(mPlayerKeyList[idx]))
                {
                    ep = mDicPlayer[mPlayerKeyList[idx]];
                    if (ep != null) ep.LateUpdate();
                }
            }
        }
    }
}
