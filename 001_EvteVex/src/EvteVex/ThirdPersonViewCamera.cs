/*
 * Drives the main game camera. In the world it is an orbit camera that follows the host player; it
 * also sets up and animates the login, role-creation and game-start views and watches the frame
 * rate. LateUpdate turns input from ProcessingInputInterface and player movement into yaw x, pitch
 * y and a distance, then places the camera around Target, pulls it in front of obstacles and
 * drives depth of field and shake. The Init*Camera methods set up the main camera and enable or
 * disable this component, which through OnEnable/OnDisable also switches the camera and its audio
 * listener.
 */
using UnityEngine;

namespace EvteVex
{
    public class ThirdPersonViewCamera : MonoBehaviour
    {
        /// <summary>
        /// Camera.main, fetched again whenever the cached reference is missing or has been
        /// destroyed.
        /// </summary>
        public UnityEngine.Camera MainCamera
        {
            get
            {
                if (!mMainCamera)
                {
                    mMainCamera = Camera.main;
                }

                return mMainCamera;
            }
        }

        public UnityEngine.Animation MainCameraAnim
        {
            get
            {
                if (!mMainCameraAnim)
                {
                    // Searches the camera's own object and its ancestors; stays null without a
                    // main camera.
                    mMainCameraAnim = MainCamera ? MainCamera.GetComponentInParent<UnityEngine.Animation>() : null;
                }
                return mMainCameraAnim;
            }
        }

        /// <summary>
        /// When true, the movement-based yaw follow is skipped. LateUpdate resets it after each
        /// placement, so a caller must set it every frame to keep it in force.
        /// </summary>
        public bool ForbidFollow
        {
            get => mForbidFollow;
            set => mForbidFollow = value;
        }

        private UnityEngine.Camera mMainCamera;
        /// <summary>
        /// Id of the pending post-animation reset timer, or 0 when none is pending.
        /// </summary>
        protected ulong mResetCameraTimer;
        private UnityEngine.Animation mMainCameraAnim;
        /// <summary>
        /// Created by InitCamera; null before that, so the enable and disable paths check it.
        /// </summary>
        private AudioListener mGameAudioListener;
        private bool mForbidFollow;
        /// <summary>
        /// Orbit centre; LateUpdate does nothing while it is unset.
        /// </summary>
        private Transform Target;        //带入场景后赋值
        /// <summary>
        /// In observe mode, player movement never turns the camera.
        /// </summary>
        private bool mIsObserveMode;


        /// <summary>
        /// Indexed by the integer value of MAIN_CAM_ANIM, so this order must match that enum.
        /// </summary>
        private string[] MAIN_CAM_ANIM_NAME =
        {
            "dwarf_m_camera_show01",//矮人男赏
            "war_m_camera_show01",//勇士男赏
            "war_f_camera_show01",//勇士女赏
            "ass_m_camera_show01",//刺客男赏
            "ass_f_camera_show01",//刺客女赏
            "arc_m_camera_show01",//弓手男赏
            "arc_f_camera_show01",//弓手女赏
            "mag_m_camera_show01",//魔法男赏
            "mag_f_camera_show01",//魔法女赏
            "hob_m_camera_show01",//海盗男赏
            "hob_f_camera_show01",//海盗女赏
            "interface_start",  //登陆摄像机动画
        };

        /// <summary>
        /// Pivot heights used at the minimum and maximum distance; LateUpdate overwrites both from
        /// the player controller every frame.
        /// </summary>
        public float targetMinHeight = 1.5f;
        public float targetMaxHeight = 1.5f;
        private float distance = 5.8f;
        public float maxDistance = 15;
        private float minDistance = 2.2f;
        private float xSpeed = 200.0f;
        private float ySpeed = 200.0f;
        private float yMinLimit = -40;
        private float yMaxLimit = 80;
        private float zoomRate = 60;
        /// <summary>
        /// x is yaw and y is pitch, in degrees.
        /// </summary>
        private float x = 0.0f;
        private float y = 0.0f; 
        private float z = 0.0f;
        private float defautdistance = 6.5f;
        private float defauty = 30;

