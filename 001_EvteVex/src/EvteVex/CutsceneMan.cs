/*
 * Loads, plays and tears down cutscenes that are driven by USSequencer prefabs. LoadCutScene looks
 * up a CutsceneCfg by id, registers a CutsceneInfo under the config name and loads the sequencer
 * prefab through LoadModel. The sequencer then calls back through USSequencer.CallBack into
 * LoadModel, LoadSound and finally OnAddedUsquencer, which runs Init to fill labels and the skip
 * button and then either plays or parks the cutscene. Play hides the world and UI, raises quality
 * and preloads a chained follow-up; Stop, reached from PlaybackFinished, SkipCutScene or
 * OnLeaveGameWorld, undoes this, disposes and removes the entry, and may start the follow-up
 * through PlayNextCutScene. CutsceneUtility keeps static flags so that repeated hide and quality
 * calls are no-ops and the saved quality can be restored.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using WellFired;

namespace EvteVex
{
	/// <summary>
	/// Registers itself as the static USSequencer.CallBack, so sequencers route their model, sound
	/// and load-complete requests here. Every lookup goes through mAllCutScene by cutscene name.
	/// </summary>
	public class CutsceneMan : USSequencerInterface, System.IDisposable 
    {
        /// <summary>
        /// Keyed by CutsceneCfg.name, which is also the prefab file, the sequencer object's name
        /// and the sceneName passed back by sequencer callbacks. There is one entry per name, and
        /// Stop removes it once playback ends.
        /// </summary>
        private Dictionary<string, CutsceneInfo> mAllCutScene = new Dictionary<string, CutsceneInfo>();
 		/// <summary>
 		/// Id whose prefab is still loading, or -1. LoadCutSceneFailed reads it to find the entry
 		/// to dispose, and OnAddedUsquencer resets it.
 		/// </summary>
 		int	mLoadingCutsceneId = -1;
		/// <summary>
		/// Set by Play and cleared by Stop; -1 means nothing is playing, which is what IsPlaying
		/// tests.
		/// </summary>
		int	mPlayingCutsceneId = -1;
        /// <summary>
        /// Cached by Play from Game.IsNguiCamera. When it is false, Play closes the npc serve
        /// dialog before starting.
        /// </summary>
        bool mNguiCamera = true;

        /// <summary>
        /// Stamped with realtimeSinceStartup at load start and at load completion. Play logs the
        /// time since the last stamp as csTime.
        /// </summary>
        float preTime = 0;
        public int PlayingCutsceneId
        {
            set { mPlayingCutsceneId = value; }
            get { return mPlayingCutsceneId; }
        }

        public bool IsPlaying
        {
            get { return mPlayingCutsceneId != -1; }
        }

        /// <summary>
        /// The most recently constructed manager receives the sequencer callbacks. base.gameObject
        /// stays null until the first sequencer prefab arrives in LoadCutSceneRes.
        /// </summary>
        public CutsceneMan()
            : base()
        {         
            USSequencer.CallBack = this;
            gameObject = null;
        }

        /// <summary>
        /// Disposes all entries first and only then detaches the static callback, so no callback
        /// arrives while the dictionary is being cleared.
        /// </summary>
        public void Dispose()
        {
            Destroy(); 
            USSequencer.CallBack = null;
        }

        /// <summary>
        /// Disposes every non-null entry and empties the dictionary. Unlike Dispose, it leaves
        /// USSequencer.CallBack pointing at this manager.
        /// </summary>
        public void Destroy()
        {
             foreach (var item in mAllCutScene)
             {
                 if (item.Value != null)
                 {
                     item.Value.Dispose();
                 }
             }
             mAllCutScene.Clear();
        }

        /// <summary>
        /// Disposes the entry but leaves it in mAllCutScene. A later LoadCutScene with the same
        /// name therefore takes the existing-entry branch and does not reload the resources.
        /// </summary>
        public void UnLoadCutScene(string _sequencerName)
        {
            CutsceneInfo csInfo;
            if (mAllCutScene.TryGetValue(_sequencerName, out csInfo))
            {
                csInfo.Dispose();
            }
        }

		// 1. 创建
		// 2. 加载资源
		public void LoadCutScene(int cutsceneId, bool bPlay = true)
        {
            // When the debug switch disables cutscenes, the call returns after logging and
            // registers nothing. IsLoaded returns true in that mode, so callers that wait on it do
            // not block.
            LogMan.Logout(LogMan.Tag.Log, "cutscene LoadCutScene id = {0} time = {1} enableCutscene = {2}", cutsceneId, Time.realtimeSinceStartup, AppConfig.debug.enableCutscene);
            if (!AppConfig.debug.enableCutscene)
                return;

            preTime = Time.realtimeSinceStartup;
            CutsceneCfg csCfg = DataContainer.Instance.getCutsceneCfgById(cutsceneId);
            if (csCfg != null)
            {
				mLoadingCutsceneId = cutsceneId;
                string cutsceneName = csCfg.name;
                CutsceneInfo csInfo;
                // For an already registered name, only the play flag changes. Play checks IsLoaded
                // itself, so an entry that is still loading does not start here; Init starts it
                // later because bPlayImmediately is now set.
                if (mAllCutScene.TryGetValue(cutsceneName, out csInfo))
                {
                    csInfo.bPlayImmediately = bPlay;
                    if (csInfo.bPlayImmediately)
                    {
                        Play(csInfo.sequencerId);
                    }
                }
                else
                {
                    // The entry is added before the prefab load starts, so the loader callback and
                    // the sequencer callbacks can find it by the same name.
                    csInfo = new CutsceneInfo(cutsceneId, cutsceneName, csCfg.nextCutsceneId, bPlay);
                    mAllCutScene.Add(cutsceneName, csInfo);
                    LoadCutSceneRes(csCfg.name);
                }
            }
        }

        /// <summary>
        /// Loads the sequencer prefab through LoadModel with modelType 0, using the cutscene name
        /// as both the dictionary key and the file name.
        /// </summary>
        private void LoadCutSceneRes(string _cutsceneFileName)
        {
            Action<GameObject> obj = (obj_) =>
            {
                if (obj_ != null)
                {
                    CutsceneInfo info = null;
                    // A prefab that arrives after its entry has been removed or unloaded is
                    // ignored here and gets no name, parent or sequencer setup.
                    if (mAllCutScene.TryGetValue(_cutsceneFileName, out info))
                    {
                        info.sequencerObj = obj_.gameObject;
                        info.bSequencerObjLoaded = true;
                        obj_.gameObject.name = _cutsceneFileName;
                        // Detaches the object to the scene root so that it does not follow the
                        // loader's transform.
                        obj_.transform.parent = null;
                        // base.gameObject always ends up as the most recently loaded sequencer
                        // object.
                        base.gameObject = obj_;

                        // Without a USSequencer component, info.ussequencer stays unset. Play,
                        // however, subscribes to and plays through that field.
                        USSequencer seq = obj_.GetComponent<USSequencer>();
                        if (seq != null)
                        {
                            seq.sceneName = _cutsceneFileName;
                            seq.ResetObservCameraByPath(); 
                            info.ussequencer = seq;
                            seq.AddPrefab();  // 将prefab_container下的prefab加载完
                        }
                    }
                }
            };

            LoadModel(_cutsceneFileName, _cutsceneFileName, obj, 0, "");
        }

		// load cut scene failed, did something
		public void LoadCutSceneFailed()
		{
			// Disposes the entry of the cutscene recorded in mLoadingCutsceneId but does not reset
			// that id; OnAddedUsquencer clears it right after calling this.
			if (mLoadingCutsceneId != -1)
			{
	            CutsceneCfg csCfg = DataContainer.Instance.getCutsceneCfgById( mLoadingCutsceneId );
                if (csCfg != null)
                {
                    CutsceneInfo csInfo = null;
                    if (mAllCutScene.TryGetValue(csCfg.name, out csInfo) && csInfo != null)
                    {
                        csInfo.Dispose();
                    }
                }
			}				
		}     

        /// <summary>
        /// Each sound loader is added to the entry's sound list so that StopSound and Dispose can
        /// reach it. If the cutscene name is unknown, a warning is logged and onComplete is never
        /// called.
        /// </summary>
        public override void LoadSound(string cutsceneName, string soundName, Action<AudioClip> onComplete)
        {
            CSSoundObjLoder soundLoader = new CSSoundObjLoder();
            CutsceneInfo info;
            if (mAllCutScene.TryGetValue(cutsceneName, out info))
            {
                info.AddToSoundList(soundLoader);
                soundLoader.LoadSounFile(soundName, (clip) =>
                {
                    onComplete(clip);
                });
            }
            else
            {
                LogMan.Logout(LogMan.Tag.Warning, "LoadSound CutSceneInfo Is Null,{0}{1}", cutsceneName, soundName);
            }
        }

        /// <summary>
        /// Dispatches on modelType: 0 loads a single model file, 1 loads a model with an optional
        /// face skin, 2 copies the live host player and 3 creates a subtitle dialog. Any exception
        /// is logged, and onComplete is then not called.
        /// </summary>
        public override void LoadModel(string cutsceneName, string modelFile, Action<GameObject> onComplete, int modelType = 0, string skinName = "")
        {
            try
            {
                // The loader is registered with the entry only when the entry exists; types 0 and
                // 1 still load without it and simply are not tracked.
                CSSingleModelObjLoder objLoader = new CSSingleModelObjLoder(null);
                CutsceneInfo info;
                if (mAllCutScene.TryGetValue(cutsceneName, out info))
                {
                    info.AddToModelList(objLoader);
                }
                else
                {
                    LogMan.Logout(LogMan.Tag.Warning, "LoadModel CutSceneInfo Is Null,{0}{1}{2}", cutsceneName, modelFile, modelType);
                }

                if (modelType == 0)
                {
                    // The callback hands back objLoader.gameObject rather than the lambda
                    // argument.
                    objLoader.LoadSingleModel(modelFile, (obj) =>
                    {
                        onComplete(objLoader.gameObject);
                    });
                }
                else if (modelType == 1)
                {
                    string[] skins = null;
                    // With a skin name, the array holds WEAR_POSITION.COUNT slots with only
                    // FASHION_FACE filled. An empty skinName passes a null array instead.
                    if (skinName != "")
                    {
                        skins = new string[(int)WEAR_POSITION.COUNT];
                        for (int i = 0; i < (int)WEAR_POSITION.COUNT; i++)
                            skins[i] = null;

                        skins[(int)WEAR_POSITION.FASHION_FACE] = skinName;
                    }

                    objLoader.LoadModel(modelFile, skins, (obj) =>
                    {
                        onComplete(objLoader.gameObject);
                    });
                }
                else if (modelType == 2)
                {
                    // The host object is looked up by name, for example CID 42 gives
                    // "hostPlayer42". If it is missing, the method returns without calling
                    // onComplete.
                    ulong hostId = Singleton<Game>.Instance.GetHostPlayer().CID;
                    GameObject objHost = GameObject.Find("hostPlayer" + hostId);
                    if (objHost == null)
                    {
                        return;
                    }

                    GameObject realPlayer = null;
                    Transform host_tf = objHost.transform;
                    int childcount = host_tf.childCount;
                    // Takes the first direct child whose name contains "(Clone)", the suffix Unity
                    // gives to instantiated copies, as the visible player model.
                    for (int i = 0; i < childcount; i++)
                    {
                        if (host_tf.GetChild(i).gameObject.name.Contains("(Clone)"))
                        {
                            realPlayer = host_tf.GetChild(i).gameObject;
                            break;
                        }
                    }

                    if (realPlayer == null)
                    {
                        return;
                    }

                    CutsceneInfo info1;
                    // The real host is hidden only when modelFile matches a registered cutscene
                    // whose bPlayImmediately is set; otherwise the copy and the real host coexist.
                    if (mAllCutScene.TryGetValue(modelFile, out info1) && info1.bPlayImmediately)
                    {
                        //hostPlayer 创建 model并且隐藏
                        Singleton<Game>.Instance.GetHostPlayer().ForceHide = true;
                    }

                    GameObject desPalyer = Util.GameObjectInstantiate(realPlayer);
                    Transform desTrans = desPalyer.transform;

                    if (desPalyer)
                    {
                        desPalyer.name = modelFile;
                        childcount = desTrans.childCount;
                        // Every direct child and the copy itself are activated, because the source
                        // model may have had parts switched off.
                        for (int i = 0; i < childcount; i++)
                        {
                            desTrans.GetChild(i).gameObject.SetActive(true);
                        }

                        desPalyer.SetActive(true);

                        // Inactive renderers are included. updateWhenOffscreen makes Unity
                        // recompute the bounds every frame, so the copied skinned meshes are not
                        // culled on stale bounds during camera moves.
                        SkinnedMeshRenderer[] smrs = desPalyer.GetComponentsInChildren<SkinnedMeshRenderer>(true);
                        if (LogMan.IS_SHOW_DEBUG)
                        {
                            LogMan.Logout(LogMan.Tag.Debug, "CutsceneMan.LoadModel 222 smrs-{0}", smrs != null ? smrs.Length : 0);
                        }

                        if (smrs != null)
                        {
                            for (int i = 0; i < smrs.Length; ++i)
                            {
                                if (smrs[i])
                                {
                                    if (LogMan.IS_SHOW_DEBUG)
                                    {
                                        LogMan.Logout(LogMan.Tag.Debug, "CutsceneMan.LoadModel 222 smrs : {0}, {1}", i, smrs[i].gameObject.name);
                                    }
                                    smrs[i].gameObject.SetActive(true);
                                    smrs[i].updateWhenOffscreen = true;
                                }
                            }
                        }

                        onComplete(desPalyer);
                    }
                }
                else if (modelType == 3)
                {
                    // The dialog is created inactive and its CutsceneDlg is added before
                    // activation. As a result, the loaded callback is set before the component's
                    // Awake runs.
                    GameObject dlgObj = Util.CreateGameObject(modelFile, 0, 0, true);
                    if (dlgObj != null)
                    {
                        dlgObj.SetActive(false);
                        CutsceneDlg dlg = dlgObj.AddComponent<CutsceneDlg>();
                        if (dlg != null)
                        {
                            dlg.SetLoadedCallBack(onComplete);
                        }
                        dlgObj.SetActive(true);
                        if (null != dlg)
                        {
                            // The voice is picked by matching the dialog object's name against
                            // subtitlecontrol[i] and taking voice[i] at the same index. If several
                            // entries match, the last match's voice is kept, and the dialog joins
                            // the entry's list only if at least one matched.
                            CutsceneCfg csCfg = DataContainer.Instance.getCutsceneCfgById(info.sequencerId);
                            CutsceneAsideCfg csAsideCfg = DataContainer.Instance.getCutsceneAsideCfgById(csCfg.cutscene_aside);
                            if (csAsideCfg != null)
                            {
                                bool bFind = false;
                                for (int i = 0; i < csAsideCfg.subtitlecontrol.Length; i++)
                                {
                                    if (!string.IsNullOrEmpty(csAsideCfg.subtitlecontrol[i]) && csAsideCfg.subtitlecontrol[i].Equals(dlg.gameObject.name))
                                    {
                                        dlg.SetVoice(csAsideCfg.voice[i]);
                                        bFind = true;
                                    }
                                }

                                if (bFind)
                                {
                                    info.AddToDlgList(dlg);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMan.Logout(LogMan.Tag.Error, "cutscene load mode failed:" + ex);
            }
            
        }
        /// <summary>
        /// Sequencer callback after its dynamic objects have loaded; bAllSus tells whether all of
        /// them succeeded. It returns false for an unknown name. If the sequencer object has not
        /// arrived yet, only bDynamicObjLoaded is set.
        /// </summary>
        public override bool OnAddedUsquencer(string _sequencerName,bool bAllSus)
        {
            preTime = Time.realtimeSinceStartup;
            CutsceneInfo  info;
            if (mAllCutScene.TryGetValue(_sequencerName, out info))
            {
                info.bDynamicObjLoaded = true;
                if (info.sequencerObj != null)
                {
                    if(bAllSus)
                    {
                        // The loading id is cleared before Init, because Init may go straight into
                        // Play.
                        mLoadingCutsceneId = -1;
                        Init(info);
                        info.ReadyToPlay = true;
                    }
                    else
                    {
                        LogMan.Logout(LogMan.Tag.Error, "cutsceneman not all cutscene obj load success cutscene Id = {0}", info.sequencerId);
                        // LoadCutSceneFailed still needs mLoadingCutsceneId to find the entry, so
                        // the reset comes after the call.
                        LoadCutSceneFailed();
                        mLoadingCutsceneId = -1;
                    }
                }
               
                return true;
            }            
            return false;
        }

        /// <summary>
        /// Prepares a loaded sequencer object for playback: aside subtitles, boss labels, script
        /// object and skip button. It then plays the cutscene or deactivates it until Play.
        /// </summary>
        public void Init(CutsceneInfo csInfo)
        {
            CutsceneCfg csCfg = DataContainer.Instance.getCutsceneCfgById(csInfo.sequencerId);
            if (csCfg != null)
            {
                if (csCfg.cutscene_aside != 0)
                {
                    /// 旁白
                    CutsceneAsideCfg csAsideCfg = DataContainer.Instance.getCutsceneAsideCfgById(csCfg.cutscene_aside);
                    if (csAsideCfg != null)
                    {
                        // Each non-empty subtitlecontrol[i] names a child object whose Label1
                        // receives the localized subtitle[i], so the two arrays are read in
                        // parallel.
                        for (int i = 0; i < csAsideCfg.subtitlecontrol.Length; i++)
                        {
                            if (!string.IsNullOrEmpty(csAsideCfg.subtitlecontrol[i]))
                            {
                                SetAsideLabel(csInfo.sequencerObj, csAsideCfg.subtitlecontrol[i], csAsideCfg.subtitle[i]);
                            }
                        }
                    }
                }

                if (csCfg.cutscene_boss_show != 0)
                {
                    /// 暗雷怪出场
                    CutsceneBossShowCfg csBossShowCfg = DataContainer.Instance.getCutsceneBossShowCfgById(csCfg.cutscene_boss_show);
                    // The boss labels are set only when the config has a non-empty boss_show_name.
                    if (csBossShowCfg != null && !string.IsNullOrEmpty(csBossShowCfg.boss_show_name))
                    {
                        SetBossShowLabel(csInfo.sequencerObj, csBossShowCfg.boss_show_name, csBossShowCfg.boss_show_introduce_1);
                    }
                }
            }

            // script obj
            if (!GameObject.Find(csInfo.scriptObjName))
            {
                // A script object is created only when no object with that name exists in the
                // scene; otherwise csInfo.scriptObj is not assigned here.
                csInfo.scriptObj = Util.CreateGameObject(csInfo.scriptObjName, 0, 0, false);
                Transform tf = csInfo.scriptObj.transform;

                tf.localPosition = Vector3.zero;
                tf.localRotation = Quaternion.identity;
                tf.localScale = Vector3.one;
            }

            // When a chained follow-up finishes loading while another cutscene plays, the playing
            // cutscene's skip button is revealed. Play hides it in that case, so skipping becomes
            // possible only once the next part is ready.
            if (PlayingCutsceneId != -1)
            {
                CutsceneCfg cfg = DataContainer.Instance.getCutsceneCfgById(PlayingCutsceneId);
                if (cfg != null)
                {
                    CutsceneInfo info = null;

                    if (mAllCutScene.TryGetValue(cfg.name, out info) && info.btnSkip != null)
                    {
                        info.btnSkip.SetActive(true);
                    }
                }
            }

            // The new cutscene's skip button gets CSSkip and starts hidden; Play decides when to
            // show it.
            csInfo.btnSkip = Util.FindChildBreadth(csInfo.sequencerObj, "SkipBtn");
            if (csInfo.btnSkip != null)
            {
                csInfo.btnSkip.AddComponent<CSSkip>();
                csInfo.btnSkip.SetActive(false);
            }

            //动画未播放前先设为active去执行awake
            if (!csInfo.sequencerObj.activeSelf)
            {
                csInfo.sequencerObj.SetActive(true);
            }
            
			// Without immediate play, the object is deactivated again after the activation pass
			// above, so it waits hidden until Play reactivates it.
			if( csInfo.bPlayImmediately )
			{
				Play( csInfo.sequencerId );
			}
            else
            {
                csInfo.sequencerObj.SetActive(false);
            }
        }

        /// <summary>
        /// Returns false when the id has no config or no registered entry; otherwise the entry's
        /// own IsLoaded decides.
        /// </summary>
        public bool IsLoaded(int cutsceneId)
        {
            if (!AppConfig.debug.enableCutscene)
                return true;

            CutsceneCfg csCfg = DataContainer.Instance.getCutsceneCfgById(cutsceneId);

            if (csCfg != null)
            {
                CutsceneInfo info = null;
                if (mAllCutScene.TryGetValue(csCfg.name, out info))
                {
                    return info.IsLoaded();
                }
            }

            return false;
        }

        /// <summary>
        /// An empty dictionary counts as fully loaded.
        /// </summary>
        public bool IsAllCutScenedLoaded()
        {
            foreach (var item in mAllCutScene)
            {
                if (!item.Value.IsLoaded())
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Does nothing unless cutscenes are enabled, the config exists, the entry is registered
        /// and IsLoaded holds; no caller is told when it skips.
        /// </summary>
        public void Play(int cutsceneId)
        {
            if (!AppConfig.debug.enableCutscene)
                return;

            CutsceneCfg csCfg = DataContainer.Instance.getCutsceneCfgById(cutsceneId);
            
			if( csCfg != null )
			{
                CutsceneInfo info = null;
                if (mAllCutScene.TryGetValue(csCfg.name, out info))
                {
                    if (info.IsLoaded())
                    {
                        mNguiCamera = Singleton<Game>.Instance.IsNguiCamera();
                        //禁用npc寒暄对话， 解决播放电影时被打断问题
                        if (!mNguiCamera)
                        {
                            object[] args = new object[] { null, "ui_npcserve", false, false };
                            Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.ShowDialog", args);
                        }

                        // Order matters here: the playing id is set first so Init and Stop can
                        // find this entry. The camera, hiding and quality changes that follow are
                        // undone by Stop or by the timeout in PlayNextCutScene.
                        PlayingCutsceneId = cutsceneId;
                        Singleton<Game>.Instance.GameCamera.SetPlayingCutSceneStatus(true);
                        // nguiCamera is passed as true regardless of mNguiCamera, so the UI camera
                        // is always disabled while a cutscene plays.
                        CutsceneUtility.ForceHideAll(true, true);
                        CutsceneUtility.ModifyQuality();

                        //玩家停止挂机
                        Singleton<Game>.Instance.GetHostPlayer().StopHangUp();

                        if (!info.sequencerObj.activeSelf)
                        {
                            info.sequencerObj.SetActive(true);
                        }

                        // Children under prefab_container are reactivated, as they may have been
                        // switched off when the object was parked.
                        GameObject prefab_container = Util.FindChildBreadth(info.sequencerObj, "prefab_container");
                        if (prefab_container)
                        {
                            int childCount = prefab_container.transform.childCount;
                            for (int i = 0; i < childCount; ++i)
                            {
                                GameObject obj = prefab_container.transform.GetChild(i).gameObject;
                                if (obj != null)
                                {
                                    obj.SetActive(true);
                                }
                            }
                        }

                        // PlaybackFinished leads to PlayFinished and then Stop, which is the
                        // normal end of a cutscene.
                        info.ussequencer.PlaybackFinished += PlayFinished;
                        LogMan.Logout(LogMan.Tag.Log, "cutsceneTime Play id = {0} time = {1} csTime = {2}", cutsceneId, Time.realtimeSinceStartup, Time.realtimeSinceStartup - preTime);
                        // The player's CloseSound setting is passed to the sequencer's Play.
                        info.ussequencer.Play(Bean<Config>.Instance.GameSetting.CloseSound);
                        object[] args2 = new object[] { true };
                        Bean<LuaScriptMgr>.Instance.CallLuaFunction("GameManager.SetCutscenesState_CS", args2);

                        // A next id of 0 or -1 means there is no follow-up, so the skip button
                        // shows at once. Otherwise the next cutscene is preloaded without
                        // auto-play, and Init reveals this skip button when the preload is ready.
                        if (info.nextSequencerId == -1 || info.nextSequencerId == 0)
                        {
                            if (info.btnSkip != null)
                                info.btnSkip.SetActive(true);
                        }
                        else
                        {
                            LoadCutScene(info.nextSequencerId, false);
                        }

                        // For a config with a non-zero transmit_box_id, the id of the nearest
                        // transmit portal is sent to the server; nothing is sent if no portal is
                        // found.
                        if (csCfg.transmit_box_id != 0)
                        {
                            DyObjTransmitPortal portal = Singleton<Game>.Instance.DyObjectMan.FindNearestDyObj<DyObjTransmitPortal>();
                            if (portal != null)
                            {
                                //发送rpc消息设定玩家的朝向，过场动画通过测试数据关闭飞行师点
                                GNET.C2S.CmdTransmitMatter(portal.ID);
                            }
                        }
                    }
                }
			}
        }

        private void ReActiveUI(GameObject cutsceneObj)
        {
        }

        IEnumerator StartPlayImpl(CutsceneInfo info, CutsceneCfg cfg)
        {
            yield return null;

            if (!info.sequencerObj.activeSelf)
            {
                info.sequencerObj.SetActive(true);
            }

            info.ussequencer.PlaybackFinished += PlayFinished;
            info.ussequencer.Play(false);
            PlayingCutsceneId = info.sequencerId;

            string bgm = GetBackgroundMusic(info.sequencerName);
            if (!string.IsNullOrEmpty(bgm))
            {
                Singleton<MusicPlayer>.Instance.PlayMusic(bgm, false);
            }
            if (info.nextSequencerId != 0)
            {
                LoadCutScene(info.nextSequencerId, false);
            }

            if (cfg.transmit_box_id != 0)
            {
                DyObjTransmitPortal portal = Singleton<Game>.Instance.DyObjectMan.FindNearestDyObj<DyObjTransmitPortal>();
                if (portal != null)
                {
                    //发送rpc消息设定玩家的朝向，过场动画通过测试数据关闭飞行师点
                    GNET.C2S.CmdTransmitMatter(portal.ID);
                }
            }
        }

        // 1. destroy
        public virtual void PlayFinished(USSequencer sequence)
        {
            // A natural finish stops the cutscene and reports the same SDK event that SkipCutScene
            // reports.
            Stop();
            Bean<SDKMan>.Instance.SetEvent(GAMESERVER_EVENT.GUO_CHANG_DONG_HUA);
        }

        public void SkipCutScene()
        {
            // Sounds are stopped only when the playing cutscene can be resolved; Stop then runs in
            // every case.
            if (-1 != PlayingCutsceneId)
            {
                CutsceneCfg csCfg = DataContainer.Instance.getCutsceneCfgById(PlayingCutsceneId);
                if (csCfg != null)
                {
                    CutsceneInfo info = null;
                    if (mAllCutScene.TryGetValue(csCfg.name, out info))
                    {
                        info.StopSound();
                    }
                }
            }

            Stop();
            Bean<SDKMan>.Instance.SetEvent(GAMESERVER_EVENT.GUO_CHANG_DONG_HUA);
        }

        // 1. reset cutscence playing status
        // 2. reset game camera status
        // 3. reset cutscence playing status
        // 4. check if need to play next cutscene
        // 5. remove from playing cutscene collection
        public void Stop()
        {
            // Ends the playing cutscene. It logs a warning and returns when nothing is playing,
            // and returns quietly if the config is missing.
            if (PlayingCutsceneId == -1)
            {
                LogMan.Logout(LogMan.Tag.Warning, "PlayFinished but PlayingCutsceneId losed");
                return;
            }

            CutsceneCfg csCfg = DataContainer.Instance.getCutsceneCfgById(PlayingCutsceneId);

            if (csCfg == null)
                return;

            CutsceneInfo info = null;
            if (mAllCutScene.TryGetValue(csCfg.name, out info))
            {
                // The playing id is cleared first, so IsPlaying is false and a repeated Stop
                // returns early.
                PlayingCutsceneId = -1;

                LogMan.Logout(LogMan.Tag.Log, "CutScene Stop: " + info.sequencerId);

                if (info.ussequencer)
                {
                    info.ussequencer.Stop();
                }
                
                CutsceneUtility.RevertQuality();

                // The next id is copied before Dispose, so the chain decision below does not
                // depend on the disposed entry.
                int nextSequencerId = info.nextSequencerId;
                info.sequencerObj.SetActive(false);
                info.Dispose();
                // The time scale is reset to normal speed whatever the sequence did to it.
                Time.timeScale = 1;

                object[] args = new object[] { false };

                // With a follow-up, the camera status, hiding and Lua state are left on for
                // PlayNextCutScene; otherwise they are restored here. ForceHideAll(false) uses the
                // default nguiCamera of true, so the UI camera is enabled again.
                if (nextSequencerId != 0 && nextSequencerId != -1)
                {
                    Co.Start(PlayNextCutScene(info.nextSequencerId));
                }
                else
                {
                    Singleton<Game>.Instance.GameCamera.SetPlayingCutSceneStatus(false);
                    CutsceneUtility.ForceHideAll(false);
                    Bean<LuaScriptMgr>.Instance.CallLuaFunction("GameManager.SetCutscenesState_CS", args);
                }

                // When if_not_camera_reset is 1, a player with LockCamera set has the lock status
                // pushed to Lua as false; otherwise the game camera is reset directly.
                if (1 == csCfg.if_not_camera_reset)
                {
                    if (Bean<Config>.Instance.GameSetting.LockCamera)
                    {
                        args[0] = false;
                        Bean<LuaScriptMgr>.Instance.CallLuaFunction("GameManager.SetGameCameraLockStatus", args);
                    }
                    else
                    {
                        Singleton<Game>.Instance.GameCamera.RetCamera();
                    }
                }

                // The entry is removed last, so loading the same id again starts a fresh load of
                // the prefab.
                mAllCutScene.Remove(csCfg.name);
            }
        }

        /// <summary>
        /// Plays the follow-up cutscene once its entry reports ReadyToPlay, which Init sets. If the
        /// follow-up has no config or no entry, the coroutine ends without calling Play.
        /// </summary>
        IEnumerator PlayNextCutScene(int id)
        {
            CutsceneCfg csCfg = DataContainer.Instance.getCutsceneCfgById(id);
            if (csCfg != null)
            {
                CutsceneInfo info = null;
                if (mAllCutScene.TryGetValue(csCfg.name, out info))
                {
                    int beginTime = TimeMan.CurrentTime;
                    // Waits at most about 5 units of TimeMan.CurrentTime for the follow-up to
                    // finish loading; on timeout the coroutine restores camera, visibility and
                    // the Lua cutscene state and ends without playing.
                    while (!info.ReadyToPlay)
                    {
                        if (TimeMan.CurrentTime - beginTime > 5)
                        {
                            Singleton<Game>.Instance.GameCamera.SetPlayingCutSceneStatus(false);
                            CutsceneUtility.ForceHideAll(false);
                            Bean<LuaScriptMgr>.Instance.CallLuaFunction("GameManager.SetCutscenesState_CS", new object[] { false });
                            yield break;
                        }

                        yield return null;
                    }

                    // After readiness, it waits one frame and then 0.2 seconds before Play, giving
                    // the deactivated object time to settle.
                    yield return null;
                    yield return new WaitForSeconds(0.2f);
                    Play(id);
                }
            }
        }

        string GetBackgroundMusic(string _sequencerName)
        {
            return string.Empty;
        }

        /// <summary>
        /// Finds the named child breadth-first and writes the Lua-localized text into its Label1. A
        /// missing child or label, or an empty result, leaves the label unchanged.
        /// </summary>
        void SetAsideLabel(GameObject rootObj, string childName, string strAside)
        {
            GameObject obj = Util.FindChildBreadth(rootObj, childName);
            if (obj != null)
            {
                UILabel label = (UILabel)Util.FindChildComponent(obj, "Label1", "UILabel");
                if (label != null)
                {
                    object[] args = Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.GetDataLocalString", strAside);

                    if (args == null || args.Length < 1)
                    {
                        return;
                    }
                    string txt = (string)args[0];

                    if (!string.IsNullOrEmpty(txt))
                    {
                        label.text = txt;
                    }
                }
            }
        }

        /// <summary>
        /// Fills NameLabel with the localized boss name and InfoLabel with the localized
        /// introduction. If the first Lua lookup returns nothing, the method returns before
        /// touching the second label.
        /// </summary>
        void SetBossShowLabel(GameObject rootObj, string bossName, string bossInfo)
        {
            /// 设置BOSS出现时的显示
            UILabel label1 = (UILabel)Util.FindChildComponent(rootObj, "NameLabel", "UILabel");

            if (label1 != null)
            {
                object[] args;
                string des;
                args = Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.GetDataLocalString", bossName);
                if (args == null || args.Length < 1)
                {
                    return;
                }
                des = (string)args[0];

                if (!string.IsNullOrEmpty(des))
                {
                    label1.text = des;
                }
            }

            UILabel label2 = (UILabel)Util.FindChildComponent(rootObj, "InfoLabel", "UILabel");

            if (label2 != null)
            { 
                object[] args;
                string des;
                args = Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.GetDataLocalString", bossInfo);

                if (args == null || args.Length < 1)
                {
                    return;
                }
                des = (string)args[0];
                if (!string.IsNullOrEmpty(des))
                {
                    label2.text = des;
                }
            }
        }

        // 1. 停止播放
        // 2. 清除信息
        public void OnLeaveGameWorld()
        {
            // Stops only while something plays, which avoids Stop's warning on an idle manager.
            if (PlayingCutsceneId != -1)
            {
                Stop();
            }
        }
    }

    /// <summary>
    /// Static helpers for cutscene mode. Each m-prefixed flag records the last state applied, so a
    /// repeated call with the same value returns at once.
    /// </summary>
    class CutsceneUtility
    {
        private static bool mHideDynamicObj = false;
        private static bool mHideUI = false;
        private static bool mHideGameCamera = false;
        private static bool mHideAll = false;
        private static bool mSaved = false;
        private static QUALITY mSavedQuality = QUALITY.HIGH;
        private static bool mSystemAutoLowQuality = false;

        /// <summary>
        /// Hides or shows the host, other players, NPCs and dynamic objects and blocks input while
        /// hidden. The static ForceAllHide flags also cover objects created later. Each loop
        /// indexes its key list by the dictionary's count, so the key list must hold at least that
        /// many keys.
        /// </summary>
        private static void ForceHideAllDynamicObject(bool _hide)
        {
            if (_hide == mHideDynamicObj)
            {
                return;
            }

            mHideDynamicObj = _hide;

            Singleton<Game>.Instance.ForceDonnotProcessInput = _hide;

            if (Singleton<Game>.Instance.GetHostPlayer() != null)
            {
                Singleton<Game>.Instance.GetHostPlayer().ForceHide = _hide;
            }


            ulong key = 0;
            int count = 0;

            ElsePlayer.ForceAllHide = _hide;
            if (Singleton<Game>.Instance.PlayerMan != null)
            {
                Dictionary<ulong, ElsePlayer> Players = Singleton<Game>.Instance.PlayerMan.AllPlayers;
                List<ulong> keys = Singleton<Game>.Instance.PlayerMan.PlayerKeyList;
                count = Players.Count;
                for (int i = 0; i < count; ++i)
                {
                    key = keys[i];
                     Players[key].ForceHide = _hide;
                }
            }

            NPC.ForceAllHide =_hide;
            if (Singleton<Game>.Instance.NPCMan != null)
            {
                Dictionary<ulong, NPC> Players = Singleton<Game>.Instance.NPCMan.AllNPC ;
                List<ulong> npcKeyList = Singleton<Game>.Instance.NPCMan.npcKeyList;
                key = 0;
                count = Players.Count;
                for (int i = 0; i < count; ++i)
                {
					key = npcKeyList[i];
                    Players[key].ForceHide = _hide;
                }
            }

            if (Singleton<Game>.Instance.DyObjectMan != null)
            {
                Dictionary<ulong, DynamicObject> Players = Singleton<Game>.Instance.DyObjectMan.AllDyObjs;
                List<ulong> ObjectKeyList = Singleton<Game>.Instance.DyObjectMan.ObjectKeyList;
                ulong key2 = 0;
                DynamicObject.ForceAllHide = _hide;
                count = Players.Count;
                for (int i = 0; i < count; ++i)
                {
					key2 = ObjectKeyList[i];
                    Players[key2].ForceHide = _hide;
                }
            }
        }

        /// <summary>
        /// Hides all dialogs or re-shows them only when the requested state differs from the last
        /// one applied.
        /// </summary>
        private static void ForceHideAllUI(bool _hide)
        {
            if (_hide == mHideUI)
            {
                return;
            }

            mHideUI = _hide;

            if (_hide)
            {
                Singleton<Game>.Instance.HideAllDialog();
            }
            else
            {
                Singleton<Game>.Instance.ReShowAllDialog();
            }
        }

        private static void ForceHideGameCamera(bool _hide)
        {
            if (_hide == mHideGameCamera)
            {
                return;
            }

            mHideGameCamera= _hide;

            Singleton<Game>.Instance.GameCamera.enabled = _hide;
        }

        /// <summary>
        /// Saves the current quality and auto-low flag, then forces high quality. RevertQuality
        /// must follow, and mSaved makes that restore happen only once per save.
        /// </summary>
        public static void ModifyQuality()
        {
            mSaved = true;
            mSavedQuality = Bean<Config>.Instance.GameSetting.Quality;
            mSystemAutoLowQuality = Bean<Config>.Instance.GameSetting.SystemAutoLowQuality;

            Bean<Config>.Instance.GameSetting.SetDefaultHigh(true, false);
        }

        /// <summary>
        /// Restores the saved quality level: HIGH and MIDDLE map to their own setters, and any
        /// other value falls back to low, each with the saved auto-low flag.
        /// </summary>
        public static void RevertQuality()
        {
            if (mSaved)
            {
                mSaved = false;

                if (mSavedQuality == QUALITY.HIGH)
                {
                    Bean<Config>.Instance.GameSetting.SetDefaultHigh(mSystemAutoLowQuality, false);
                }
                else if(mSavedQuality == QUALITY.MIDDLE)
                {
                    Bean<Config>.Instance.GameSetting.SetDefaultMedium(mSystemAutoLowQuality, false);
                }
                else
                {
                    Bean<Config>.Instance.GameSetting.SetDefaultLow(mSystemAutoLowQuality, false);
                }
            }
        }

        /// <summary>
        /// Applies or lifts cutscene mode once per state change. nguiCamera affects only whether
        /// the UI camera is toggled.
        /// </summary>
        public static void ForceHideAll(bool _hide, bool nguiCamera = true)
        {
            if (_hide == mHideAll)
                return;

            mHideAll = _hide;

            ForceHideAllDynamicObject(_hide);
            ResetUICameraLayer(_hide, nguiCamera);

            // An object with this name is destroyed on both entering and leaving cutscene mode.
            GameObject gameObject = GameObject.Find("_player_dwalf");
            if (gameObject != null)
            {
				GameObject.DestroyImmediate(gameObject);
            }            
			
			Singleton<Game>.Instance.IsCutSceneMode = _hide;
        }

        /// <summary>
        /// The UI camera is enabled as the inverse of _hide, and only when nguiCamera is true; with
        /// false, the camera is left as it is.
        /// </summary>
        public static void ResetUICameraLayer(bool _hide ,bool nguiCamera)
        {
            if (nguiCamera)
            {
                Singleton<Game>.Instance.EnableUICamera(!_hide);
            }
        }

        /// <summary>  

        /// 由于USSequencer的PlaybackFinished只在对象Active的情况下才触发  

        /// USSequencer只能寻找父节点上挂载在USSequencer。  

        /// <summary> 
        public static Component GetUSSequencerComponent(Transform transform)
        {
            // Starts from the parent, not the transform itself, and returns the nearest ancestor's
            // USSequencer, or null when the root is reached without one.
            while (transform.parent != null)
            {
                transform = transform.parent;

                USSequencer ret = transform.GetComponent<USSequencer>();
                if (ret != null)
                {
                    return ret;
                }
            }

            return null;
        }
		
    }
}
