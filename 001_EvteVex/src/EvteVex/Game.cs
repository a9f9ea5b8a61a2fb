/*
 * Runs the client's top-level lifecycle as a singleton: the login screen, the first entry into a
 * scene, later scene jumps, and the per-frame ticking of every world manager. StartLogin,
 * StartGame and JumpToScene each break the coroutine held in mBreaker, then start their own task
 * wrapped in WaitForLastCo, so only one such task runs at a time. Each task shows the loading UI
 * with BeginLoading/EndLoading and UILoadingStackLock and moves mGameState through LOADOUT to
 * LOGIN, or through LOADIN to INGAME; EndGameState tears down whichever state is being left.
 * _JumpToScene rebuilds the world managers with ReleaseWorld and CreateWorld, and
 * Update/LateUpdate tick them only while INGAME and not mid-load. Init must run before StartLogin,
 * because it sets up the cameras and mGameSession, which later calls use without a null check.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DFSkill;
using Object = UnityEngine.Object;
using RenderHeads.Media.AVProVideo;
using LuaInterface;


namespace EvteVex
{
	/// <summary>
	/// Unity component reached through Singleton&lt;Game&gt;.Instance; it owns the world managers,
	/// the host player and the cameras that the rest of the client reads through its accessors.
	/// </summary>
	public class Game : Singleton<Game>
	{
		/// <summary>
		/// Handle of the login, start-game or jump coroutine now in flight; every starter breaks it
		/// and replaces it before starting a new one.
		/// </summary>
		private Co.Breaker mBreaker;
		/// <summary>
		/// Number of WaitForLastCo-wrapped tasks past their wait loop; because each waits for 0
		/// before incrementing, it stays at 0 or 1.
		/// </summary>
		private int mCoWorking;
		private HostPlayer mHostPlayer;
		private Helper mHelper;
		/// <summary>
		/// While true, BeginLoading, PushLoadingProgress, PopLoadingProgress and EndLoading go to
		/// AppMananger instead of mDlgLoading; StartLoginImpl sets it and clears it in its finally
		/// block.
		/// </summary>
		public bool mIsBootUp;
		/// <summary>
		/// Created by BeginLoading when absent and destroyed by EndLoading, so each loading pass
		/// gets a fresh dialog object.
		/// </summary>
		public DlgLoading mDlgLoading;
		private PlayerManager mPlayerMan;
		private NPCManager mNPCMan;
		private DyObjectManager mDyObjectMan;
		private SubObjManager mSubObjMan;
		private SkillTemplMananger mSkillTemplMan;
		private UIManager mUIMan;
		private CutsceneMan mCutsceneMan;
		/// <summary>
		/// Time.time of the last periodic server save; CreateWorld resets it and UpdateGameWorld
		/// saves once more than 300 seconds have passed since it.
		/// </summary>
		private float mLastSaveCfgTime;
		public GAME_STATE mGameState;
		private WorldEventManager mWorldEventManger;
		private CountryWarChatManager mCountryWarChatManager;
		private CodeBaseCodeAdapter mCodeBaseCodeAdapter;
		private GameSession mGameSession;
		private SceneMutexMatterMan mSceneMutexMatterMan;
		/// <summary>
		/// True from the end of OnEnterGameWorld until the end of ReleaseWorldImpl;
		/// SaveConfigsToServer and SaveGameSettingToLocal refuse to run while it is false.
		/// </summary>
		private bool mIsInWorld;
		/// <summary>
		/// Set by _JumpToScene around the scene change; while true, Update skips
		/// GameSession.Update, and UpdateGameWorld and LateUpdateGameWorld return at once.
		/// </summary>
		private bool mIsLoadingWorld;
		private SkyManager mSkyMan;
		private UICamera mUICamera;
		private UICamera mUICameraNgui2;
		private int mRefNguiCamera;
		/// <summary>
		/// Starts at -1 while mRefNguiCamera starts at 0; this class only stores both through the
		/// RefNguiCamera and RefNgui2Camera properties and never reads them itself.
		/// </summary>
		private int mRefNgui2Camera = -1;
		private ThirdPersonViewCamera mGameCamera;
		private DFImageEffect mImageEffect;
		private int localcountriyid;
		private string mServerVersionAll;
		private string mServerAppVersion;
		private string mTmplVersion;
		private string mServerDataVersion;
		private string mServerExtraVersion;
		private string mExtraVersion;
		private bool mNoticed;
		private bool mForceDonnotProcessInput;
		private bool mIsCutSceneMode;
		/// <summary>
		/// Default fog distances of 30 and 140, exposed through fogStartDistance and
		/// fogEndDistance; this class never changes them after that.
		/// </summary>
		private float mfogStartDistance = 30f;
		private float mfogEndDistance = 140f;
		private Light mSceneLight;
		private Transform _MyTran;
		/// <summary>
		/// Static, so it is shared by every StartGameImpl and JumpToSceneImpl run: it is set while
		/// one of them is inside its try block, and any later run waits until it clears.
		/// </summary>
		private static bool mIsStartingGame;
		/// <summary>
		/// -1 means no cutscene is pending; StartGameImpl and JumpToSceneImpl set it while loading
		/// a cutscene and reset it to -1 after starting playback.
		/// </summary>
		private int mCutSceneId = -1;
		/// <summary>
		/// stopmusictime, stopinverval, musictagsave and stopopen together form the one-shot music
		/// timer that StopBackMusic arms and UpdateStopMusicTime counts down.
		/// </summary>
		private float stopmusictime;
		private float stopinverval;
		private bool musictagsave;
		private bool stopopen;

		public Helper Helper
		{
			get
			{
				return mHelper;
			}
		}
		
		public GAME_STATE GameState
		{
			get
			{
				return mGameState;
			}
		}
		
		public HostPlayer GetHostPlayer()
		{
			return mHostPlayer;
		}
		
		public GameSession GetGameSession()
		{
			return mGameSession;
		}
		public PlayerManager PlayerMan
		{
			get
			{
				return mPlayerMan;
			}
		}
		
		public NPCManager NPCMan
		{
			get
			{
				return mNPCMan;
			}
		}
		
		public SubObjManager SubObjMan
		{
			get
			{
				return mSubObjMan;
			}
		}
		
		public SkillTemplMananger SkillTemplMan
		{
			get
			{
				return mSkillTemplMan;
			}
		}
		
		public CutsceneMan CutsceneMan
		{
			get
			{
				return mCutsceneMan;
			}
		}
		
		
		public DyObjectManager DyObjectMan
		{
			get
			{
				return mDyObjectMan;
			}
		}
		
		public SceneMutexMatterMan SceneMutexMatter
		{
			get
			{
				return mSceneMutexMatterMan;
			}
		}
		
		public bool IsInWorld
		{
			get
			{
				return mIsInWorld;
			}
		}
		
		public WorldEventManager WorldEventMan
		{
			get
			{
				return mWorldEventManger;
			}
		}
		
		public CountryWarChatManager CountryWarChatMan
		{
			get
			{
				return mCountryWarChatManager;
			}
		}
		
		//-----------------↓↓ 设置相机裁剪标记使用 ↓↓-----------------
		public UICamera uiCamera
		{
			get
			{
				return mUICamera;
			}
		}
		
		public UICamera uiCameraNgui2
		{
			get
			{
				return mUICameraNgui2;
			}
		}
		
		public int RefNguiCamera
		{
			get
			{
				return mRefNguiCamera;
			}
			
			set
			{
				mRefNguiCamera = value;
			}
		}
		
		public int RefNgui2Camera
		{
			get
			{
				return mRefNgui2Camera;
			}
			
			set
			{
				mRefNgui2Camera = value;
			}
		}
		//-----------------↑↑ 设置相机裁剪标记使用 ↑↑----------------

		public ThirdPersonViewCamera GameCamera
		{
			get
			{
				return mGameCamera;
			}
		}
		
		/// <summary>
		/// Found or attached on first use on the main camera's GameObject, then cached; returns
		/// null, and caches nothing, while the game camera or its MainCamera is missing.
		/// </summary>
		public DFImageEffect ImageEffect
		{
			get
			{
				if(mImageEffect == null)
                {
					if (mGameCamera == null || mGameCamera.MainCamera == null)
						return null;
					mImageEffect = mGameCamera.MainCamera.gameObject.GetComponent<DFImageEffect>();
					if (mImageEffect == null)
						mImageEffect = mGameCamera.MainCamera.gameObject.AddComponent<DFImageEffect>();
				}
				return mImageEffect;
			}
		}
		
		public int mLocalCountryID
		{
			get
			{
				return localcountriyid;
			}
			
			// Negative input is clamped: setting -3 stores 0, while 5 stores 5.
			set
			{
				localcountriyid = value;
				
				if (localcountriyid < 0)
				{
					localcountriyid = 0;
				}
			}
		}
		
		public string ServerVersionAll
		{
			get
			{
				return mServerVersionAll;
			}
			
			set
			{
				mServerVersionAll = value;
			}
		}
		
		public string ServerAppVersion
		{
			get
			{
				return mServerAppVersion;
			}
			
			set
			{
				mServerAppVersion = value;
			}
		}
		
		public string TmplVersion
		{
			get
			{
				return mTmplVersion;
			}
			
			set
			{
				mTmplVersion = value;
			}
		}
		
		public string ServerDataVersion
		{
			get
			{
				return mServerDataVersion;
			}
			
			set
			{
				mServerDataVersion = value;
			}
		}
		
		public string ServerExtraVersion
		{
			get
			{
				return mServerExtraVersion;
			}
			
			set
			{
				mServerExtraVersion = value;
			}
		}
		
		public string ExtraVersion
		{
			get
			{
				return mExtraVersion;
			}
			
			set
			{
				mExtraVersion = value;
			}
		}
		
		public bool Noticed
		{
			get
			{
				return mNoticed;
			}
			set
			{
				mNoticed = value;
			}
		}
		
		public bool ForceDonnotProcessInput
		{
			get
			{
				return mForceDonnotProcessInput;
			}
			set
			{
				mForceDonnotProcessInput = value;
			}
		}

        public bool IsCutSceneMode
        {
            get
            {
                return mIsCutSceneMode;
            }
            set
            {
                mIsCutSceneMode = value;
            }
        }
        /// <summary>
        /// 雾的开始距离
        /// </summary>
        public float fogStartDistance
        {
            get
            {
                return mfogStartDistance;
            }

            set
            {
                mfogStartDistance = value;
            }
        }

        /// <summary>
        /// 雾的结束距离
        /// </summary>
        public float fogEndDistance
        {
            get
            {
                return mfogEndDistance;
            }

            set
            {
                mfogEndDistance = value;
            }
        }
        public Light SceneLight
        {
            get
            {
                return mSceneLight;
            }
        }
        private Transform MyTran
        {
            get
            {
                return _MyTran;
            }
        }
        /// <summary>
        /// Caches the transform and clears both world flags before any Start or Update runs.
        /// </summary>
        void Awake()
        {
            _MyTran = transform;
            mIsInWorld = false;
			mIsLoadingWorld = false;
		}
		
		void Start()
		{
			LogMan.Logout(LogMan.Tag.Log, "Game.Start");
		}
		
		/// <summary>
		/// Called from Init; it must run before anything reads GameCamera, because it creates or
		/// finds the ThirdPersonViewCamera on this GameObject.
		/// </summary>
		private void InitCamera()
        {
            LogMan.Logout(LogMan.Tag.Info, "Game.InitCamera {0} {1} {2}", Screen.orientation, Screen.width, Screen.height);
            //设置主场景相机
            GameObject cameraPrefab = Bean<ResourceMan>.Instance.MainCamera;
            // The camera object from ResourceMan is re-parented under this Game object at
            // identity, so any code that can reach Game can also reach the main camera.
            if (cameraPrefab)
            {
                //gameObject的用来挂载各种各样的游戏代码，为了让mainCamera也被任意层的代码访问，将其向上挂载到Game上.
                gameObject.transform.localPosition = Vector3.zero;
                gameObject.transform.localRotation = Quaternion.identity;
                gameObject.transform.localScale = Vector3.one;

                cameraPrefab.SetActive(true);

                cameraPrefab.transform.parent = gameObject.transform;
                cameraPrefab.transform.localPosition = Vector3.zero;
                cameraPrefab.transform.localRotation = Quaternion.identity;
                cameraPrefab.transform.localScale = Vector3.one;

                // A Camera is added if the object has none in its children, and it is given the
                // MainCamera tag so Unity's Camera.main finds it.
                Camera cam = cameraPrefab.GetComponentInChildren<Camera>();
                if (!cam)
                {
                    cam = cameraPrefab.AddComponent<Camera>();
                }
                cam.tag = "MainCamera";
            }

            // The third-person controller sits on the Game object itself, not on the camera
            // object; it is added if missing and then initialised.
            mGameCamera = gameObject.GetComponent(typeof(ThirdPersonViewCamera)) as ThirdPersonViewCamera;
            if (mGameCamera == null)
            {
                mGameCamera = gameObject.AddComponent<ThirdPersonViewCamera>();
            }
            mGameCamera.InitCamera();
        }

		/// <summary>
		/// Finds or creates "GameUICameraObj" and sets it up as an orthographic UI camera that
		/// renders and takes events only for layer 9 (mask 512 = 1 &lt;&lt; 9), at depth 4.
		/// </summary>
		public void InitUICamera()
		{
            //设置ui相机			
            GameObject uiCameraPrefab = GameObject.Find("GameUICameraObj");
            if (uiCameraPrefab == null)
            {
                // A newly created object is only configured when it carries no UICamera yet; the
                // setup runs right after AddComponent.
                uiCameraPrefab = Util.CreateGameObject("GameUICameraObj", 0ul, 0, true);
                if (uiCameraPrefab == null)
                {
                    return;
                }

                mUICamera = uiCameraPrefab.GetComponent<UICamera>();
                if (mUICamera == null)
                {
                    mUICamera = uiCameraPrefab.AddComponent<UICamera>();

                    if (mUICamera)
                    {
                        mUICamera.cachedCamera.nearClipPlane = -10;
                        mUICamera.cachedCamera.cullingMask = 512;
                        mUICamera.cachedCamera.orthographic = true;
                        mUICamera.cachedCamera.orthographicSize = 1f;
                        mUICamera.cachedCamera.renderingPath = RenderingPath.Forward;
                        mUICamera.cachedCamera.clearFlags = CameraClearFlags.Depth;
                        mUICamera.cachedCamera.backgroundColor = Color.black;
                        mUICamera.cachedCamera.depth = 4.0f;
                        mUICamera.eventReceiverMask = 512;
                        mUICamera.eventsGoToColliders = true;
                    }
                }
            }
            else
            {
                // The found-object branch applies the same settings except the background colour.
                mUICamera = uiCameraPrefab.GetComponent<UICamera>();
                if (mUICamera)
                {
                    mUICamera.cachedCamera.nearClipPlane = -10;
                    mUICamera.cachedCamera.cullingMask = 512;
                    mUICamera.cachedCamera.orthographic = true;
                    mUICamera.cachedCamera.orthographicSize = 1f;
                    mUICamera.cachedCamera.renderingPath = RenderingPath.Forward;
                    mUICamera.cachedCamera.clearFlags = CameraClearFlags.Depth;
                    mUICamera.cachedCamera.depth = 4.0f;
                    mUICamera.eventReceiverMask = 512;
                    mUICamera.eventsGoToColliders = true;
                }
            }
        }

        /// <summary>
        /// Same setup as InitUICamera for "GameUICameraObjNGUI2", but for layer 10 (mask 1024 = 1
        /// &lt;&lt; 10) at depth 5, so it draws after the first UI camera.
        /// </summary>
        public void InitUICameraNGUI2()
        {
            //设置Ngui2使用的UI相机			
            GameObject uiCameraPrefab = GameObject.Find("GameUICameraObjNGUI2");
            if (uiCameraPrefab == null)
            {
                uiCameraPrefab = Util.CreateGameObject("GameUICameraObjNGUI2", 0ul, 0, true);
                if (uiCameraPrefab == null)
                {
                    return;
                }

                mUICameraNgui2 = uiCameraPrefab.GetComponent<UICamera>();
                if (mUICameraNgui2 == null)
                {
                    mUICameraNgui2 = uiCameraPrefab.AddComponent<UICamera>();

                    if (mUICameraNgui2)
                    {
                        mUICameraNgui2.cachedCamera.nearClipPlane = -10;
                        mUICameraNgui2.cachedCamera.cullingMask = 1024;
                        mUICameraNgui2.cachedCamera.orthographic = true;
                        mUICameraNgui2.cachedCamera.orthographicSize = 1f;
                        mUICameraNgui2.cachedCamera.renderingPath = RenderingPath.Forward;
                        mUICameraNgui2.cachedCamera.clearFlags = CameraClearFlags.Depth;
                        mUICameraNgui2.cachedCamera.backgroundColor = Color.black;
                        mUICameraNgui2.cachedCamera.depth = 5.0f;
                        mUICameraNgui2.eventReceiverMask = 1024;
                        mUICameraNgui2.eventsGoToColliders = true;
                    }
                }
            }
            else
            {
                mUICameraNgui2 = uiCameraPrefab.GetComponent<UICamera>();
                if (mUICameraNgui2)
                {
                    mUICameraNgui2.cachedCamera.nearClipPlane = -10;
                    mUICameraNgui2.cachedCamera.cullingMask = 1024;
                    mUICameraNgui2.cachedCamera.orthographic = true;
                    mUICameraNgui2.cachedCamera.orthographicSize = 1f;
                    mUICameraNgui2.cachedCamera.renderingPath = RenderingPath.Forward;
                    mUICameraNgui2.cachedCamera.clearFlags = CameraClearFlags.Depth;
                    mUICameraNgui2.cachedCamera.depth = 5.0f;
                    mUICameraNgui2.eventReceiverMask = 1024;
                    mUICameraNgui2.eventsGoToColliders = true;
                }
            }
            // The second UI camera starts inactive, so after Init only the first UI camera is live
            // until EnableUICamera or EnableUICameraNgui2 switches them.
            if (uiCameraPrefab)
            {
                uiCameraPrefab.SetActive(false);//初始关闭
            }
        }
        /// <summary>
        /// 检查相机设置
        /// </summary>
        public bool IsNguiCamera()
        {
            // Reads mUICamera with no null check, so it needs InitUICamera to have found or made
            // the camera; IsNgui2Camera has the same need for the second camera.
            return (mUICamera.gameObject.activeSelf);
        }

        public bool IsNgui2Camera()
        {
            return (mUICameraNgui2.gameObject.activeSelf);
        }

		/// <summary>
		/// Turns the first UI camera on or off and the second one the opposite way; nothing is
		/// toggled if the first camera is missing, but the input reset at the end always runs.
		/// </summary>
		public void EnableUICamera(bool enable)
		{
            bool bShowDebug = LogMan.IS_SHOW_DEBUG;

            if (bShowDebug)
            {
                LogMan.Logout(LogMan.Tag.Log, "c# EnableUICamera 1 enable = {0}",enable);
            }

			if(mUICamera)
			{
				mUICamera.gameObject.SetActive(enable);
				if (mUICameraNgui2)
				{
					mUICameraNgui2.gameObject.SetActive(!enable);

                    if (bShowDebug)
                    {
                        LogMan.Logout(LogMan.Tag.Log, "c# EnableUICamera 2 enable = {0}", !enable);
                    }
                }

                if (bShowDebug)
                {
                    if (enable)
                    {
                        // Debug-only check that looks up the main game UI by name and logs whether
                        // it is active.
                        GameObject activeNgui = GameObject.Find("ui_gamemain");
                        if (activeNgui)
                        {
                            bool activeInHierarchy = activeNgui.activeSelf;
                            LogMan.Logout(LogMan.Tag.Log, "ui_gamemain active state = {0}",
                                activeInHierarchy);

                        }
                        else
                        {
                            LogMan.Logout(LogMan.Tag.Log, "uiGameMain is null");
                        }
                    }
                }
			}
			
			// Clears the input processor's state after the switch, so input begun under the old
			// camera does not carry over.
			Bean<ProcessingInputInterface>.Instance.Reset();
		}

		/// <summary>
		/// Acts only when the second camera's active state really changes, and then flips the first
		/// camera to the opposite state; the input reset runs either way.
		/// </summary>
		public void EnableUICameraNgui2(bool enable)
		{
		    if(mUICameraNgui2 && mUICameraNgui2.gameObject.activeSelf != enable)
		    {
                mUICameraNgui2.gameObject.SetActive(enable);
				if(mUICamera)
				{
                    mUICamera.gameObject.SetActive(!enable);
				}
		    }
			
			Bean<ProcessingInputInterface>.Instance.Reset();
		}
		
		/// <summary>
		/// Hides the dialogs of the C# dialog manager, if one is current, then asks the Lua
		/// UIManager to hide its own; ReShowAllDialog does the same in the reverse direction.
		/// </summary>
		public void HideAllDialog()
		{
			if (Bean<UIManager>.Instance.CurUIDlgMan != null)
			{
				Bean<UIManager>.Instance.CurUIDlgMan.HideAllDialog();
			}
			
			Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.HideAllDialog");
		}
		
		public void ReShowAllDialog()
		{
			if (Bean<UIManager>.Instance.CurUIDlgMan != null)
			{
				Bean<UIManager>.Instance.CurUIDlgMan.ReShowAllDialog();
			}
			
			Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.ReShowAllDialog");
		}
		
		/// <summary>
		/// The LAYER enum value is used directly as the culling bitmask; this throws if GameCamera
		/// is not set yet.
		/// </summary>
		public void SetCameraCullMask(GardaTra.LAYER _mask)
		{
			Camera ca = GameCamera.MainCamera;
			if(ca)
			{
				ca.cullingMask = (int)_mask;
			}
		}
		
		/// <summary>
		/// Returns false only when the skill templates fail to load; in that case mGameSession is
		/// never assigned and later calls that use it without a check will fail.
		/// </summary>
		public bool Init()
		{
			//目标帧数设置
			Application.targetFrameRate = DataContainer.Instance.getConstCfg().TargetFPS;
			
			//初始化相机
            InitCamera();
            InitUICamera();
            InitUICameraNGUI2();
            mSkillTemplMan = new SkillTemplMananger();
			if (mSkillTemplMan.Init() == false)
			{
				LogMan.Logout(LogMan.Tag.Error, "Game.Init failed : skill");
				return false;
			}
			
			// Takes the shared GameSession and asks it for its Lua message and RPC ids before any
			// login starts.
			mGameSession = Bean<GameSession>.Instance;
			mGameSession.GetLuaMessage();
			mGameSession.GetRpcId();
			
			// The adapter is created and initialised once; later Init calls keep the existing one.
			if (mCodeBaseCodeAdapter == null)
			{
				mCodeBaseCodeAdapter = new CodeBaseCodeAdapter();
				mCodeBaseCodeAdapter.Init();
			}
			
			return true;
		}
		
		/// <summary>
		/// Builds a new set of world managers each time it runs, so the old set must already be
		/// released; _JumpToScene calls ReleaseWorld right before this.
		/// </summary>
		public bool CreateWorld()
		{
			mPlayerMan = new PlayerManager();
			mNPCMan = new NPCManager();
			mDyObjectMan = new DyObjectManager();
			mSubObjMan = new SubObjManager();
			mSceneMutexMatterMan = new SceneMutexMatterMan();
			mCutsceneMan = new CutsceneMan();
			mWorldEventManger = new WorldEventManager();
			mCountryWarChatManager = new CountryWarChatManager();
			
			mLastSaveCfgTime = Time.time;
			
			return true;
		}
		
		/// <summary>
		/// Lets Lua release its side first, then logs any exception from the C# teardown instead of
		/// passing it on, so a scene change continues past a failed release.
		/// </summary>
		void ReleaseWorld()
		{
			Bean<LuaScriptMgr>.Instance.CallLuaFunction("GameManager.ReleaseWorld");
			try
			{
				ReleaseWorldImpl();
			}
			catch(Exception ex)
			{
				LogMan.Logout(LogMan.Tag.Exception, "ReleaseWorld exception : {0}\n{1}", ex.Message, ex.StackTrace);
			}
		}
		
		/// <summary>
		/// Also called directly by OnEndInGameState; every manager is nulled after disposal, so a
		/// second call finds nothing left to tear down.
		/// </summary>
		void ReleaseWorldImpl()
		{
			LogMan.Logout(LogMan.Tag.Log, "ReleaseWorldImpl");

			if (mSkyMan != null)
				mSkyMan.Dispose();
			mSkyMan = null;

            if (mHelper != null)
            	mHelper.Stop();
			
			// Configs are saved while mIsInWorld is still true, because SaveConfigsToServer
			// returns early once it is false; the local operate data is written before
			// ClearConfigsToLocal empties it.
			SaveConfigsToServer(true);
            SaveConfigsToLocal();
			ClearConfigsToLocal();
			
			if (mGameSession != null)
			{
				mGameSession.OnLeaveGameWorld();
			}
			
			if (mCutsceneMan != null)
			{
				mCutsceneMan.OnLeaveGameWorld();
				mCutsceneMan.Destroy();
				mCutsceneMan.Dispose();
				mCutsceneMan = null;
			}
			
			// The host player is only told it left the world here; it is kept for the next scene
			// and is disposed only in OnEndInGameState.
			if (mHostPlayer != null)
			{
				mHostPlayer.OnLeaveGameWorld();
			}
			
			if (mPlayerMan != null)
			{
				mPlayerMan.OnLeaveGameWorld();
				mPlayerMan.Dispose();
				mPlayerMan = null;
			}
			
			if (mNPCMan != null)
			{
				mNPCMan.OnLeaveGameWorld();
				mNPCMan.Dispose();
				mNPCMan = null;
			}

			if (mDyObjectMan != null)
			{
				mDyObjectMan.OnLeaveGameWorld();
				mDyObjectMan.Dispose();
				mDyObjectMan = null;
			}
			
			if (mSubObjMan != null)
			{
				mSubObjMan.OnLeaveGameWorld();
				mSubObjMan.Dispose();
				mSubObjMan = null;
			}
			
			if (mSceneMutexMatterMan != null)
			{
				mSceneMutexMatterMan.OnLeaveGameWorld();
				mSceneMutexMatterMan.Dispose();
				mSceneMutexMatterMan = null;
			}

			if (mWorldEventManger != null)
            {
				mWorldEventManger.Dispose();
				mWorldEventManger = null;
			}

			if (mCountryWarChatManager != null)
            {
				mCountryWarChatManager.Dispose();
				mCountryWarChatManager = null;
			}
			
			Singleton<MusicPlayer>.Instance.OnLeaveGameWorld();
			Bean<GFXEffectManager>.Instance.OnLeaveGameWorld();
			Bean<ResourceMan>.Instance.OnLeaveGameWorld();
			
			// Cleared last, so every save and leave call above still sees the world as entered.
			mIsInWorld = false;
		}
		
		/// <summary>
		/// Resets mGameState to NONE before running the old state's handler, so a nested call
		/// returns at the NONE check; LOADIN and LOADOUT share one handler.
		/// </summary>
		void EndGameState(bool releaseUI)
		{
			if (mGameState == GAME_STATE.NONE)
			{
				return;
			}
			
			GAME_STATE oldState = mGameState;
			mGameState = GAME_STATE.NONE;
			if (oldState == GAME_STATE.LOGIN)
			{
				OnEndLoginState(releaseUI);
			}
			else if (oldState == GAME_STATE.LOADIN ||
			         oldState == GAME_STATE.LOADOUT)
			{
				OnEndLoadingState(releaseUI);
			}
			else if (oldState == GAME_STATE.INGAME)
			{
				OnEndInGameState(releaseUI);
			}
		}
		
		/// <summary>
		/// Leaving the login screen: when releaseUI is set the Lua dialog manager is switched, then
		/// music, effects and resources get their leave-world calls.
		/// </summary>
		void OnEndLoginState(bool releaseUI)
		{
			LogMan.Logout(LogMan.Tag.Log, "OnEndLoginState releaseUI : {0}", releaseUI);
			
			if (releaseUI)
			{
				Bean<LuaScriptMgr>.Instance.CallLuaFunction("GameManager.ChangeDlgManager", null , 0);
			}
			
			Singleton<MusicPlayer>.Instance.OnLeaveGameWorld();

			Bean<GFXEffectManager>.Instance.OnLeaveGameWorld();
			Bean<ResourceMan>.Instance.OnLeaveGameWorld();
		}
		
		/// <summary>
		/// Leaving a loading state only switches the Lua dialog manager, and only when releaseUI is
		/// set.
		/// </summary>
		void OnEndLoadingState(bool releaseUI)
		{
			if (releaseUI)
			{
				Bean<LuaScriptMgr>.Instance.CallLuaFunction("GameManager.ChangeDlgManager", null , 0);
			}
		}
		
		/// <summary>
		/// Full exit from the game world: Lua is notified, the helper is stopped and dropped, the
		/// camera stops following, the world is released, and the host player is disposed last so
		/// ReleaseWorldImpl can still use it.
		/// </summary>
		void OnEndInGameState(bool releaseUI)
		{
			LogMan.Logout(LogMan.Tag.Log, "OnEndInGameState releaseUI : {0}", releaseUI);
			if (releaseUI)
			{
				Bean<LuaScriptMgr>.Instance.CallLuaFunction("GameManager.ChangeDlgManager", null, 0);
			}
			
			Bean<LuaScriptMgr>.Instance.CallLuaFunction("GameManager.OnEndInGameState");
			
			if (mHelper != null)
			{
				mHelper.Stop();
				mHelper = null;
			}
			
			mGameCamera.SetTarget(null);
			ReleaseWorldImpl();
			
			if (mHostPlayer != null)
			{
				mHostPlayer.Dispose();
				mHostPlayer = null;
			}
		}
		
		/// <summary>
		/// Ignored outside the MAIN app state. System warnings are counted across calls, and each
		/// level also keeps the effects of the lower ones.
		/// </summary>
		public void ReceiveMemoryWarning(bool system)
		{
            if (Bean<AppMananger>.Instance.StateMachine == null ||
                Bean<AppMananger>.Instance.StateMachine.StateType != APP_STATE.MAIN)
            {
                return;
            }
            
            LogMan.Logout(LogMan.Tag.Log, "Game.ReceiveMemoryWarning : {0}-{1}", system, DFSystemInfo.ReceiveMemoryWarning);
			
			if (system)
			{
				// Example: the first system warning only trims UI, Lua and unused resources; the
				// second also turns off decals and image effects; the third and later also turn
				// off the resource cache.
				DFSystemInfo.ReceiveMemoryWarning ++ ;
				
				if (DFSystemInfo.ReceiveMemoryWarning >= 2)
				{
					Bean<Config>.Instance.GameSetting.EnableDecal = false;
					Bean<Config>.Instance.GameSetting.EnableImageEffect = false;
					
					if (DFSystemInfo.ReceiveMemoryWarning >= 3)
					{
						Bean<ResourceMan>.Instance.Cache = false;
					}
				}
			}
			
			// Warnings that do not come from the system skip the counter but still trim the dialog
			// manager, Lua memory and unused resources.
			if (Bean<UIManager>.Instance.CurUIDlgMan != null)
			{
				Bean<UIManager>.Instance.CurUIDlgMan.ReceiveMemoryWarning();
			}
			
			Bean<LuaScriptMgr>.Instance.CallLuaFunction("GameManager.ReceiveMemoryWarning", system);
			Bean<ResourceMan>.Instance.UnloadUnused();
		}
		
        /// <summary>
        /// Always returns true; the real work runs later in StartLoginImpl. mGameSession must
        /// already be set by Init.
        /// </summary>
        public bool StartLogin(bool _gotoSelectRole = false, bool isBootUp = false)
        {
            //读取玩家的游戏设置
            if (LoadGameSettingFromLocal(PlayerGameSetting.Instance.GetPlayerPref(PlayerGameSetting.SETTING_KEY.GAMESETTING)) == false)
            {
                Bean<Config>.Instance.DefaultGameSetting();
            }
			mGameSession.CrossServer = false;
			Bean<Config>.Instance.DefaultUserSetting();
			// Breaking the running login, start-game or jump task here hands control to the new
			// task; that task still waits in WaitForLastCo until the broken one gives back its
			// slot.
			if (mBreaker != null)
			{
				mBreaker.Break();
				mBreaker = null;
			}
			
			// When returning to role selection, the camera is first placed at the position Lua
			// returns as the first element of its result.
			if (_gotoSelectRole)
			{
				object[] args = Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.GetSelectRolePos");
				GameCamera.SetPos((Vector3)args[0]);
			}

            Co.Start(WaitForLastCo(StartLoginImpl(_gotoSelectRole, isBootUp)), out mBreaker, Co.Reason.StartLogin);
			return true;
		}
		
		/// <summary>
		/// Serializes the coroutines started by StartLogin, StartGame and JumpToScene: each waits
		/// until mCoWorking is 0, then takes the slot for the whole wrapped task. The finally block
		/// gives the slot back even when the coroutine is broken or throws, so the counter returns
		/// to 0 and the next task can run; a coroutine broken while still waiting took no slot and
		/// gives none back.
		/// </summary>
		IEnumerator WaitForLastCo(IEnumerator task)
		{
			bool counted = false;
			try
			{
				LogMan.Logout(LogMan.Tag.Log, "Game.WaitForLastCo Enter-{0}", mCoWorking);
				while (mCoWorking > 0)
				{
					yield return null;
				}
				
				mCoWorking ++;
				counted = true;
				LogMan.Logout(LogMan.Tag.Log, "Game.WaitForLastCo Execute-{0}", mCoWorking);
				yield return task;
			}
			finally
			{
				// This also runs if the task is broken while still waiting in the loop above,
				// before the increment; then there is nothing to give back.
				if (counted) mCoWorking --;
				LogMan.Logout(LogMan.Tag.Log, "Game.WaitForLastCo finally-{0}", mCoWorking);
			}
		}
		
        /// <summary>
        /// Shows loading unless already on the login screen, ends the previous game state, loads
        /// the login scene, opens the login or role-select dialog and waits for it, then ends
        /// loading in every case.
        /// </summary>
        IEnumerator StartLoginImpl(bool _gotoSelectRole = false, bool isBootUp = false)
        {
            if (LogMan.IS_SHOW_DEBUG)
            {
                LogMan.Logout(LogMan.Tag.Debug, "Game.StartLoginImpl _gotoSelectRole-{0}, isBootUp-{1}", _gotoSelectRole, isBootUp);
            }
            
            // Set before BeginLoading, because BeginLoading and the progress calls choose between
            // the boot-up loader and DlgLoading by reading this flag.
            mIsBootUp = isBootUp;
			
			// Already on the login screen means no loading screen and no UI release when the state
			// ends.
			bool doloading = mGameState != GAME_STATE.LOGIN;
			//切换场景前显示loading界面
			//loading界面相关操作最好都在这个范围里处理
			if (doloading)
			{
				yield return BeginLoading(true);
			}
			
			try
			{
				// Boot-up gives the progress item 0.1 instead of 1; the stack lock is only made
				// when loading is shown, and a using on a null lock skips Dispose.
				UIProgressItem gameInit = new UIProgressItem(isBootUp ? 0.1f : 1f);
				string locale = Bean<Locale>.Instance.GetBootString("GAME_INITING");
				gameInit.Message = locale;
				UILoadingStackLock gameInitlock = null;
				if (doloading)
				{
					gameInitlock = new UILoadingStackLock(gameInit);
				}
				using (gameInitlock)
				{
                    // UI is released unless the old state was LOGIN; then the state stays LOADOUT
                    // while the login scene loads, so the INGAME update paths stay off.
                    EndGameState(mGameState != GAME_STATE.LOGIN);
					gameInit.Progress += 0.7f;
					
					mGameState = GAME_STATE.LOADOUT;
					
                    yield return Bean<DFSceneManager>.Instance.EnterLoginScene();
				
					if (mGameCamera)
					{
						mGameCamera.InitLoginCamera();
					}
					
					Bean<LuaScriptMgr>.Instance.CallLuaFunction("GameManager.ChangeDlgManager", null , 2);

					object[] dlgArgs = new object[] { null, "ui_login", true};
					object[] args2 = new object[] { null, "ui_login"};
                    // The login dialog is only opened for a plain login; the SDK entry event fires
                    // only when ShowDialog returns a non-empty result.
                    if (!_gotoSelectRole)
                    {
                        object[] result = Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.ShowDialog", dlgArgs);
                        if (result != null && result.Length > 0)
                        {
                            Bean<SDKMan>.Instance.SetEvent(GAMESERVER_EVENT.JIN_RU_DENG_LU);
                        }    
                    }

					// Polls each frame until the login dialog's load state is neither NONE nor
					// NORMAL.
					while (true)
					{
						int loadState = (int)Bean<LuaScriptMgr>.Instance.CallLuaFunction_numRet("UIManager.GetDlgLoadState", true, args2);
						if (loadState != (int)DlgLoadState.NONE && loadState != (int)DlgLoadState.NORMAL)
							break;
						
						yield return null;
					}
					
					// Waits while the Lua preload is LOADING; NONE (nothing to preload) or
					// FINISHED moves on.
					while (true)
					{
						int state = (int)Bean<LuaScriptMgr>.Instance.CallLuaFunction_numRet("UIManager.PreloadFinished", true);
						if (state == (int)PreloadState.NONE || state == (int)PreloadState.FINISHED)
							break;
						
						yield return null;
					}
					
					if (ImageEffect != null)
						ImageEffect.SetBloomEffect(true, new Color(1.0f, 0.85490197f, 0.47058824f), 0.2f, 0.4f);
					
					// LOGIN is set only after the scene, dialog and preload are ready, which lets
					// LateUpdate start feeding input.
					mGameState = GAME_STATE.LOGIN;
				}
				
				// Role selection is entered through a Lua external call, then the select-role
				// dialog is awaited with the same load-state poll.
				if (_gotoSelectRole)
				{
					object[] b2Args = new object[] { (int)LoginUI_B.ExternalAction.EXT_TO_SELECTROLE };
					Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.LoginExternalCall", b2Args);
					object[] args = new object[] { null, "ui_selectrole"};
					while (true)
					{
						int loadState = (int)Bean<LuaScriptMgr>.Instance.CallLuaFunction_numRet("UIManager.GetDlgLoadState", true, args);
						if (loadState != (int)DlgLoadState.NONE && loadState != (int)DlgLoadState.NORMAL)
							break;
						
						yield return null;
					}
				}
				Bean<LuaScriptMgr>.Instance.CallLuaFunction("GameManager.EndLoading");
				yield return null;
			}
			finally
			{
				// Runs even when the task is broken or throws, so the loading UI always closes and
				// mIsBootUp is always cleared.
				EndLoading();
				mIsBootUp = false;
			}
		}
		
		/// <summary>
		/// Always returns true; the coroutine does the work and falls back to StartLogin if it
		/// fails without having been broken.
		/// </summary>
		public bool StartGame(int idScene, Vector3 pos)
        {
			if (mBreaker != null)
			{
				mBreaker.Break();
				mBreaker = null;
			}
			
            Co.Start(WaitForLastCo(StartGameImpl(idScene, pos)), out mBreaker, Co.Reason.StartGame);
			return true;
		}
		
		/// <summary>
		/// Optionally plays scene-change effects and shows loading, ends the current state, jumps
		/// to the scene, waits for the host player, opens the main UI, enters the world and plays
		/// any entry cutscene; if INGAME is not reached, the finally block tears down and restarts
		/// login.
		/// </summary>
		IEnumerator StartGameImpl(int idScene, Vector3 pos)
		{
			LogMan.Logout(LogMan.Tag.Log, "StartGameImpl id = {0}", idScene);
			// Loading is first assumed only when the scene id changes; a jump within the same
			// scene skips loading and the effects.
			bool doloading = Bean<DFSceneManager>.Instance.CurrentSceneId != idScene;
            bool needCloseAllDlg = false;   // 进入场景是否需要强制关闭当前所有界面
			//切换场景前显示loading界面
			//loading界面相的操作最好都在这个范围里处理
			if (doloading)
			{
				SceneCfg targetSceneCfg = DataContainer.Instance == null ? null : DataContainer.Instance.getSceneCfgById(idScene);
                if (targetSceneCfg != null)
                {
                    // All dialogs are closed unless the client is already in the big world and the
                    // target is a big-world map as well.
                    needCloseAllDlg = !Bean<DFSceneManager>.Instance.IsInBigWorld || targetSceneCfg.map_type != (int)MAPTYPE.TYPE_BIG;	// 不存在大世界场景的时候强制关闭所有界面
                    // 转场过程特效
                    SceneCfg curSceneCfg = DataContainer.Instance == null ? null : DataContainer.Instance.getSceneCfgById(Bean<DFSceneManager>.Instance.CurrentSceneId);
                    // The current scene's entry effect, then the target's, each wait one second
                    // when SetChangeScenceImagEff returns true.
                    if (curSceneCfg != null)
                    {
                        if (Singleton<Game>.Instance.ImageEffect != null && Singleton<Game>.Instance.ImageEffect.SetChangeScenceImagEff((CHANGESCENCEEFF)curSceneCfg.enter_gfx))
                        {
                            yield return new WaitForSeconds(1f);
                        }
                    }
                    if (Singleton<Game>.Instance.ImageEffect != null && Singleton<Game>.Instance.ImageEffect.SetChangeScenceImagEff((CHANGESCENCEEFF)targetSceneCfg.enter_gfx))
                    {
                        yield return new WaitForSeconds(1f);
                    }

                    // 同一场景转换不显示了
                    if(Bean<DFSceneManager>.Instance.CurScene == targetSceneCfg.map_resources)
                    {
                        if (targetSceneCfg.map_type != (int)MAPTYPE.TYPE_BIG)// CloseLoading(点)场景
                        {
                            doloading = (targetSceneCfg.if_loading != 0);
                        }
                        else if (!Bean<DFSceneManager>.Instance.IsInBigWorld)// 大世界场景找npc(需要loading)
                        {
                            doloading = (Bean<DFSceneManager>.Instance.CurSceneCfg.if_loading != 0);
                        }
                    }
                }
			}
			
			// The breaker is captured before waiting, so the finally block tests the break state
			// of this run even after a newer request replaces mBreaker.
			Co.Breaker curBreaker = mBreaker;
			// Waits for any other StartGameImpl or JumpToSceneImpl that is inside its try block.
			while (mIsStartingGame)
			{
				yield return null;
			}
			
			bool loading = false;
			if (doloading)
			{
				loading = true;
				yield return BeginLoading(needCloseAllDlg);
			}
			
			// Stage marker from 0 to 7 that is only logged when the run fails, to show how far it
			// got.
			int loadingProg = 0;
			try
			{
				mIsStartingGame = true;
				
				//播放Lua设置好的视频
				UIProgressItem itemStart = new UIProgressItem(1f);
				UILoadingStackLock lockStart = null;
				
				// Music is paused around the new-player video and turned back on after it ends.
				LuaUtil.PlayOrPauseMusic(false);
				bool isNewPlayer = 1 ==(int)Bean<LuaScriptMgr>.Instance.CallLuaFunction_numRet("GameManager.GetIsNewPlayer", true);
				LogMan.Logout(LogMan.Tag.Log,"<color=green>GameManager.GetIsNewPlayer {0}</color>", isNewPlayer);
				if (isNewPlayer)
				{
					AVPVideoCanvas.PlayMovie(MediaPlayer.FileLocation.AbsolutePathOrURL,AppConfig.path.GetMp4File("create_role_cg"));
					while (AVPVideoCanvas.IsPlaying)
					{
						yield return null;
					}	
					
				}	
				LuaUtil.PlayOrPauseMusic(true);
				if (doloading)
				{
					lockStart = new UILoadingStackLock(itemStart);
				}
				using (lockStart)
				{
					// Both flags are read before EndGameState resets the state: UI is released
					// unless already INGAME, and unused assets are unloaded only when coming from
					// the login screen.
					bool oldIsLoginState = mGameState == GAME_STATE.LOGIN;
					bool realseUI = mGameState != GAME_STATE.INGAME;
					EndGameState(realseUI);
					
					mGameState = GAME_STATE.LOADIN;
					//portal loading / scene loading / delaywork begin
					itemStart.Progress += 0.5f;
					
					if (oldIsLoginState)
					{
						yield return Bean<ResourceReleaseMan>.Instance.UnloadUnusedAssets();
					}
					// The position is raised by 0.05 on Y before placement; the direction passed
					// is Vector3.one.
					yield return _JumpToScene(idScene, pos + new Vector3(0, 0.05f, 0), Vector3.one);
					loadingProg = 1;
					
					if (LogMan.IS_SHOW_DEBUG)
					{
						LogMan.Logout(LogMan.Tag.Debug, "Game.StartGameImpl 1");
					}
					
					if (mGameCamera)
					{
						mGameCamera.InitGameCamera();
					}
					
					// With no loading screen the camera is enabled at once; otherwise EndLoading
					// turns it back on later.
					if (doloading == false && mGameCamera)
					{
						mGameCamera.enabled = true;
					}
					
					Bean<LuaScriptMgr>.Instance.CallLuaFunction("GameManager.ChangeDlgManager", null , 3);
					
					object[] args2 = new object[] { (int)LoginUI_B.ExternalAction.EXT_CON_MAIN };
					Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.LoginExternalCall", args2);
					
					// Marks the enter-game request as sent and starts the ENTERGAME timeout check
					// with the configured OverTimeLogin.
					if (mGameSession != null)
					{
						mGameSession.HasSentEnterGame = true;
						GameSession.StartOverTimeCheck(GameSession.OVERTIMECHECK.ENTERGAME, DataContainer.Instance.getConstCfg().OverTimeLogin);
					}
					
					itemStart.Progress += 0.05f;
					//portal loading / scene loading / delaywork end
					
					UIProgressItem itemHost = new UIProgressItem(0.7f);
					UILoadingStackLock lockHost = null;
					if (doloading)
					{
						lockHost = new UILoadingStackLock(itemHost);
					}
					using (lockHost)
					{
						// Waits for InitHostPlayer to produce a ready host; a lost connection ends
						// the coroutine, and the finally block then sees no INGAME state and
						// recovers.
						while (mHostPlayer == null || !mHostPlayer.IsHostReady)
						{
							if (!mGameSession.IsConnected())
								yield break;
							yield return null;
							// The host item's progress grows by 0.01 each frame it waits.
							itemHost.Progress += 0.01f;
						}
						
						if (LogMan.IS_SHOW_DEBUG)
						{
							LogMan.Logout(LogMan.Tag.Debug, "Game.StartGameImpl 1.1");
						}
						
						if (doloading)
						{
							Bean<ResourceReleaseMan>.Instance.GCSync();
						}
						
						LogMan.Logout(LogMan.Tag.Log, "------Lua CLR Objects Len:{0} Mem:{1}", LuaScriptMgr.GetObjectCount(), Bean<LuaScriptMgr>.Instance.LuaMem());
					}
					
					loadingProg = 2;
					if (LogMan.IS_SHOW_DEBUG)
					{
						LogMan.Logout(LogMan.Tag.Debug, "Game.StartGameImpl 3");
					}
					
					//ui
					EnableUICamera(true);
					// The main game dialog is opened and awaited only when UI was released or all
					// dialogs were closed; otherwise the existing dialogs stay.
					if (realseUI || needCloseAllDlg)
					{
						object[] dlgArgs = new object[] { null, "ui_gamemain", true, false };
						object[] args = new object[] { null, "ui_gamemain"};
						Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.ShowDialog", dlgArgs);
						while (true)
						{
							int loadState = (int)Bean<LuaScriptMgr>.Instance.CallLuaFunction_numRet("UIManager.GetDlgLoadState", true, args);
							if (loadState != (int)DlgLoadState.NONE && loadState != (int)DlgLoadState.NORMAL)
								break;
							
							yield return null;
						}
					}
					
					loadingProg = 3;
					if (LogMan.IS_SHOW_DEBUG)
					{
						LogMan.Logout(LogMan.Tag.Debug, "Game.StartGameImpl 4");
					}
					
					if (mGameCamera)
					{
						mGameCamera.enabled = true;
					}
					
					// INGAME is set before OnEnterGameWorld, so Update starts ticking the world in
					// the next frame, and the finally block counts the run as a success from here
					// on.
					mGameState = GAME_STATE.INGAME;
					
					loadingProg = 4;
					if (LogMan.IS_SHOW_DEBUG)
					{
						LogMan.Logout(LogMan.Tag.Debug, "Game.StartGameImpl 4.1");
					}
					
					OnEnterGameWorld(idScene);
					Bean<SDKMan>.Instance.SetEvent(GAMESERVER_EVENT.JIN_RU_YOU_XI);
					loadingProg = 5;
					if (LogMan.IS_SHOW_DEBUG)
					{
						LogMan.Logout(LogMan.Tag.Debug, "Game.StartGameImpl 5");
					}
					
					//Cut
					if (mCutsceneMan != null)
					{
						//cs的id 加载ID
						mCutSceneId = (int)Bean<LuaScriptMgr>.Instance.CallLuaFunction_numRet("GameManager.PlayLoginCutscenes_CS", false);

						// A login cutscene id from Lua comes first; only when it is -1 is the
						// entry cutscene for this scene asked for.
						if (mCutSceneId == -1)
						{
							object[] cutArgs = new object[] { 1, idScene };
							mCutSceneId = (int)Bean<LuaScriptMgr>.Instance.CallLuaFunction_numRet("GameManager.IsEnterMapCutscenes_CS", false, cutArgs);
						}

						if (mCutSceneId != -1)
						{
							LogMan.Logout(LogMan.Tag.Log,"StartGameImpl LoadCutScene cutsceneId = {0} sceneId = {1}",mCutSceneId,idScene);
							//加载
							mCutsceneMan.LoadCutScene(mCutSceneId);
							while (!mCutsceneMan.IsLoaded(mCutSceneId))
							{
								yield return null;
							}
						}
						
						// Even with no cutscene of its own, the run waits until the cutscene
						// manager reports that all cutscenes are loaded.
						while (!mCutsceneMan.IsAllCutScenedLoaded())
						{
							yield return null;
						}
					}
					itemStart.Progress += 0.05f;
					loadingProg = 6;
					if (LogMan.IS_SHOW_DEBUG)
					{
						LogMan.Logout(LogMan.Tag.Debug, "Game.StartGameImpl 6");
					}
					
					if (ImageEffect != null)
						ImageEffect.SetBloomEffect(false, Color.black, 0.0f, 0.0f);
				}
				// Loading ends before the cutscene starts so the cutscene is visible; clearing the
				// flag first stops the finally block from ending loading twice.
				loading = false;
				EndLoading();
				
				if (mCutSceneId != -1)
				{
					LogMan.Logout(LogMan.Tag.Log, "<color=green>StartGameImpl play cutscenen id = {0} sceneId = {1}</color>", mCutSceneId, idScene);
					//播放
					mCutsceneMan.Play(mCutSceneId);
					yield return new WaitForSeconds(0.3f);
					mCutSceneId = -1;
				}
				
				loadingProg = 7;
				if (LogMan.IS_SHOW_DEBUG)
				{
					LogMan.Logout(LogMan.Tag.Debug, "Game.StartGameImpl 7");
				}
			}
			finally
			{
				if (loading)
				{
					EndLoading();
				}
				
				mIsStartingGame = false;
				
				// Any exit before INGAME, through a break, a lost connection or an exception,
				// tears the world down and resets the state to NONE.
				if (mGameState != GAME_STATE.INGAME)
				{
					if (doloading == false && Singleton<Game>.Instance.ImageEffect != null)
					{
						Singleton<Game>.Instance.ImageEffect.SetDeadEffect(false, 500);
					}
					
					OnEndInGameState(true);
					mGameState = GAME_STATE.NONE;
					// Login restarts only when this run was not broken; a broken run was replaced
					// by a newer request that now owns the flow.
					if (curBreaker.isBroken == false)
					{
						LogMan.Logout(LogMan.Tag.Warning, "StartGameImpl Failed not broken loadingProg: {0}", loadingProg);
						StartLogin(false);
					}
				}
			}
		}

        /// <summary>
        /// 玩家位移
        /// </summary>
        public void JumpToScene(int idScene, Vector3 pos, Vector3 dir)
        {
            // The 0.05 Y offset is added once here, so JumpToSceneImpl passes the position on
            // unchanged.
            pos = pos + new Vector3(0, 0.05f, 0);

            // Same scene: the host player is moved and turned at once, with no coroutine and no
            // loading screen, and only if it exists.
            if (Bean<DFSceneManager>.Instance.CurrentSceneId == idScene)
            {
                if (mHostPlayer != null)
                {
                    mHostPlayer.SetPos(pos);
                    mHostPlayer.SetDirection(dir);
                    mHostPlayer.HostMoveCtrl.OnHostTransport(pos);
                }
            }
            else
            {
                // Another scene: the running task is broken and a new JumpToSceneImpl is queued
                // behind it through WaitForLastCo.
                if (mBreaker != null)
                {
                    mBreaker.Break();
                    mBreaker = null;
                }

                Co.Start(WaitForLastCo(JumpToSceneImpl(idScene, pos, dir)), out mBreaker, Co.Reason.JumpToScene);
            }
        }

        /// <summary>
        /// 进入新地图
        /// </summary>
        public IEnumerator JumpToSceneImpl(int idScene, Vector3 pos, Vector3 dir)
        {
            LogMan.Logout(LogMan.Tag.Log, "JumpToSceneImpl id = {0}", idScene);

            Co.Breaker curBreaker = mBreaker;
            while (mIsStartingGame)
            {
                yield return null;
            }

            bool loading = false;
            bool doLoading = true;
            if (doLoading)
            {
                loading = true;
                yield return BeginLoading(false);
            }
            else
            {
                Singleton<Game>.Instance.ImageEffect.SetChangeScenceImagEff(CHANGESCENCEEFF.EFF_WATERRIPPLE);
            }

            int loadingProg = 0;
            try
            {
                mIsStartingGame = true;

                UIProgressItem itemStart = new UIProgressItem(1f);
                UILoadingStackLock lockStart = null;
                {
                    lockStart = new UILoadingStackLock(itemStart);
                }
                using (lockStart)
                {            
                    // EndGameState is not called here; _JumpToScene's ReleaseWorld tears down the
                    // old world while the host player stays.
                    mGameState = GAME_STATE.LOADIN;
                    //portal loading / scene loading / delaywork begin
                    itemStart.Progress += 0.5f;

                    yield return _JumpToScene(idScene, pos, dir);

                    loadingProg = 1;
                    if (LogMan.IS_SHOW_DEBUG)
                    {
                        LogMan.Logout(LogMan.Tag.Debug, "Game.JumpToSceneImpl 1");
                    }

                    if (mGameCamera)
                    {
                        mGameCamera.InitGameCamera();
                    }

                    if (doLoading == false && mGameCamera)
                    {
                        mGameCamera.enabled = true;
                    }

                    itemStart.Progress += 0.1f;
                    //portal loading / scene loading / delaywork end

                    UIProgressItem itemHost = new UIProgressItem(0.7f);
                    UILoadingStackLock lockHost = null;
                    if (doLoading)
                    {
                        lockHost = new UILoadingStackLock(itemHost);
                    }
                    using (lockHost)
                    {
                        while (mHostPlayer == null || !mHostPlayer.IsHostReady)
                        {
                            if (!mGameSession.IsConnected())
                                yield break;
                            yield return null;
                            itemHost.Progress += 0.01f;
                        }

                        if (doLoading)
                        {
                            Bean<ResourceReleaseMan>.Instance.GCSync();
                        }

                        LogMan.Logout(LogMan.Tag.Log, "------Lua CLR Objects Len:{0} Mem:{1}", LuaScriptMgr.GetObjectCount(), Bean<LuaScriptMgr>.Instance.LuaMem());

                        loadingProg = 2;
                        if (LogMan.IS_SHOW_DEBUG)
                        {
                            LogMan.Logout(LogMan.Tag.Debug, "Game.JumpToSceneImpl 2");
                        }

                        EnableUICamera(true);

                        // The main dialog is only awaited, not opened, since it stays open from
                        // the earlier StartGameImpl.
                        object[] args = new object[] { null, "ui_gamemain" };
                        while (true)
                        {
                            int loadState = (int)Bean<LuaScriptMgr>.Instance.CallLuaFunction_numRet("UIManager.GetDlgLoadState", true, args);
                            if (loadState != (int)DlgLoadState.NONE && loadState != (int)DlgLoadState.NORMAL)
                                break;

                            yield return null;
                        }

                        itemStart.Progress += 0.1f;

                        loadingProg = 3;
                        if (LogMan.IS_SHOW_DEBUG)
                        {
                            LogMan.Logout(LogMan.Tag.Debug, "Game.JumpToSceneImpl 4");
                        }
                        if (mGameCamera)
                        {
                            mGameCamera.enabled = true;
                        }
                        mGameState = GAME_STATE.INGAME;
                        loadingProg = 4;

                        if (LogMan.IS_SHOW_DEBUG)
                        {
                            LogMan.Logout(LogMan.Tag.Debug, "Game.JumpToSceneImpl 5");
                        }
                        OnEnterGameWorld(idScene);

                        loadingProg = 5;
                        if (LogMan.IS_SHOW_DEBUG)
                        {
                            LogMan.Logout(LogMan.Tag.Debug, "Game.JumpToSceneImpl 5");
                        }

                        //Cut
                        object[] cutArgs = new object[] { 1, idScene };
                        // Only the entry cutscene for this scene is checked; there is no
                        // login-cutscene step here.
                        mCutSceneId = (int)Bean<LuaScriptMgr>.Instance.CallLuaFunction_numRet("GameManager.IsEnterMapCutscenes_CS", false, cutArgs);

                        if ((mCutSceneId != -1) && (mCutsceneMan != null))
                        {
                            LogMan.Logout(LogMan.Tag.Log, "JumpToSceneImpl LoadCutScene cutsceneId = {0} sceneId = {1}", mCutSceneId, idScene);
                            //加载
                            mCutsceneMan.LoadCutScene(mCutSceneId);
                            while (!mCutsceneMan.IsLoaded(mCutSceneId))
                            {
                                yield return null;
                            }
                        }

                        if (mCutsceneMan != null)
                        {
                            while (!mCutsceneMan.IsAllCutScenedLoaded())
                            {
                                yield return null;
                            }
                        }

                        itemStart.Progress += 0.05f;
                        loadingProg = 6;
                        if (LogMan.IS_SHOW_DEBUG)
                        {
                            LogMan.Logout(LogMan.Tag.Debug, "Game.JumpToSceneImpl 6");
                        }
                    }
                }
                loading = false;
                EndLoading();

                if (mCutSceneId != -1)
                {
                    LogMan.Logout(LogMan.Tag.Log, "JumpToSceneImpl play cutscenen id = {0} sceneId = {1}", mCutSceneId, idScene);
                    //播放
                    mCutsceneMan.Play(mCutSceneId);
                    yield return new WaitForSeconds(0.3f);
                    mCutSceneId = -1;
                }

                loadingProg = 7;
                if (LogMan.IS_SHOW_DEBUG)
                {
                    LogMan.Logout(LogMan.Tag.Debug, "Game.JumpToSceneImpl 7");
                }
            }
            finally
            {
                if (loading)
                {
                    EndLoading();
                }

                mIsStartingGame = false;

                // Same recovery as StartGameImpl, except that the dead effect is cleared whenever
                // an image effect exists.
                if (mGameState != GAME_STATE.INGAME)
                {
                    if (Singleton<Game>.Instance.ImageEffect != null)
                    {
                        Singleton<Game>.Instance.ImageEffect.SetDeadEffect(false, 500);
                    }

                    OnEndInGameState(true);
                    mGameState = GAME_STATE.NONE;
                    if (curBreaker.isBroken == false)
                    {
                        LogMan.Logout(LogMan.Tag.Warning, "JumpToSceneImpl Failed not broken loadingProg: {0}", loadingProg);
                        StartLogin(false);
                    }
                }
            }

        }

        /// <summary>
        /// Shared by StartGameImpl and JumpToSceneImpl: it releases the old world, builds new
        /// managers, loads the scene, then places the host player if one exists.
        /// </summary>
        IEnumerator _JumpToScene(int idScene, Vector3 pos, Vector3 dir)
		{
			UIProgressItem itemStart = new UIProgressItem(0.5f);
			string locale = Bean<Locale>.Instance.GetBootString("GAME_ENTERING_SCENE");
			itemStart.Message = locale;
			using (new UILoadingStackLock(itemStart))
			{
				ReleaseWorld();
				itemStart.Progress += 0.02f;
				
				// Set before the managers exist and cleared only after ChangeScene finishes, so no
				// per-frame update touches a half-built world.
				mIsLoadingWorld = true;
				
				CreateWorld();
				itemStart.Progress += 0.02f;
				Bean<SDKMan>.Instance.SetEvent(GAMESERVER_EVENT.JIA_ZAI_DI_TU);
				yield return Bean<DFSceneManager>.Instance.ChangeScene(idScene);
				
				mIsLoadingWorld = false;
				//player inst cs born放这
				if (mHostPlayer != null)
				{
					// The host's move controller is told about the teleport before the position
					// and direction are set, then instance gates are refreshed for the new scene.
					mHostPlayer.HostMoveCtrl.OnHostTransport(pos);
					mHostPlayer.SetPos(pos);
					mHostPlayer.SetDirection(dir);
					mHostPlayer.InstGateMan.UpdateInstGate();
				}
			}
		}

		/// <summary>
		/// Does nothing outside the MAIN app state. Resources always update, the session only when
		/// no world is loading, the world only while INGAME, and debug keys only on Windows.
		/// </summary>
		void Update()
        {
            if (Bean<AppMananger>.Instance.StateMachine == null ||
                Bean<AppMananger>.Instance.StateMachine.StateType != APP_STATE.MAIN)
            {
                return;
            }
			Bean<ResourceAddonMan>.Instance.Update();
			Bean<ResourceMan>.Instance.Update();
			if (!mIsLoadingWorld)
			{
				if (mGameSession != null)
				{
					mGameSession.Update();
				}
			}
			if (mGameState == GAME_STATE.INGAME)
			{
				UpdateGameWorld();
			}
			
            if (Platform.WIN == PlatformInfo.Platform)
            {
				UpdateInput();
			}
			Bean<GFXEffectManager>.Instance.Update();
			if (Bean<LuaScriptMgr>.Instance != null)
			{
				Bean<LuaScriptMgr>.Instance.Update();
			}
			
			PlayerHeadIconMan.Instance.Update();
		}
		
		/// <summary>
		/// World late-updates run only while INGAME; input is processed while INGAME or on the
		/// login screen unless ForceDonnotProcessInput is set.
		/// </summary>
		void LateUpdate()
		{
			if (mGameState == GAME_STATE.INGAME)
			{
				LateUpdateGameWorld();
			}
			
			if (!ForceDonnotProcessInput)
			{
				if (mGameState == GAME_STATE.INGAME || mGameState == GAME_STATE.LOGIN)
				{
					Bean<ProcessingInputInterface>.Instance.LateUpdate();
				}
			}
			
			if (mHelper != null)
			{
				mHelper.LateUpdate();
			}
			
			if (Bean<LuaScriptMgr>.Instance != null)
			{
				Bean<LuaScriptMgr>.Instance.LateUpate();
			}
		}
		
		/// <summary>
		/// Called once INGAME is set and the scene is loaded; it uses mHostPlayer.CID without a
		/// null check, so the host player must exist.
		/// </summary>
		void OnEnterGameWorld(int idScene)
		{
            LogMan.Logout(LogMan.Tag.Log, "Game.OnEnterGameWorld");
			//init bloom
			SceneBloomController.SetBloomParameter();
			
			//目标帧数设置
			Application.targetFrameRate = DataContainer.Instance.getConstCfg().TargetFPS;
			
			// The light named "_player_light" becomes the scene light and the decal processor's
			// shadow light; when it is missing, SceneLight stays null.
			mSceneLight = null;
			GameObject lightGo = GameObject.Find("_player_light");
			if (lightGo != null && GfxDecalsProcessor.Instance)
			{
				mSceneLight = lightGo.GetComponent<Light>();
				GfxDecalsProcessor.Instance.CastShadowLight = mSceneLight;
			}
			
			//load config
			string[] buffers = PlayerGameSetting.Instance.GetPlayerPrefArrary(PlayerGameSetting.SETTING_KEY.OPERATE_DATA,
				mHostPlayer.CID.ToString());

			LoadConfigsFromLocal(buffers);
			
			if (ImageEffect != null)
			{
			}
			
			//player
			if (mGameSession != null)
			{
				mGameSession.OnEnterGameWorld();
			}
			
			if (mPlayerMan != null)
			{
				mPlayerMan.OnEnterGameWorld();
			}
			
			if (mNPCMan != null)
			{
				mNPCMan.OnEnterGameWorld();
			}

			if (mDyObjectMan != null)
			{
				mDyObjectMan.OnEnterGameWorld();
			}
			
			if (mSubObjMan != null)
			{
				mSubObjMan.OnEnterGameWorld();
			}
			
			if (mSceneMutexMatterMan != null)
			{
				mSceneMutexMatterMan.OnEnterGameWorld();
			}
			
			Singleton<MusicPlayer>.Instance.OnEnterGameWorld();
			if (mHostPlayer != null)
			{
				mHostPlayer.OnEnterWorld();
			}
			// Set before the water triggers, effects, resources, sky and UI get their enter calls,
			// and before Lua is told the scene id last.
			mIsInWorld = true;
			
			LoadWaterCameraTrriger();
			
			Bean<GFXEffectManager>.Instance.OnEnterGameWorld();
			Bean<ResourceMan>.Instance.OnEnterGameWorld();
			
			// The sky manager is made once per world, since ReleaseWorldImpl disposes and nulls
			// it, and it is always initialised with the UNISTORM sky type.
			if (mSkyMan == null)
				mSkyMan = new SkyManager();
			mSkyMan.Init(SkyManager.ESkyType.EST_UNISTORM);
			Bean<Config>.Instance.GameSetting.UpdateFogDistance();
			//Lua
			if (Bean<UIManager>.Instance.CurUIDlgMan != null)
			{
				Bean<UIManager>.Instance.CurUIDlgMan.OnEnterGameWorld();
			}
			object[] args = new object[] { idScene };
			Bean<LuaScriptMgr>.Instance.CallLuaFunction("GameManager.OnEnterGameWorld", args);
		}
		
		/// <summary>
		/// Returns false and writes nothing when there is no operate data; otherwise it stores the
		/// data as a one-element array keyed by the host player's CID.
		/// </summary>
		public bool SaveConfigsToLocal()
		{
			string getoperatedata = Bean<Config>.Instance.OperateData.GetOperateData();
            if (string.IsNullOrEmpty(getoperatedata) || getoperatedata.Length == 0)
			{
				return false;
			}
			
			string[] buffers = new string[]{getoperatedata};
			
			string[] keys = new string[]{mHostPlayer.CID.ToString()};
			PlayerGameSetting.Instance.SetPlayerPrefArrary(PlayerGameSetting.SETTING_KEY.OPERATE_DATA, keys, buffers);
			return true;
		}
		
		public void ClearConfigsToLocal()
		{
			Bean<Config>.Instance.OperateData.Clear();
		}
		
		/// <summary>
		/// Null or empty input is ignored; only the first element is loaded.
		/// </summary>
		public void LoadConfigsFromLocal(string[] buffer)
		{
			if (buffer == null || buffer.Length == 0)
			{
				return;
			}
			
			Bean<Config>.Instance.OperateData.Load(buffer[0]);
		}
		
		/// <summary>
		/// Adds a WaterCameraTrigger to each of the objects named "Sea0" to "Sea4" that exists in
		/// the scene.
		/// </summary>
		void LoadWaterCameraTrriger()
		{
			for (int i = 0; i < 5; ++i)
			{
				GameObject goSea = GameObject.Find("Sea" + i);
				if (goSea != null)
				{
					goSea.AddComponent<WaterCameraTrigger>();
				}
			}
		}
		
		/// <summary>
		/// Closes music at once and restores it to flag after time seconds; example:
		/// StopBackMusic(false, 5) mutes now and sets CloseMusic back to false about 5 seconds
		/// later.
		/// </summary>
		public void StopBackMusic(bool flag,float time)
		{
			Bean<Config>.Instance.GameSetting.CloseMusic = true;
			stopinverval = 0;
			stopmusictime = time;
			stopopen = true;
			musictagsave = flag;
		}
		
		/// <summary>
		/// Only counts while UpdateGameWorld runs, so the countdown pauses outside INGAME and
		/// during world loads.
		/// </summary>
		void UpdateStopMusicTime()
		{
			if(stopopen)
			{
				stopinverval += Time.deltaTime;
				// Once the elapsed total reaches the limit, the timer disarms itself and writes
				// the saved flag back once.
				if(stopinverval >= stopmusictime)
				{
					stopinverval = 0;
					stopopen = false;
					Bean<Config>.Instance.GameSetting.CloseMusic = musictagsave;
				}
			}
		}
		
		/// <summary>
		/// Skipped while a world is loading; the host player is updated with TimeMan.DeltaTime
		/// before the managers.
		/// </summary>
		void UpdateGameWorld()
		{
			if (mIsLoadingWorld)
				return;
			
			if (mHostPlayer != null)
			{
				mHostPlayer.Update(TimeMan.DeltaTime);
			}
			
			if (mPlayerMan != null)
			{
				mPlayerMan.Update();
			}
			
			if (mNPCMan != null)
			{
				mNPCMan.Update();
			}

			if (mDyObjectMan != null)
			{
				mDyObjectMan.Update();
			}
			
			if (mSubObjMan != null)
			{
				mSubObjMan.Update();
			}
			
			if (mSceneMutexMatterMan != null)
			{
				mSceneMutexMatterMan.Update();
			}

			GlobalWarningRenderManager.Instance.Update();
			
			UpdateStopMusicTime();
			
			if (mSkyMan != null)
				mSkyMan.Update();
			
			//save config
			if (Time.time - mLastSaveCfgTime > 300.0f)
			{
				mLastSaveCfgTime = Time.time;
				
				SaveConfigsToServer();
			}
			
			if (mHostPlayer != null)
				mHostPlayer.InstGateMan.UpdateInstGateStatus();
		}
		
		void LateUpdateGameWorld()
		{
			if (mIsLoadingWorld)
				return;
			
			if (mHostPlayer != null)
			{
				mHostPlayer.LateUpdate();
			}
			
			if (mPlayerMan != null)
			{
				mPlayerMan.LateUpdate();
			}
			
			if (mNPCMan != null)
			{
				mNPCMan.LateUpdate();
			}

			if (mDyObjectMan != null)
			{
				mDyObjectMan.LateUpdate();
			}
			
			if (mSubObjMan != null)
			{
				mSubObjMan.LateUpdate();
			}
			
			if (mSceneMutexMatterMan != null)
			{
				mSceneMutexMatterMan.LateUpdate();
			}
		}
		
		/// <summary>
		/// Debug-only key shortcuts: nothing happens unless the console is shown or while an NGUI
		/// text input has focus.
		/// </summary>
		void UpdateInput()
		{
            if (AppConfig.debug.showConsole == false)
            {
                return;
            }

            if (UIInput.selection != null)
			{
				return;
			}
			
			// Space calls RestartGame; the digit keys 1 to 4, Q, E and Tab go to host shortcuts,
			// and T toggles hang-up.
			if (Input.GetKeyDown(KeyCode.Space))
			{
				RestartGame();
			}
			
			if (Input.GetKeyDown(KeyCode.Alpha1) && mHostPlayer != null)
			{
				mHostPlayer.ApplyShortCut(SHORT_CUT_TYPE.SKILL1);
			}
			
			if (Input.GetKeyDown(KeyCode.Alpha2) && mHostPlayer != null)
			{
				mHostPlayer.ApplyShortCut(SHORT_CUT_TYPE.SKILL2);
			}
			
			if (Input.GetKeyDown(KeyCode.Alpha3) && mHostPlayer != null)
			{
				mHostPlayer.ApplyShortCut(SHORT_CUT_TYPE.SKILL3);
			}
			
			if (Input.GetKeyDown(KeyCode.Alpha4) && mHostPlayer != null)
			{
				mHostPlayer.ApplyShortCut(SHORT_CUT_TYPE.SKILL4);
			}
			
			if (Input.GetKeyDown(KeyCode.Q) && mHostPlayer != null)
			{
				mHostPlayer.ApplyShortCut(SHORT_CUT_TYPE.SKILL_POTION);
			}
			
			if (Input.GetKeyDown(KeyCode.E) && mHostPlayer != null)
			{
				mHostPlayer.ApplyShortCut(SHORT_CUT_TYPE.SKILL_CARD);
			}
			
			if (Input.GetKeyDown(KeyCode.Tab) && mHostPlayer != null)
			{
				mHostPlayer.ApplyShortCut(SHORT_CUT_TYPE.TAB);
			}
			
			if (Input.GetKeyDown(KeyCode.T) && mHostPlayer != null)
			{
				mHostPlayer.SwitchHangUp();
			}
		}
		
		/// <summary>
		/// Reads mHelper.IsWorking to decide the direction, but does the start and stop through the
		/// host player's hang-up calls; without a helper it does nothing.
		/// </summary>
		public void SwitchHelper()
		{
			if (mHelper != null)
			{
				if (mHelper.IsWorking)
				{
					StopHelper();
				}
				else
				{
					StartHelper();
				}
			}
		}
		
		public void StopHelper()
		{
			if (mHostPlayer != null)
			{
				mHostPlayer.StopHangUp();
			}
		}
		
		public void PauseHelper()
		{
			if (mHelper != null)
			{
				if (mHelper.IsWorking)
				{
					mHelper.Pause();
				}
			}
		}
		
		public void StartHelper()
		{
			if (mHostPlayer != null)
			{
                mHostPlayer.BeginHangUp(false, EHangReason.EHR_BATTLE, 0);
			}
		}
		
		/// <summary>
		/// Reuses any existing host player and helper, re-initialises the host from the server info
		/// and points the camera at it; always returns true.
		/// </summary>
		public bool InitHostPlayer(ref GNET.SelfShowInfo playerInfo)
		{
			Bean<Config>.Instance.DefaultUserSetting();
			
			if (mHostPlayer == null)
			{
				mHostPlayer = new HostPlayer();
			}
			
			if (mHelper == null)
			{
				mHelper = new Helper();
			}
			
			mHostPlayer.Init(ref playerInfo);
			
			if (mGameCamera != null)
			{
				mGameCamera.SetTarget(mHostPlayer.RootObject.transform);
			}
			
			return true;
		}

        /// <summary>
        /// Ends the current state with UI release before disposing skill templates, letting Lua
        /// clean up, clearing culling and closing the session.
        /// </summary>
        protected override void OnApplicationQuit()
        {
            EndGameState(true);

            if (mSkillTemplMan != null)
            {
                mSkillTemplMan.Dispose();
                mSkillTemplMan = null;
            }

            if (Bean<LuaScriptMgr>.Instance != null)
            {
                Bean<LuaScriptMgr>.Instance.CallLuaFunction("GameManager.OnDestroy");
                Bean<LuaScriptMgr>.Instance.Clear();
            }

            CullManager.Instance.Clear();
            
            if (mGameSession != null)
            {
                mGameSession.Close();
            }

            base.OnApplicationQuit();
        }

        /// <summary>
        /// Saves only once in the world with a ready host; the user data is Base64-encoded into the
        /// GAMESETTING player pref that StartLogin reads back.
        /// </summary>
        public bool SaveGameSettingToLocal()
        {
            if (mIsInWorld == false || mHostPlayer == null || mHostPlayer.IsHostReady == false)
            {
				return false;
            }
			byte[] datas = Bean<Config>.Instance.SaveUserDataLocal();

            if (datas == null || datas.Length == 0)
            {
                return false;
            }
			
			string ret = System.Convert.ToBase64String(datas);
			PlayerGameSetting.Instance.SetPlayerPref(PlayerGameSetting.SETTING_KEY.GAMESETTING, ret);
			return true;
		}
		
		/// <summary>
		/// An empty string returns false; a string that is not valid Base64 makes
		/// Convert.FromBase64String throw FormatException, which is not caught here.
		/// </summary>
		public bool LoadGameSettingFromLocal(string buffer)
        {
            //防止删除文件的情况导致base64转化为byte[]时返回为null，而导致客户端崩溃
            if (buffer.Length == 0)
                return false;

			byte[] datas = System.Convert.FromBase64String(buffer);

            if (datas == null)
            {
                return false;
            }
			return Bean<Config>.Instance.LoadLocalUserSetting(datas);
		}

        /// <summary>
        /// 保存软件设置
        /// </summary>
		public bool SaveConfigsToServer(bool isImmediate = false, bool isInWorld = false)
		{
			if (isInWorld == false && mIsInWorld == false)
				return false;
			
			if (mHostPlayer == null || mHostPlayer.IsHostReady == false
				|| mGameSession == null || mGameSession.IsConnected() == false)
			{
				return false;
			}
			
			byte[] datas = Bean<Config>.Instance.SaveUserData();
            if (datas == null)
            {
                return false;
            }
			mGameSession.DlvCache.DlvSaveConfigData(datas, isImmediate);
            return true;
		}

        /// <summary>
        /// 加载软件设置
        /// </summary>
		public void LoadConfigsFromServer(byte[] datas)
		{
			Bean<Config>.Instance.LoadUserSetting(datas);
		}
		
		/// <summary>
		/// Lua is notified first. During boot-up the app-level loader is used, music stops and the
		/// camera is left as it is; otherwise a DlgLoading is created if missing and awaited, then
		/// the camera is turned off and paused.
		/// </summary>
		public IEnumerator BeginLoading(bool closeAll)
		{
			if (LogMan.IS_SHOW_DEBUG)
			{
				LogMan.Logout(LogMan.Tag.Debug, "Game.BeginLoading 1");
			}
			
			Bean<LuaScriptMgr>.Instance.CallLuaFunction("GameManager.BeginLoading", closeAll);
			
			if (mIsBootUp)
			{
				Bean<AppMananger>.Instance.BeginLoading();
				
				Singleton<MusicPlayer>.Instance.StopMusic();
				
				yield break;
			}
			
			if (mDlgLoading == null)
			{
				// The dialog object is kept across scene loads and starts inactive until
				// WaitForLoading runs.
				GameObject go = Util.CreateGameObject("DlgLoading", 0ul, 9, true);
				if (go)
				{
					mDlgLoading = go.AddComponent<DlgLoading>();
					if (go.activeSelf)
					{
						go.SetActive(false);
					}
					GameObject.DontDestroyOnLoad(go);
				}
			}
			
			yield return Singleton<Game>.Instance.mDlgLoading.WaitForLoading(null);
			
			if (LogMan.IS_SHOW_DEBUG)
			{
				LogMan.Logout(LogMan.Tag.Debug, "Game.BeginLoading 2");
			}
			
			if (mGameCamera != null)
			{
				mGameCamera.TurnCamera(false);
				mGameCamera.PauseFlag = true;
			}
		}
		
		/// <summary>
		/// Pushes onto the boot-up loader or the loading dialog; without a dialog the item is
		/// dropped. PopLoadingProgress routes the same way.
		/// </summary>
		public void PushLoadingProgress(UIProgressItem item)
		{
			if (mIsBootUp)
			{
				Bean<AppMananger>.Instance.PushLoadingProgress(item);
				return;
			}
			
			if (mDlgLoading)
			{
				mDlgLoading.PushLoadingProgress(item);
			}
		}
		
		public void PopLoadingProgress()
		{
			if (mIsBootUp)
			{
				Bean<AppMananger>.Instance.PopLoadingProgress();
				return;
			}
			
			if (mDlgLoading)
			{
				mDlgLoading.PopLoadingProgress();
			}
		}
		
		/// <summary>
		/// During boot-up only the app-level loader is closed; otherwise the dialog is destroyed,
		/// so the next BeginLoading builds a new one, and the camera turned off in BeginLoading is
		/// turned back on.
		/// </summary>
		public void EndLoading()
		{
			Bean<LuaScriptMgr>.Instance.CallLuaFunction("GameManager.EndLoading");
			
			if (mIsBootUp)
			{
				Bean<AppMananger>.Instance.EndLoading();
				return;
			}
			
			if (mDlgLoading)
			{
				if (LogMan.IS_SHOW_DEBUG)
				{
					LogMan.Logout(LogMan.Tag.Debug, "Game.EndLoading 1");
				}
				
				mDlgLoading.ClearContent(true);
				Object.Destroy(mDlgLoading.gameObject);
				mDlgLoading = null;
			}
			
			if (LogMan.IS_SHOW_DEBUG)
			{
				LogMan.Logout(LogMan.Tag.Debug, "Game.EndLoading 2");
			}
			
			if (mGameCamera != null)
			{
				mGameCamera.TurnCamera(true);
				mGameCamera.PauseFlag = false;
			}
		}
		
		/// <summary>
		/// Passes a "RestartApp" call to AndroidCaller; UpdateInput calls it when Space is pressed.
		/// </summary>
		public void RestartGame()
		{
			AndroidCaller.Call("RestartApp");
		}
	}
}