        Vector3 mLastPos;
        //抖屏控制者
        ShakerActions mSaInst = null;

        //for camera position prediction
        public Vector3 CurCamPos = Vector3.zero;
        public Vector3 CurCamForward = Vector3.zero;
        public Quaternion CurCamRotation = Quaternion.identity;

        /// <summary>
        /// Seconds accumulated in the current FPS window. Initialize can seed it from config, which
        /// makes the first window shorter than 30 seconds.
        /// </summary>
        private float invervaltime = 0f;
        /// <summary>
        /// FPS 计算时间
        /// </summary>
        private const float fpsgettime = 30.0f;
        /// <summary>
        /// 每次采样帧数
        /// </summary>
        private int framecount = 0;
        private float _currentFps = 40f;
        public float CurrentFps
        {
            get { return _currentFps; }
        }
        Transform _MyTran;

        // Low config user previous queried time
        int mLowConfigQueryTime = 0;
        /// <summary>
        /// TimeMan.CurrentTime of the last quality prompt (reset to 0 after a drop) and of the last
        /// automatic quality drop. Together they throttle the watchdog in Update.
        /// </summary>
        int mLastLowConfigTime = 0;

        private Transform MyTran
        {
            get { return _MyTran; }
        }
        void Awake()
        {
            _MyTran = transform;
            mMainCamera = UnityEngine.Camera.main;
        }

        void Start()
        {
            Initialize();
        }

        void Initialize()
        {
            // Config row 1 supplies all tuning. Without that row only the turn speeds are chosen
            // by platform, and every other field keeps its declared default.
            CameraFollowArameter cameraArameter = DataContainer.Instance.getCameraFollowArameterById(1);
            if (cameraArameter != null)
            {
                targetMinHeight = cameraArameter.targetHeight;
                targetMaxHeight = targetMinHeight + 1.5f;
                distance = cameraArameter.distance;
                maxDistance = cameraArameter.maxDistance;
                minDistance = cameraArameter.minDistance;
                if (PlatformInfo.Platform == Platform.PC || PlatformInfo.IsEditor)
                {
                    xSpeed = cameraArameter.xSpeedPc;
                    ySpeed = cameraArameter.ySpeedPc;
                }
                else if (PlatformInfo.Platform == Platform.ADR)
                {
                    xSpeed = cameraArameter.xSpeedAndroid;
                    ySpeed = cameraArameter.ySpeedAndroid;
                }
                else
                {
                    xSpeed = cameraArameter.xSpeedElse;
                    ySpeed = cameraArameter.ySpeedElse;
                }
                yMinLimit = cameraArameter.yMinLimit;
                yMaxLimit = cameraArameter.yMaxLimit;
                zoomRate = cameraArameter.zoomRate;
                x = cameraArameter.x;
                y = cameraArameter.y;
                z = cameraArameter.z;
                defautdistance = cameraArameter.defautdistance;
                defauty = cameraArameter.defauty;
                invervaltime = cameraArameter.invervaltime;
            }
            else
            {
                if (PlatformInfo.Platform == Platform.PC || PlatformInfo.IsEditor)
                {
                    xSpeed = 200.0f;
                    ySpeed = 200.0f;
                }
                else if (PlatformInfo.Platform == Platform.ADR)
                {
                    xSpeed = 60f;
                    ySpeed = 60f;
                }
                else
                {
                    xSpeed = 20f;
                    ySpeed = 20f;
                }
            }

            // Seeds movement tracking so the first follow frame measures from the player's current
            // spot.
            HostPlayer host = Game.Instance.GetHostPlayer();
            if (host != null)
            {
                mLastPos = host.GetPos();
            }


            Quaternion rotation = Quaternion.Euler(y, x, 0);
            MyTran.rotation = rotation;
            if (Target)
            {
                // Places the camera behind Target at start, but only if a target was already set.
                Vector3 position = Target.position - Target.rotation * (rotation * Vector3.forward * distance + new Vector3(0f, -targetMinHeight, 0));
                MyTran.position = position;
            }

            if (mSaInst == null)
            {
                mSaInst = new ShakerActions(transform);
            }
        }
        public void SetTarget(Transform t, bool observe = false)
        {
            this.Target = t;
            this.mIsObserveMode = observe;
        }

        /// <summary>
        /// With a free camera, resets behind the target and restarts movement tracking from the
        /// target's position so the first frame sees no movement. With a locked camera, it switches
        /// to the fixed angles instead.
        /// </summary>
        public void OnEnterWorld()
        {
            if (!Bean<Config>.Instance.GameSetting.LockCamera)
            {
                RetCamera();

                if (Target != null)
                {
                    mLastPos = Target.position;
                }
            }
            else
            {
                RetLockCamera();
            }

        }
        /// <summary>
        /// 恢复默认相机参数
        /// </summary>
        public void RetCamera()
        {
            // Yaw takes the target's facing so the camera starts behind it. Pitch comes from
            // defauty and distance from the stored setting.
            if (Target != null && !Bean<Config>.Instance.GameSetting.LockCamera)
            {
                distance = Bean<Config>.Instance.GameSetting.CameraDistance;
                Vector3 angle = Target.eulerAngles;
                y = defauty;
                x = angle.y;

                targetMinHeight = 1.5f;
                targetMaxHeight = 3;

                _isInWater = false;
            }

        }
        /// <summary>
        /// 设置camera距离
        /// </summary>
        /// <param name="distancef"></param>
        public void SetCameraDistance(float distancef)
        {
            distance = distancef;
        }
        /// <summary>
        /// 测试摄像机参数
        /// </summary>
        public void RetCameraDebug()
        {
            // Same as RetCamera, but at maximum distance with a 16° pitch.
            if (Target != null && !Bean<Config>.Instance.GameSetting.LockCamera)
            {
                distance = maxDistance;
                Vector3 angle = Target.eulerAngles;
                x = angle.y;
                y = 16;
                targetMinHeight = 1.5f;
                targetMaxHeight = 3;

                _isInWater = false;
            }

        }

        /// <summary>
        /// Sets a fixed 45° yaw and 42° pitch. Only the stored distance setting becomes 8; the
        /// distance field used for placement does not change here.
        /// </summary>
        public void RetLockCamera()
        {
            Bean<Config>.Instance.GameSetting.CameraDistance = 8;
            x = 45f;
            y = 42;
        }

        void Update()
        {
            if(!_fpsPauseFlag)
            {
                // Averages FPS over a 30-second unscaled window: 480 frames give 16 FPS, which is
                // under the 18 threshold below.
                invervaltime += Time.unscaledDeltaTime;
                framecount++;
                if (invervaltime >= fpsgettime)
                {

                    _currentFps = framecount / fpsgettime;
                    invervaltime = 0f;
                    framecount = 0;

                    var setting = Bean<Config>.Instance.GameSetting;
                    // A quality drop needs a host player, a quality above LOW, and more than 30
                    // time units since the last drop.
                    if (Game.Instance.GetHostPlayer() != null &&
                        CurrentFps < 18f &&
                        setting != null &&
                        setting.Quality != QUALITY.LOW &&
                        (TimeMan.CurrentTime - mLastLowConfigTime) > 30)
                    {
                        // Players at level 20 or above who have a dialog manager are asked first;
                        // all others are lowered silently.
                        var doQuery = (Game.Instance.GetHostPlayer().Level >= 20 &&
                            Bean<UIManager>.Instance.CurUIDlgMan != null);
                        // Without a prompt the drop happens at once. With a prompt, a new one
                        // needs more than 600 time units since the last, and a declined prompt
                        // leaves mLowConfigQueryTime set, which delays the next one.
                        if (!doQuery || (TimeMan.CurrentTime - mLowConfigQueryTime) > 600)
                        {
                            // Steps quality down from its current level and records the time,
                            // which starts the 30-unit wait before another drop.
                            System.Action actionLow = () =>
                            {
                                if (setting.Quality == QUALITY.HIGH)
                                {
                                    Bean<Config>.Instance.GameSetting.SetDefaultMedium(true, true);
                                }
                                if (setting.Quality == QUALITY.MIDDLE)
                                {
                                    Bean<Config>.Instance.GameSetting.SetDefaultLow(true, true);
                                }
                                mLowConfigQueryTime = 0;
                                mLastLowConfigTime = TimeMan.CurrentTime;
                                LogMan.Logout(LogMan.Tag.Log, "Do actionLow Quality: set to-{0}, doQuery-{1}",
                                    setting.Quality, doQuery);
                            };

                            if (doQuery)
                            {
                                mLowConfigQueryTime = TimeMan.CurrentTime;
                                // The prompt has no cancel handler, so declining leaves quality
                                // unchanged.
                                Bean<UIManager>.Instance.CurUIDlgMan.MessageBox(Bean<Locale>.Instance.GetBaseString("DOYOUHIDEALLEFFECT"), actionLow, null);
                            }
                            else
                            {
                                actionLow();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// In water the lowest pitch becomes 5° instead of -40°, so the camera keeps looking down
        /// at the player instead of up from below.
        /// </summary>
        public bool IsInWater
        {
            get { return _isInWater; }
            set
            {
                _isInWater = value;
                if (_isInWater == true)
                {
                    yMinLimit = 5.0f;
                }
                else
                {
                    yMinLimit = -40.0f;
                }
            }
        }
        void LateUpdate()
        {
            if (!Target || Game.Instance.IsInWorld == false)
            {
                return;
            }
            HostPlayer pPlayer = Game.Instance.GetHostPlayer();
            if (pPlayer != null && pPlayer.Controller != null)
            {
                // A controller height of 1.8 gives a pivot of 1.2 at minimum distance and 3.3 at
                // maximum distance.
                targetMinHeight = pPlayer.Controller.height * 2 / 3;
                targetMaxHeight = pPlayer.Controller.height + 1.5f;
            }
            UpdateNomalCamera();
            // for camera position prediction
            CurCamPos = MyTran.position;
            // Snapshot of the final placement, taken after collision and shake, for code that
            // predicts the camera pose.
            CurCamForward = MyTran.forward.normalized;
            CurCamRotation = MyTran.rotation;

            ForbidFollow = false;
        }

        void UpdateNomalCamera()
        {
            var pPlayer = Game.Instance.GetHostPlayer();
            var data = Bean<ProcessingInputInterface>.Instance.CurrentAction;
            //手柄
            if (data.eType == EAction.EACTION_ZOOM)
            {
                // Zoom is proportional to the current distance: at 8, with fZoom 0.1, a 0.02 s
                // frame and zoomRate 60, the distance drops by 0.96, then is clamped to the
                // min–max range. Only the stored setting changes; distance takes it when RetCamera
                // runs.
                float requestDist = Bean<Config>.Instance.GameSetting.CameraDistance;
                requestDist -= data.fZoom * Time.deltaTime * zoomRate * Mathf.Abs(requestDist);
                Bean<Config>.Instance.GameSetting.CameraDistance = Mathf.Clamp(requestDist, minDistance, maxDistance);
            }

            if (data.eType == EAction.EACTION_ROTATE)
            {
                ForbidFollow = true;
                // A stick delta of 5 at xSpeed 200 turns yaw by 20°. Pitch stays fixed while the
                // camera is locked.
                x += data.vDelta.x * xSpeed * 0.02f;
                if (!Bean<Config>.Instance.GameSetting.LockCamera)
                {
                    y -= data.vDelta.y * ySpeed * 0.02f;
                }
            }

            if (mIsObserveMode == false && pPlayer != null)
            {
                // Only horizontal movement since the last frame counts, and moves under 0.01 units
                // are ignored.
                Vector3 v = pPlayer.GetPos() - mLastPos;
                v.y = 0;
                mLastPos = pPlayer.GetPos();
                if (v.sqrMagnitude > 0.0001f)
                {
                    if (pPlayer.IsLockingTarget == true && pPlayer.LockTargetObject != null)
                    {
                        // 以下计算只是为了处理相机跟随目标朝向偏转问题，非逻辑计算
                        // 主角锁定时，相机跟随人物前进方向和锁定方向的多个方向
                        // 取和当前相机方向的最大偏差旋转
                        Rect area = new Rect(Screen.width * 0.2f, Screen.height * 0.2f, Screen.width * 0.6f, Screen.height * 0.6f);
                        // Yaw turns toward the locked target only when the target leaves the
                        // central 60% of the screen, and then at a fifth of the normal follow
                        // rate.
                        Vector3 tmp = mMainCamera.WorldToScreenPoint(pPlayer.LockTargetObject.transform.position);
                        if (!area.Contains(tmp))
                        {
                            Vector3 d = pPlayer.LockTargetObject.transform.position - pPlayer.GetPos();
                            if (d.sqrMagnitude > 0.0001f)
                            {
                                Vector3 d2 = d;
                                d2.y = 0;
                                d2.Normalize();
                                Vector3 tmpV = MyTran.forward;
                                tmpV.y = 0;
                                float angle = Vector3.Angle(tmpV, d2);
                                // The sign of the cross product's y tells which side the camera
                                // forward lies on, so yaw always turns toward the wanted
                                // direction.
                                if (Vector3.Cross(d2, tmpV).y > 0)
                                {
                                    x -= angle * Mathf.Min(TimeMan.DeltaTime, 1) * 0.2f;
                                }
                                else
                                {
                                    x += angle * Mathf.Min(TimeMan.DeltaTime, 1) * 0.2f;
                                }
                            }
                        }
                    }
                    else if (!Bean<Config>.Instance.GameSetting.LockCamera && !ForbidFollow)
                    {
                        // Yaw eases toward the movement direction by angle times frame time. At
                        // 90° off and 0.02 s, x moves 1.8° this frame. Frame time is capped at 1
                        // s, so one long frame turns at most the full angle.
                        Vector3 playerDirection = v.normalized;
                        Vector3 d = MyTran.forward;
                        d.y = 0;
                        playerDirection.y = 0;
                        float angle = Vector3.Angle(d, playerDirection);
                        if (Vector3.Cross(playerDirection, d).y > 0)
                        {
                            x -= angle * Mathf.Min(TimeMan.DeltaTime, 1);
                        }
                        else
                        {
                            x += angle * Mathf.Min(TimeMan.DeltaTime, 1);
                        }
                    }
                }
            }

            // Pitch is folded back once if it passed ±360°, then clamped to the limits.
            y = ClampAngle(y, yMinLimit, yMaxLimit);

            Quaternion rotation = Quaternion.Euler(y, x, 0);
            MyTran.rotation = rotation;
            // The pivot height scales linearly with distance. With min 2.2, max 15 and distance
            // 8.6, the fraction is 0.5, so heights 1.2 to 3.3 give p = 2.25.
            float p = ((distance - minDistance) / (maxDistance - minDistance)) * (targetMaxHeight - targetMinHeight) + targetMinHeight;
            Vector3 position = Target.position - (rotation * Vector3.forward * distance + new Vector3(0f, -p, 0));
            MyTran.position = position;
            //相机检测碰撞物体
            Vector3 dir = Target.position - new Vector3(0f, -p, 0);
            // dir is the raised pivot point, not a direction. camPos is the offset from pivot to
            // camera, and its length equals distance.
            Vector3 camPos = MyTran.position - dir;

            // A 0.3-radius sphere cast from the pivot toward the camera on CameraCastLayer. On a
            // hit, the camera moves to 0.35 short of the hit point along the same rotation.
            if (Physics.SphereCast(dir, 0.3f, camPos.normalized, out hit, camPos.magnitude, Util.CameraCastLayer))
            {
                float tmp = Vector3.Distance(dir, hit.point) - 0.35f;
                position = Target.position - (rotation * Vector3.forward * tmp + new Vector3(0f, -p, 0));
                MyTran.position = position;
            }

            if (distance < 3f)
            {
                // Depth-of-field strength grows as distance falls below 3: 2.6 gives 0.5, and 2.2
                // or less gives 1.
                float value = Mathf.Lerp(0, 1, (3f - distance) / 0.8f);
                Game.Instance.ImageEffect.SetDOFEffect(true, Target.gameObject, value);
            }
            else
            {
                Game.Instance.ImageEffect.SetDOFEffect(false, null, 1f);
            }

            if (mSaInst != null)
            {
                mSaInst.Update();
            }

        }

        void OnEnable()
        {
            if (mMainCamera)
            {
                mMainCamera.enabled = true;
            }

            if (mGameAudioListener)
            {
                mGameAudioListener.enabled = true;
            }
        }

        /// <summary>
        /// The audio listener stays on only while a cutscene plays.
        /// </summary>
        void OnDisable()
        {
            if (mMainCamera)
            {
                mMainCamera.enabled = false;
            }
            if (mGameAudioListener)
            {
                mGameAudioListener.enabled = bInPlayIngCurScene;
            }
        }

        /// <summary>
        /// A new shake request is ignored while one is already running.
        /// </summary>
        public void Shake(CameraShakeParams csp)
        {
            if (mSaInst == null)
            {
                return;
            }

            if (mSaInst.IsShake() == true)
            {
                return;
            }
            mSaInst.StartShake(csp.mAmplitude, csp.mDecay, csp.mRot, csp.mRotScale, csp.mType, csp.mRandom, csp.mInterval);
        }
        /// <summary>
        /// Example: pitch 100 with limits -40 and 80 becomes 80; 370 first becomes 10.
        /// </summary>
        private static float ClampAngle(float angle, float min, float max)
        {
            // special case where angle goes through 360 -> 0
            if (angle < -360)
                angle += 360;
            if (angle > 360)
                angle -= 360;
            return Mathf.Clamp(angle, min, max);
        }

        /// <summary>
        /// 初始化游戏开始动画的
        /// </summary>
        public void InitCamera()
        {
            // Sets up the main camera for the game-start animation and adds a GUILayer and an
            // audio listener that starts off. Disabling this component at the end runs OnDisable
            // if it was enabled, and that also turns the main camera off.
            if (MainCamera == null)
            {
                return;
            }

            mMainCamera.depthTextureMode = DepthTextureMode.None;
            mMainCamera.depth = 0;
            mMainCamera.clearFlags = CameraClearFlags.Skybox;
            mMainCamera.backgroundColor = new Color(0, 0, 0, 1);
            mMainCamera.cullingMask = -394785;
            mMainCamera.aspect = (float)Screen.width / (float)Screen.height;
            mMainCamera.renderingPath = RenderingPath.Forward;
            mMainCamera.useOcclusionCulling = false;


            mMainCamera.gameObject.AddComponent<GUILayer>();

            mGameAudioListener = mMainCamera.gameObject.AddComponent<AudioListener>();
            mGameAudioListener.enabled = false;
          
            this.enabled = false;

            CullManager.Instance.ResetCamera(mMainCamera);
        }

        /// <summary>
        /// 初始化登陆界面动画
        /// </summary>
        public void InitLoginCamera()
        {
            if (MainCamera == null)
            {
                return;
            }
            
            // FOV is 20 at 16:9 or wider and 25 at 4:3 or narrower, linear in between: a 16:10
            // screen (1.6) gives about 21.8.
            if ((float)Screen.width / (float)Screen.height >= 16f / 9f)
            {
                mMainCamera.fieldOfView = 20f;
            }
            else if ((float)Screen.width / (float)Screen.height <= 4f / 3f)
            {
                mMainCamera.fieldOfView = 25f;
            }
            else
            {
                mMainCamera.fieldOfView = 20f + (16f / 9f - (float)Screen.width / (float)Screen.height) * 10;
            }
            

            mMainCamera.nearClipPlane = 0.3f;
            mMainCamera.farClipPlane = 1000f;

            //摄像机复位
            ResetCameraLocal(mResetCameraTimer, true);

            // Clears this object's own local rotation and scale after the camera and its parent
            // are reset.
            MyTran.localRotation = Quaternion.identity;
            MyTran.localScale = Vector3.one;

            this.enabled = true;
            if (mGameAudioListener)
            {
                mGameAudioListener.enabled = true;
            }
        }

        /// <summary>
        /// Timer callback after an animation; resets the camera to behind the character.
        /// </summary>
        public void ResetCamCallback(ulong id)
        {
            ResetCameraLocal(id, false);
        }

        /// <summary>
        /// 重置摄像机到正对角色的位置
        /// </summary>
        ///<param name="doRotation180">true：位置摄像机位置变为对角色的前方，false：摄像机到角色正后方</param> 
        public void ResetCameraLocal(ulong id, bool doRotation180)
        {
            // Stops the camera animation, zeroes the camera's local transform (turned 180° around
            // Y when asked), cancels any pending reset timer and zeroes the parent's local
            // transform. The main camera must have a parent.
            if (MainCamera == null)
            {
                return;
            }
            if (mMainCameraAnim)
            {
                mMainCameraAnim.Stop();
            }
            mMainCamera.transform.localPosition = Vector3.zero;

            if (doRotation180)
            {
                mMainCamera.transform.localRotation = Quaternion.Euler(new Vector3(0f, 180f, 0f));
            }
            else
            {
                mMainCamera.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
            }

            mMainCamera.transform.localScale = Vector3.one;

            TimeMan.RemoveTimer(mResetCameraTimer);
            mResetCameraTimer = 0;


            Transform tmpMyTran = mMainCamera.transform.parent;
            tmpMyTran.localPosition = Vector3.zero;
            tmpMyTran.localRotation = Quaternion.identity;
            tmpMyTran.localScale = Vector3.one;
        }

        /// <summary>
        /// 选择界面播放摄像机动画
        /// </summary>
        /// <param name="anim"></param>
        public void PlayCameraAnim(MAIN_CAM_ANIM anim, bool resetAfterAnim = false)
        {
            if (MainCameraAnim == null)
            {
                return;
            }

            // The enum's integer value selects the clip name.
            string animName = MAIN_CAM_ANIM_NAME[(int)anim];

            AnimationClip clip = mMainCameraAnim.GetClip(animName);
            if (clip)
            {
                // Resets first so the clip plays from a clean local pose.
                ResetCameraLocal(mResetCameraTimer,true);//先复位

                if (mMainCameraAnim.GetClip(animName) != null)
                {
                    mMainCameraAnim.Play(animName);

                    if (resetAfterAnim)
                    {
                        if (mResetCameraTimer != 0)
                        {
                            TimeMan.RemoveTimer(mResetCameraTimer);
                        }
                        // Schedules the reset 0.1 s after the clip ends: a 2.5 s clip gives 2600
                        // ms.
                        mResetCameraTimer = TimeMan.StartTimer((int)(1000f * (clip.length + 0.1f)), ResetCamCallback);
                    }
                }
            }
        }

        public void PlayCameraAnim(string animName, bool resetAfterAnim = false)
        {
            // Unlike the enum overload, this one does not reset the camera before playing.
            if (MainCameraAnim == null || string.IsNullOrEmpty(animName))
            {
                return;
            }

            AnimationClip clip = mMainCameraAnim.GetClip(animName);
            if (clip)
            {
                if (mMainCameraAnim.GetClip(animName) != null)
                {
                    mMainCameraAnim.Play(animName);

                    if (resetAfterAnim)
                    {
                        if (mResetCameraTimer != 0)
                        {
                            TimeMan.RemoveTimer(mResetCameraTimer);
                        }
                        mResetCameraTimer = TimeMan.StartTimer((int)(1000f * (clip.length + 0.1f)), ResetCamCallback);
                    }
                }
            }
        }

        /// <summary>
        /// 初始化创建角色画面相机
        /// </summary>
        public void InitCreateRoleCamera()
        {
            if (MainCamera == null)
            {
                return;
            }
            // Same scheme as the login view with FOV 35 to 40: a 16:10 screen gives about 36.8.
            if ((float)Screen.width / (float)Screen.height >= 16f / 9f)
            {
                mMainCamera.fieldOfView = 35f;
            }
            else if ((float)Screen.width / (float)Screen.height <= 4f / 3f)
            {
                mMainCamera.fieldOfView = 40f;
            }
            else
            {
                mMainCamera.fieldOfView = 35f + (16f / 9f - (float)Screen.width / (float)Screen.height) * 10;
            }


            mMainCamera.nearClipPlane = 0.3f;
            mMainCamera.farClipPlane = 1000f;

            //摄像机复位
            ResetCameraLocal(mResetCameraTimer, true);

            MyTran.localRotation = Quaternion.identity;
            MyTran.localScale = Vector3.one;

            this.enabled = true;
            if (mGameAudioListener)
            {
                mGameAudioListener.enabled = true;
            }
        }

        /// <summary>
        /// 初始化进入游戏画面相机
        /// </summary>
        public void InitGameCamera()
        {
            if (MainCamera == null)
            {
                return;
            }

            // The in-world view uses a 60° FOV and a longer far plane, and the camera is reset to
            // face forward.
            mMainCamera.fieldOfView = 60;
            mMainCamera.nearClipPlane = 0.3f;
            mMainCamera.farClipPlane = 2000f;

            ResetCameraLocal(mResetCameraTimer, false);

            // Disabling this component runs OnDisable if it was enabled, which also turns the main
            // camera off.
            this.enabled = false;//不需要动画
            if (mGameAudioListener)
            {
                mGameAudioListener.enabled = false;
            }
        }
        /// <summary>
        /// 暂时关闭摄像机 主要策划填坑摄像机渲染问题需要临时关闭
        /// </summary>
        /// <param name="_on"></param>
        public void TurnCamera(bool _on)
        {
            // The listener stays on during a cutscene even while the camera is off.
            if (mMainCamera)
            {
                mMainCamera.enabled = _on;
            }
            this.enabled = _on;

            if (mGameAudioListener)
            {
                mGameAudioListener.enabled = _on || bInPlayIngCurScene;
            }
        }

        private bool _fpsPauseFlag = false;
        /// <summary>
        /// While true, the audio listener is kept on even when the camera is off.
        /// </summary>
        private bool bInPlayIngCurScene = false;
        /// <summary>
        /// Changing the flag restarts FPS sampling from a 40 FPS baseline, so a paused stretch
        /// never yields a low reading.
        /// </summary>
        public bool PauseFlag
        {
            get { return _fpsPauseFlag; }
            set
            {
                _fpsPauseFlag = value;

                _currentFps = 40f;
                framecount = 0;
                invervaltime = 0f;

            }
        }
        /// <summary>
        /// 设置过场动画播放状态
        /// </summary>
        /// <param name="bTrue"></param>
        public void SetPlayingCutSceneStatus(bool bTrue)
        {
            // During a cutscene the camera and this component are off while the listener stays on.
            bInPlayIngCurScene = bTrue;
            TurnCamera(!bTrue);
        }

        /// <summary>
        /// LateUpdate overwrites this position on the next frame while a target is set and the game
        /// is in the world.
        /// </summary>
        public void SetPos(Vector3 pos)
        {
            if (_MyTran)
            {
                _MyTran.position = pos;
            }
        }
        private bool _isInWater = false;
        /// <summary>
        /// Reused every frame as the sphere-cast result.
        /// </summary>
        RaycastHit hit = new RaycastHit();
    }
}
