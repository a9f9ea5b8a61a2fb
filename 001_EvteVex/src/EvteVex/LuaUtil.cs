/*
 * Gives Lua scripts static entry points into the C# client. Many methods first check that the
 * object they need exists: the GameSession, a Config data block, the host player, a manager on
 * Game.Instance, or an SDKMan feature. If it exists they forward the call; if not they answer with
 * 0, false, null, -1, a zero vector or no action at all. UI helpers attach LuaFunction callbacks
 * to NGUI widget events and choose atlases and depths for sprites, sharing the two depth
 * constants. Most SDK wrappers call SDKMan.CheckCanLoginBySdk first, and the oversea ones also
 * check IsOverseaVersion. A few methods pair up across calls: PlayOrPauseSound saves a sound
 * setting that RestoreSound reads back, and StartTurnTable adds the TurnTableControl that
 * StopTurnTable and SetTurnTableAward then use.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using GNET;
using LuaInterface;


namespace EvteVex
{
    #region LuaUtil
    ///
    /// 用于LUA语言使用C#内部方法的功能类
    ///
    public class LuaUtil
    {
        /// <summary>
        /// Depth given to a sprite whose name is found in the equipment atlas, so it sorts against
        /// ITEM_DEPTH sprites by this fixed value.
        /// </summary>
        private const int EQUIP_DEPTH = 22;
        /// <summary>
        /// Depth given to a sprite found only in the item atlas; one above EQUIP_DEPTH.
        /// </summary>
        private const int ITEM_DEPTH = 23;

        #region GameSession
        /// <summary>
        /// Returns 0 when no GameSession exists, so Lua cannot tell a missing session from a
        /// session whose user id is 0.
        /// </summary>
        public static int GetGameSessionUserId()
        {
            if (Bean<GameSession>.Instance == null)
            {
                return 0;
            }
            return Bean<GameSession>.Instance.UserID;
        }

        /// <summary>
        /// The setters in this region do nothing when no session exists, and the value is kept
        /// nowhere else, so a call made before the session is created is lost.
        /// </summary>
        public static void SetGameSessionUserName(string UserName)
        {
            if (Bean<GameSession>.Instance != null)
            {
                Bean<GameSession>.Instance.UserName = UserName;
            }
        }

        public static void SetGameSessionPwd(string password)
        {
            if (Bean<GameSession>.Instance != null)
            {
                Bean<GameSession>.Instance.Password = password;
            }
        }

        /// <summary>
        /// Returns 0 when no session exists.
        /// </summary>
        public static int GetGameSessionReloginType()
        {
            if (Bean<GameSession>.Instance == null)
            {
                return 0;
            }
            return Bean<GameSession>.Instance.ReloginType;
        }

        /// <summary>
        /// The log is written before the null check, so it appears even when there is no session to
        /// notify.
        /// </summary>
        public static void GameSessionReloginFailed()
        {
            LogMan.Logout(LogMan.Tag.Protocol, "LuaUtil GameSessionReloginFailed");
            if (Bean<GameSession>.Instance != null)
            {
                Bean<GameSession>.Instance.ReloginFailed();
            }
        }

        /// <summary>
        /// True exactly when a GameSession instance exists.
        /// </summary>
        public static bool IsHasGameSession()
        {
            if (Bean<GameSession>.Instance == null)
            {
                return false;
            }
            return Bean<GameSession>.Instance != null;
        }

        /// <summary>
        /// False without a session; otherwise the session's own IsConnected result.
        /// </summary>
        public static bool IsConnected()
        {
            if (Bean<GameSession>.Instance == null)
            {
                return false;
            }
            return Bean<GameSession>.Instance.IsConnected();
        }

        /// <summary>
        /// Lua passes an int: only 1 turns NoNeedSdkCheck on, and any other value turns it off; for
        /// example, code 2 sets it false.
        /// </summary>
        public static void SetNoNeedSdkCheck(int code)
        {
            if (Bean<GameSession>.Instance != null)
            {
                Bean<GameSession>.Instance.NoNeedSdkCheck = (code == 1);
            }
        }

        public static void SetGameSessionIsRegister(bool booleans)
        {
            if (Bean<GameSession>.Instance != null)
            {
                Bean<GameSession>.Instance.IsRegister = booleans;
            }
        }

        /// <summary>
        /// The message is handed on as a plain object; with no session it is dropped.
        /// </summary>
        public static void GameSessionStoreRpcMessage(int rpcId, System.Object msg)
        {
            if (Bean<GameSession>.Instance != null)
            {
                Bean<GameSession>.Instance.StoreRpcMessage(rpcId, msg);
            }
        }

        /// <summary>
        /// Calls Open on the session when one exists and returns nothing.
        /// </summary>
        public static void GetGameSessionOpen()
        {
            if (Bean<GameSession>.Instance != null)
            {
                Bean<GameSession>.Instance.Open();
            }
        }

        /// 使用存储的名字帐号重新登录
        public static void GameSessionReLogin()
        {
            if (Bean<GameSession>.Instance != null)
            {
                Bean<GameSession>.Instance.ReLogin(true);
            }
        }

        public static void GetGameSessionDisconnect()
        {
            if (Bean<GameSession>.Instance != null)
            {
                Bean<GameSession>.Instance.Disconnect();
            }
        }

        #endregion
        #region Game
        public static void PrtclLogin_NotifySwitchHellaHandler(int hellaid, int mapId, float selectX, float selectY, float selectZ)
        {
            LogMan.Logout(LogMan.Tag.Log, "PrtclLogin_NotifySwitchHellaHandler : {0} {1}", hellaid, mapId);
            Game.Instance.StartGame(mapId, new UnityEngine.Vector3(selectX, selectY, selectZ));
        }

        public static void GetUserNamePassword(out string userName, out string userPassword)
        {
            string[] array = LoginUtil.GetSavedCurrentUserNamePassword();
            userName = array[0];
            userPassword = array[1];
        }
        #endregion

        #region UserEventData

        public static bool IsServerEventDataInit()
        {
            if (Bean<Config>.Instance.EventSetting == null)
            {
                return false;
            }

            return Bean<Config>.Instance.EventSetting.GetIsDataInit();
        }

        public static void SetServerEventData(int eventId)
        {
            if (Bean<Config>.Instance.EventSetting == null)
            {
                return;
            }
            Bean<Config>.Instance.EventSetting.SetEventData(eventId);
        }

        public static byte[] GetServerEventData()
        {
            if (Bean<Config>.Instance.EventSetting == null)
            {
                return null;
            }
            return Bean<Config>.Instance.EventSetting.GetEventData();
        }

        public static void SetServerEventState(int eventId)
        {
            if (Bean<Config>.Instance.EventState == null)
            {
                return;
            }
            Bean<Config>.Instance.EventState.SetEventStateData(eventId);
        }

        public static byte[] GetServerEventState()
        {
            if (Bean<Config>.Instance.EventState == null)
            {
                return null;
            }
            return Bean<Config>.Instance.EventState.GetEventStateData();
        }

        public static void SetTalentData(byte idx, byte value)
        {
            Bean<Config>.Instance.TalentData.SetTalentData(idx, value);
        }

        public static byte[] GetTalentData()
        {
            if (Bean<Config>.Instance.TalentData == null)
            {
                return null;
            }
            return Bean<Config>.Instance.TalentData.GetTalentData();
        }

        public static void SetOperateData(int idx)
        {
            if (Bean<Config>.Instance.OperateData.SetOperateData(idx))
            {
                Game.Instance.SaveConfigsToLocal();
            }
        }

        public static int[] GetOperateData()
        {
            if (Bean<Config>.Instance.OperateData == null)
            {
                return null;
            }
            return Bean<Config>.Instance.OperateData.GetNumOperateData();
        }

        public static void CheckAndUpdateData(int[] idList)
        {
            Bean<Config>.Instance.OperateData.CheckAndUpdateData(idList);
        }
        #endregion

        #region Other

        // for load assets
        public static void UpdateSeperateFilesWhenLogin(LuaFunction luaCallBack = null)
        {
            // A C# delegate is always passed, and it calls the Lua function only when one was
            // given, so a nil callback still lets the update run.
            AppStateBootUp.UpdateSeperateFilesWhenLogin(delegate()
            {
                if (luaCallBack != null)
                {
                    luaCallBack.Call();
                }
            });
        }

        /// <summary>
        /// Logs the map id, then starts the game on that map at the position built from the three
        /// floats.
        /// </summary>
        public static void Game_StartGame(int mapId, float selectX, float selectY, float selectZ)
        {
            LogMan.Logout(LogMan.Tag.Log, "Game_StartGame : {0}", mapId);
            Game.Instance.StartGame(mapId, new UnityEngine.Vector3(selectX, selectY, selectZ));
        }

        public static void ResourceManCach(bool cache)
        {
            Bean<ResourceMan>.Instance.Cache = cache;
        }

        public static void SaveConfigsToServer()
        {
            Game.Instance.SaveConfigsToServer(true);
        }

        public static void InitUICamera()
        {
            Game.Instance.InitUICamera();
        }

        /// <summary>
        /// Both camera setup methods do nothing when GameCamera is null.
        /// </summary>
        public static void InitCreateRoleCamera()
        {
            if(Game.Instance.GameCamera != null)
            {
                Game.Instance.GameCamera.InitCreateRoleCamera();
            }
        }

        public static void InitLoginCamera()
        {
            if (Game.Instance.GameCamera != null)
            {
                Game.Instance.GameCamera.InitLoginCamera();
            }
        }

        /// <summary>
        /// Triggers the host player's tab target selection and returns nothing; without a host
        /// player nothing happens.
        /// </summary>
        public static void GetTabSelectTarget()
        {
            if (Game.Instance.GetHostPlayer() != null)
            {
                (Game.Instance.GetHostPlayer()).TabSelectTarget();
            }
        }

        /// <summary>
        /// Each call wraps the Lua function in a new closure and adds it to onSubmit; nothing here
        /// removes handlers added earlier. The input itself is the Lua argument.
        /// </summary>
        public static void EventDelegate_AddOnSubmit(UIInput uiInput, LuaFunction luafunc)
        {
            EventDelegate.Add(uiInput.onSubmit, delegate()
            {
                luafunc.Call(uiInput);
            });
        }

        /// <summary>
        /// Same pattern for the input's onChange list, again passing the UIInput to Lua.
        /// </summary>
        public static void EventDelegate_AddOnChange(UIInput uiInput, LuaFunction luafunc)
        {
            EventDelegate.Add(uiInput.onChange, delegate()
            {
                luafunc.Call(uiInput);
            });
        }

        /// <summary>
        /// Same pattern for a toggle; the UIToggle is passed to Lua.
        /// </summary>
        public static void EventDelegate_AddToggleOnChange(UIToggle uiToggle, LuaFunction luafunc)
        {
            EventDelegate.Add(uiToggle.onChange, delegate()
            {
                luafunc.Call(uiToggle);
            });
        }

        /// <summary>
        /// Same pattern for a slider; the UISlider is passed to Lua.
        /// </summary>
        public static void EventDelegate_AddSliderOnChange(UISlider uiSlider, LuaFunction luafunc)
        {
            EventDelegate.Add(uiSlider.onChange, delegate()
            {
                luafunc.Call(uiSlider);
            });
        }

        /// <summary>
        /// With AddonSplit on, the resource and addon version names are joined by an underscore;
        /// for example, 1.0.5 and 3 give 1.0.5_3. Otherwise only the resource version name is
        /// returned.
        /// </summary>
        public static string GetVersionLabel()
        {
            if(ResourceAddonMan.AddonSplit)
            {
                return Bean<AppMananger>.Instance.ResVersion.VersionName + "_" + Bean<AppMananger>.Instance.ResAddonVersion.VersionName;
            }

            return Bean<AppMananger>.Instance.ResVersion.VersionName;
        }

        /// 得到当前core 的版本号
        public static int GetCoreVersion()
        {
            return ClientCoreVersion.CoreVersion;
        }

        /// <summary>
        /// The console dialog is shown only if a dialog manager exists, but OConsole.Toggle runs in
        /// every case.
        /// </summary>
        public static void ShowConsole()
        {
            if (Bean<UIManager>.Instance.CurUIDlgMan != null)
            {
                Bean<UIManager>.Instance.CurUIDlgMan.ShowDialog("ui_dbgconsole");
            }
            Bean<OConsole>.Instance.Toggle();
        }

        /// <summary>
        /// Only stores the debug flag; GetShowConsole reads the same field back.
        /// </summary>
        public static void SetShowConsole(bool isShow)
        {
            AppConfig.debug.showConsole = isShow;
        }

        public static bool GetShowConsole()
        {
            return AppConfig.debug.showConsole;
        }

        public static float GetrealtimeSinceStartup()
        {
            return Time.realtimeSinceStartup;
        }

        // 发消息相关不能使用平台代码，直接使用判断
        public static int GetPlatform()
        {
            // Hands Lua the platform enum as its integer value.
            return (int)PlatformInfo.Platform; ;
        }

        /// <summary>
        /// Forwards to PackUtil.ParseContet and returns its float result unchanged.
        /// </summary>
        public static float PackUtil_ParseContet(string content, GameObject contentParent, Font lblFont, float currentPosY)
        {
            return PackUtil.ParseContet(content, contentParent, lblFont, currentPosY);
        }

        /// <summary>
        /// A null popup list is ignored. The Lua function is called with no arguments, unlike the
        /// input, toggle and slider hooks, which pass the widget.
        /// </summary>
        public static void PopupList_AddCallBack(UIPopupList popupList, LuaFunction luafunc)
        {
            if (popupList != null)
            {
                EventDelegate.Add(popupList.onChange, delegate()
                {
                    luafunc.Call();
                });
            }
        }

        // 修改rendere里的权限orderQueue
        public static void UpdateRenderQueue(GameObject obj, UIPanel panel)
        {
            // The true argument includes inactive children, so hidden renderers are updated as
            // well.
            Renderer[] renderers = obj.GetComponentsInChildren<Renderer>(true);
            for (int i= 0; i < renderers.Length; i++)
            {
                // When the panel has no drawCalls list, no renderer changes.
                if (panel.drawCalls != null)
                {
                    // Every renderer gets the same queue: the panel's starting queue plus its draw
                    // call count, e.g. 3000 + 4 = 3004. Reading Renderer.material gives each
                    // renderer its own material instance in Unity, so the shared material is not
                    // touched.
                    renderers[i].material.renderQueue = panel.startingRenderQueue + panel.drawCalls.Count;
                }
            }
        }

        public static int GetCurrentSceneId()
        {
            return Bean<DFSceneManager>.Instance.CurrentSceneId;
        }

        /// <summary>
        /// Writes the camera's world position into the out parameters, or (0, 0, 0) when there is
        /// no GameCamera.
        /// </summary>
        public static void GetGameCameraPos(out float x, out float y, out float z)
        {
            if (Game.Instance.GameCamera != null)
            {
                x = Game.Instance.GameCamera.transform.position.x;
                y = Game.Instance.GameCamera.transform.position.y;
                z = Game.Instance.GameCamera.transform.position.z;
            }
            else
            {
                x = 0f;
                y = 0f;
                z = 0f;
            }
        }

        /// 设置登陆界面摄像机的位置
        public static void SetLoginCamera(float x, float y, float z, int createRoleProf)
        {
            if (Game.Instance.GameCamera != null)
            {
                Game.Instance.GameCamera.SetPos(new UnityEngine.Vector3(x, y, z));
                // Only values 0 to 11 are cast to MAIN_CAM_ANIM and played; any other value, such
                // as -1, resets the camera with ResetCameraLocal(0, true). The position above is
                // set in both cases.
                if (createRoleProf >= 0 && createRoleProf < 12)
                {
                    Game.Instance.GameCamera.PlayCameraAnim((MAIN_CAM_ANIM)createRoleProf);
                }
                else
                {
                    Game.Instance.GameCamera.ResetCameraLocal(0, true);
                }
            }
        }

        /// <summary>
        /// Returns null when BundleLoader gives no bundle for bundleName or when the bundle has no
        /// asset named assetName.
        /// </summary>
        public static UnityEngine.Object LoadAssetFromBundle(string bundleName, string assetName)
        {
            UnityEngine.Object obj = null;
            AssetBundle assetBundle = Bean<BundleLoader>.Instance.Get(bundleName);
            if (assetBundle != null)
            {
                obj = assetBundle.LoadAsset(assetName);
            }
            return obj;
        }

        // 返回unity端的config文件
        public static Config GetConfigInstance()
        {
            return Bean<Config>.Instance;
        }

        // 开始登陆
        public static void StartLogin()
        {
            Game.Instance.StartLogin();
        }

        /// <summary>
        /// Unity's object test is false for a null or destroyed component, and in that case null is
        /// returned before MainCamera is read.
        /// </summary>
        public static Camera GetGameCamera()
        {
            if (!Game.Instance.GameCamera)
            {
                return null;
            }
            return Game.Instance.GameCamera.MainCamera;
        }

        /// <summary>
        /// Only the first paramCount of the three values are sent: paramCount 2 sends {param1,
        /// param2}, and 0 sends an empty array. paramCount must stay within 0 to 3; above 3 the
        /// List index throws, and below 0 the array allocation throws.
        /// </summary>
        public static void C2SSendDebugCmd(ushort type, int param1, int param2, int param3, int paramCount)
        {
            List<int> param = new List<int>();
            param.Add(param1);
            param.Add(param2);
            param.Add(param3);

            int[] paramList = new int[paramCount];
            for (int i = 0; i < paramCount; i++)
            {
                paramList[i] = param[i];
            }
            C2S.SendDebugCmd(type, paramList);
        }

        /// 获取命令行参数
        public static string GetCommandLineUserNameArg()
        {
            // Element 0 of GetCommandLineArgs is the program itself, so the first user argument is
            // element 1.
            string[] cmdArgs = System.Environment.GetCommandLineArgs();
            if (cmdArgs == null)
            {
                return ""; 
            }

            // With no argument after the program name, the method falls through to the empty
            // literal.
            if (cmdArgs.Length >= 2)
            {
                return cmdArgs[1];
            }

            return "";
        }

        /// 当使用UTF8编码中有#[这两个字段总会造成问题【使用Encoding.UTF8 编码】NGui尽量使用这个处理
        public static LuaStringBuffer TransferStringCodec(string str, int iType)
        {
            // Encodes the whole string to UTF-8 bytes and wraps them in a LuaStringBuffer, so Lua
            // receives raw bytes rather than a converted string.
            return new LuaStringBuffer(System.Text.Encoding.UTF8.GetBytes(str));
        }

        #region FirstShowPlayer

        ///新创建一个FirstShowPlayer类
        public static FirstShowPlayer NewFirstShowPlayer(int positionNameIndex, bool isAuto)
        {
            return new FirstShowPlayer(positionNameIndex, isAuto);
        }

        ///检测骨骼是否加载完毕
        public static bool IsSkeletonReady(FirstShowPlayer mRole)
        {
            // A null role is reported as not ready.
            if (mRole == null)
            {
                return false;
            }
            return mRole.IsSkeletonReady;
        }

        ///调用Player的Update()方法
        public static void PlayerUpdate(FirstShowPlayer mRole)
        {
            if (mRole == null)
            {
                return;
            }
            // Lua drives the role by calling this with the frame's TimeMan.DeltaTime; a null role
            // is ignored.
            mRole.Update(TimeMan.DeltaTime);
        }

        ///调用Npc的Update()方法
        public static void NpcUpdate(FristShowNPC mBoss)
        {
            if(mBoss == null)
            {
                return;
            }
            // Same per-frame update for the NPC; a null NPC is ignored.
            mBoss.Update(TimeMan.DeltaTime);
        }

        ///删除资源
        public static void PlayerDispose(FirstShowPlayer mRole)
        {
            if (mRole == null)
            {
                return;
            }
            mRole.Dispose();
        }

        ///获取Player根节点
        public static GameObject PlayerRootObject(FirstShowPlayer mRole)
        {
            if (mRole == null)
            {
                return null;
            }
            // Null when the role itself is null.
            return mRole.RootObject;
        }

        ///创建FristShowNPC
        public static FristShowNPC NewFristShowNPC(GameObject obj, bool auto)
        {
            return new FristShowNPC(obj, auto);
        }
        #endregion

        #region lua调用
        // 得到图集'
        public static UIAtlas GetItemIcon()
        {
            // These atlas getters forward to AtlasManager. The overloads with a sprite name or
            // item id pass it on, and what comes back for an unknown name or id is decided there.
            return Bean<AtlasManager>.Instance.GetItemIcon();
        }

        public static UIAtlas GetItemIcon(string spriteName)
        {
            return Bean<AtlasManager>.Instance.GetItemIcon(spriteName);
        }

        public static UIAtlas GetPublicIcon()
        {
            return Bean<AtlasManager>.Instance.GetPublicIcon();
        }

        public static UIAtlas GetSkillIcon()
        {
            return Bean<AtlasManager>.Instance.GetSkillIcon();
        }

        public static UIAtlas GetSkillIcon(string spriteName)
        {
            return Bean<AtlasManager>.Instance.GetSkillIcon(spriteName);
        }

        public static UIAtlas GetItemIconById(int itemId)
        {
            return Bean<AtlasManager>.Instance.GetItemIconById(itemId);
        }

        public static UIAtlas GetItemIconByIdAndSpriteName(int itemId, string spriteName)
        {
            return Bean<AtlasManager>.Instance.GetItemIconBySpriteName(itemId, spriteName);
        }

        public static UIAtlas GetEquipIcon()
        {
            return Bean<AtlasManager>.Instance.GetEquipIcon();
        }

        public static UIAtlas GetEquipIcon(string spriteName)
        {
            return Bean<AtlasManager>.Instance.GetEquipIcon(spriteName);
        }

        /// <summary>
        /// Delegates to SetSpriteAltasAndIconBySpriteName with the sprite name alone.
        /// </summary>
        public static void SetSpriteNameById(UISprite sp, int itemId, string spriteName)
        {
            SetSpriteAltasAndIconBySpriteName(sp, spriteName);
        }

        // 根据名称设置图片
        public static void SetSpriteAltasAndIconBySpriteName(UISprite sp, string spriteName)
        {
            if (null == sp)
            {
                LogMan.Logout(LogMan.Tag.Warning, "the sp variable is null,spriteName is {0}", spriteName);
                return;
            }
            // The sprite name is set before any atlas is found, so on failure the sprite keeps
            // this new name with its old atlas.
            sp.spriteName = spriteName;

            //判断EquipIcon Altas
            UIAtlas equipAltas = GetEquipIcon(spriteName);
            // The equipment atlas is tried first, and it must both exist and contain the sprite. A
            // name present in both atlases therefore always gets the equipment atlas and
            // EQUIP_DEPTH.
            if ((null != equipAltas) && (null != equipAltas.GetSprite(spriteName)))
            {
                sp.atlas = equipAltas;
                sp.depth = EQUIP_DEPTH;
                sp.enabled = true;
                return;
            }

            //判断ItemIcon Altas
            UIAtlas itemAltas = GetItemIcon(spriteName);
            // Fallback to the item atlas with ITEM_DEPTH, under the same exist-and-contain rule.
            if ((null != itemAltas) && (null != itemAltas.GetSprite(spriteName)))
            {
                sp.atlas = itemAltas;
                sp.depth = ITEM_DEPTH;
                sp.enabled = true;
                return;
            }

            // 打印错误日志
            sp.gameObject.name = string.Format("notfind_{0}", (sp == null? "null" : sp.gameObject.name));
            // Neither atlas has the sprite: the GameObject was just renamed with a notfind_
            // prefix, and each further failure on the same object adds another prefix, e.g.
            // notfind_notfind_icon. This warning then records the name.
            LogMan.Logout(LogMan.Tag.Warning, string.Format("can not find the altas for sprite {0} {1}", spriteName, (sp == null ? "null" : sp.gameObject.name)));
        }

        // 根据名称设置图片
        public static void SetCardBigIconBySpriteName(UISprite sp, string spriteName)
        {
            if (null == sp)
            {
                LogMan.Logout(LogMan.Tag.Warning, "the sp variable is null,spriteName is {0}", spriteName);
                return;
            }

            // Only the atlas lookup is checked here, not whether the atlas holds the sprite. The
            // sprite name is set only when an atlas is found; otherwise the sprite is left
            // unchanged and a warning is logged.
            UIAtlas cardAltas = Bean<AtlasManager>.Instance.GetCardBigAtlasBySpriteName(spriteName);

            if ((null != cardAltas))
            {
                sp.atlas = cardAltas;
                sp.spriteName = spriteName;
                sp.enabled = true;
                return;
            }

            LogMan.Logout(LogMan.Tag.Warning, string.Format("can not find the card altas for sprite {0}", spriteName));
        }

        // 根据名称设置图片
        public static void SetCardNormalIconBySpriteName(UISprite sp, string spriteName)
        {
            if (null == sp)
            {
                LogMan.Logout(LogMan.Tag.Warning, "the sp variable is null,spriteName is {0}", spriteName);
                return;
            }

            // Same flow as SetCardBigIconBySpriteName, using the normal card atlas lookup.
            UIAtlas cardAltas = Bean<AtlasManager>.Instance.GetCardNormalAtlasBySpriteName(spriteName);

            if ((null != cardAltas))
            {
                sp.atlas = cardAltas;
                sp.spriteName = spriteName;
                sp.enabled = true;
                return;
            }

            LogMan.Logout(LogMan.Tag.Warning, string.Format("can not find the card altas for sprite {0}", spriteName));
        }

        public static void SetCardIconWithAtlasName(UISprite sp, string spriteName, string altasName1, string atlasName2)
        {
            // The && short-circuits: the second atlas is tried only when the first does not hold
            // the sprite, and the warning is logged only when both fail.
            if (!SetCardIconWithAtlasName(sp, spriteName, altasName1) && !SetCardIconWithAtlasName(sp, spriteName, atlasName2))
            {
                LogMan.Logout(LogMan.Tag.Warning, "{0} icon do not exists in atlas( {1} and {2} or icon do not in the two atlas )", spriteName, altasName1, atlasName2);
            }
        }

        /// <summary>
        /// 注意主资源bundle的资源图集名需要全小写
        /// </summary>
        /// <param name="atlasName"></param>
        /// <returns></returns>
        public static UIAtlas LoadUIAtlasInBundle(string atlasName)
        {
            // Loads the bundle's main asset by atlas name and turns it into a UIAtlas with
            // CastOrGetComponent.
            return BundleLoader.CastOrGetComponent<UIAtlas>(Bean<BundleLoader>.Instance.LoadMainAssetInBundle(atlasName));
        }

        // 根据名称设置图片
        public static bool SetCardIconWithAtlasName(UISprite sp, string spriteName, string altasName)
        {
            // 注：需要全部小写 
            altasName = altasName.ToLower();

            // The name was lowercased before this null check, so a null altasName throws even when
            // sp is null.
            if (null != sp)
            {
                // 先判断cardBigAltas
                UIAtlas cardAltas = LuaUtil.LoadUIAtlasInBundle(altasName);
                // Succeeds only when the atlas loads and contains the sprite. The true result is
                // what makes the four-argument overload skip the second atlas.
                if ((null != cardAltas) && (null != cardAltas.GetSprite(spriteName)))
                {
                    sp.atlas = cardAltas;
                    sp.spriteName = spriteName;
                    sp.enabled = true;
                    return true;
                }
            }
            return false;
        }

        // 加载图集并且赋值图片 必须要有图集名字
        public static void LoadAtlasAndSetSprite(UISprite sp, string atlasName)
        {
            // Rejects a null sprite or a non-null empty name; a null name passes this check and
            // goes on to LoadUIAtlasInBundle.
            if (null == sp || (atlasName != null && atlasName.Length <= 0))
            {
                return;
            }
            UIAtlas thumbAltas = LuaUtil.LoadUIAtlasInBundle(atlasName);
            // Unity's object test is false when no atlas was loaded, which leaves the sprite's
            // atlas as it was. The sprite name is never changed in this method.
            if (thumbAltas)
            {
                sp.atlas = thumbAltas;
            }
        }

        /// <summary>
        /// Ids from 100000 to 199999 give 1 when divided by 100000 and get EQUIP_DEPTH; for
        /// example, 123456 does. Any other id, such as 234567 or 99999, gets ITEM_DEPTH.
        /// </summary>
        private static void ResetSpriteDepth(UISprite sp, int itemId)
        {
            if (null == sp)
            {
                LogMan.Logout(LogMan.Tag.Warning, "the sp variable is null,itemId is {0}", itemId);
                return;
            }
            if (itemId / 100000 == 1)
            {
                sp.depth = EQUIP_DEPTH;
                return;
            }
            sp.depth = ITEM_DEPTH;
        }

        /// <summary>
        /// Returns -1 when there is no host, and also when the host is in IsNoWar state. In that
        /// case CloseNoWarWarning is called with curSel instead of applying the shortcut.
        /// </summary>
        public static int ApplyShortCut(int curSel)
        {
            HostPlayer hostPlayer = Game.Instance.GetHostPlayer();
            if (hostPlayer != null)
            {
                if (hostPlayer.IsNoWar)
                {
                    hostPlayer.CloseNoWarWarning(3, 0, curSel);
                }
                else
                {
                    return ApplyShortCutImediatelly(curSel);
                }
            }
            return -1;
        }

        public static int ApplyShortCutImediatelly(int curSel)
        {
            // Only 0 to 10 are accepted as SHORT_CUT_TYPE values; for example, 11 returns -1
            // without reaching the host.
            if (Game.Instance.GetHostPlayer() != null && curSel >= 0 && curSel < 11)
            {
                return Game.Instance.GetHostPlayer().ApplyShortCut((SHORT_CUT_TYPE)curSel);
            }
            return -1;
        }

        /// <summary>
        /// False when the host or its SkillMan is missing; true once ChangeNormalAttack has been
        /// called.
        /// </summary>
        public static bool HostPlayer_ChangeNormalAttackSkill(int skillId)
        {
            HostPlayer hostPlayer = Game.Instance.GetHostPlayer();
            if (hostPlayer == null)
            {
                return false;
            }
            if (hostPlayer.SkillMan == null)
            {
                return false;
            }
            hostPlayer.SkillMan.ChangeNormalAttack(skillId);
            return true;
        }

        public static void UpdatePlayerTeamInfo(ulong playerId, int teamId)
        {
            if (Game.Instance.GetHostPlayer() == null)
            {
                return;
            }
            // A player id that PlayerMan does not know changes nothing.
            Player player = Game.Instance.PlayerMan.GetPlayer(playerId);
            if (player != null)
            {
                // When the changed player is the host, every other player in PlayerKeyList
                // re-evaluates its sneak state and the host does not; otherwise only that one
                // player does.
                if (player.IsHostPlayer())
                {
                    Dictionary<ulong, ElsePlayer> allPlayers = Game.Instance.PlayerMan.AllPlayers;
                    List<ulong> keyList = Game.Instance.PlayerMan.PlayerKeyList;
                    for (int i = 0; i < keyList.Count; i++)
                    {
                        // Each key from PlayerKeyList indexes AllPlayers directly, so every listed
                        // key must be in the dictionary or the lookup throws; null entries are
                        // skipped.
                        ElsePlayer elsePlayer = allPlayers[keyList[i]];
                        if (elsePlayer != null)
                        {
                            elsePlayer.OnPlayerSneakStateChange();
                        }
                    }
                    return;
                }
                player.OnPlayerSneakStateChange();
            }
        }

        /// <summary>
        /// 0 when there is no host or the host lacks the skill.
        /// </summary>
        public static byte GetSkillLevel(int id)
        {
            HostPlayer hostPlayer = Game.Instance.GetHostPlayer();
            if (hostPlayer != null)
            {
                DFSkill.Skill skill = hostPlayer.GetSkill(id);
                if (skill != null)
                {
                    return skill.Level;
                }
            }
            return 0;
        }

        /// <summary>
        /// Maps 0, 1 and 2 to Standard, AutoCorrect and Password; any other key leaves the input
        /// type unchanged.
        /// </summary>
        public static void SetUIInputType(UIInput inputType, int key)
        {
            if (key == 0)
            {
                inputType.inputType = UIInput.InputType.Standard;
            }
            else if (key == 1)
            {
                inputType.inputType = UIInput.InputType.AutoCorrect;
            }
            else if (key == 2)
            {
                inputType.inputType = UIInput.InputType.Password;
            }
        }

        public static void SetKingInfo(int countryId, bool isHaveKing, int mKingGender, string mKingName)
        {
            HostPlayer hostPlayer = Game.Instance.GetHostPlayer();
            if (hostPlayer != null)
            {
                // countryId is 1-based: countryId 2 writes mKingInfo[1], and 0 or a value past the
                // array's end throws.
                hostPlayer.mKingInfo[countryId - 1].hasKing = isHaveKing;
                hostPlayer.mKingInfo[countryId - 1].kingGender = mKingGender;
                hostPlayer.mKingInfo[countryId - 1].kingName = mKingName;
                // The mutex matter king is refreshed when ShowCountryId is 0 or below, or equals
                // countryId - 1; for example, countryId 2 with ShowCountryId 1 refreshes it.
                if (hostPlayer.ShowCountryId <= 0 || hostPlayer.ShowCountryId == countryId - 1)
                {
                    Game.Instance.SceneMutexMatter.UpdateMutexMatterKing();
                }
            }
        }

        /// <summary>
        /// Falls back to (0, 0, 0) when PlayerMan or the player is missing.
        /// </summary>
        public static void GetPlayerPos(ulong id, out float x, out float y, out float z)
        {
            if (Game.Instance.PlayerMan != null)
            {
                Player player = Game.Instance.PlayerMan.GetPlayer(id);
                if (player != null)
                {
                    Vector3 pos = player.GetPos();
                    x = pos.x;
                    y = pos.y;
                    z = pos.z;
                    return;
                }
            }
            x = 0f;
            y = 0f;
            z = 0f;
        }

        /// <summary>
        /// Same fallback as GetPlayerPos, reading GetDirection instead of GetPos.
        /// </summary>
        public static void GetPlayerDirection(ulong id, out float x, out float y, out float z)
        {
            if (Game.Instance.PlayerMan != null)
            {
                Player player = Game.Instance.PlayerMan.GetPlayer(id);
                if (player != null)
                {
                    Vector3 dir = player.GetDirection();
                    x = dir.x;
                    y = dir.y;
                    z = dir.z;
                    return;
                }
            }
            x = 0f;
            y = 0f;
            z = 0f;
        }

        /// <summary>
        /// False without a host; reason is cast to TRACE_REASON without a range check.
        /// </summary>
        public static bool HostPlayer_CanTouchTarget(float fDistToHost, float fTargetRad, int reason)
        {
            if (Game.Instance.GetHostPlayer() == null)
            {
                return false;
            }
            return Game.Instance.GetHostPlayer().CanTouchTarget(fDistToHost, fTargetRad, (TRACE_REASON)reason);
        }

        public static bool HostPlayer_CanTouchTargetById(string idTarget, int reason)
        {
            if (Game.Instance.GetHostPlayer() == null)
            {
                return false;
            }
            // idTarget is a decimal string parsed with long.Parse, which throws on text that is
            // not a number; the result is then cast to ulong for the NPC lookup.
            long targetId = long.Parse(idTarget);
            NPC npc = Game.Instance.NPCMan.GetNPC((ulong)targetId);
            if (npc == null)
            {
                return false;
            }
            // The distance is horizontal because y is zeroed before the magnitude: host (3, 5, 4)
            // and NPC ServerPos (0, 0, 0) give 5.
            Vector3 offset = Game.Instance.GetHostPlayer().GetPos() - npc.ServerPos;
            offset.y = 0f;
            float dist = offset.magnitude;
            // The NPC's TouchRadius is passed as the target radius.
            return Game.Instance.GetHostPlayer().CanTouchTarget(dist, npc.TouchRadius, (TRACE_REASON)reason);
        }

        /// <summary>
        /// Defaults let Lua omit the tail: bRand false, radius 0.8, no callback, requestId -1. The
        /// argument after radius is always null here.
        /// </summary>
        public static void HostPlayer_TryMoveTo(int mapId, float posX, float posY, float posZ, bool bRand = false, float radius = 0.8f, LuaFunction luaFunc = null, int requestId = -1)
        {
            if (Game.Instance.GetHostPlayer() == null)
            {
                return;
            }
            Game.Instance.GetHostPlayer().TryMoveTo(mapId, new Vector3(posX, posY, posZ), bRand, radius, null, luaFunc, requestId);
        }

        /// <summary>
        /// Does nothing when DyObjectMan is missing or no mine with mineId is found near the host.
        /// Otherwise the host picks up the mine by its ID with the GATHER reason, so a host player
        /// must exist.
        /// </summary>
        public static void HostPlayer_PickUpMine(int mineId)
        {
            if (Game.Instance.DyObjectMan != null)
            {
                DynamicObject mine = Game.Instance.DyObjectMan.FindMineNearHost(mineId);
                if (mine != null)
                {
                    Game.Instance.GetHostPlayer().PickUpObject(mine.ID, TRACE_REASON.GATHER);
                }
            }
        }

        /// <summary>
        /// Only sets the gather id and then the flag on BehaviorAgent; no gathering runs inside
        /// this method.
        /// </summary>
        public static void HostPlayer_GatherImediatelly(ulong id)
        {
            HostPlayer hostPlayer = Game.Instance.GetHostPlayer();
            if (hostPlayer != null && hostPlayer.BehaviorAgent != null)
            {
                hostPlayer.BehaviorAgent.mClientGatherId = id;
                hostPlayer.BehaviorAgent.mClientGather = true;
            }
        }

        public static void HostPlayer_StopAll()
        {
            HostPlayer hostPlayer = Game.Instance.GetHostPlayer();
            if (hostPlayer != null)
            {
                hostPlayer.StopAllAction();
            }
        }

        /// <summary>
        /// The NPC may be null for an unknown id and is passed on as it is, and a host player is
        /// expected. The true argument is what separates this from BeginCaptchNPC_Imediatelly,
        /// which passes false.
        /// </summary>
        public static void BeginCaptchNPC(ulong npcId)
        {
            if (Game.Instance.NPCMan == null)
            {
                return;
            }
            NPC npc = Game.Instance.NPCMan.GetNPC(npcId);
            Game.Instance.GetHostPlayer().BeginCapturedNPC(npc, true);
        }

        public static void BeginCaptchNPC_Imediatelly(ulong npcId)
        {
            if (Game.Instance.NPCMan == null)
            {
                return;
            }
            NPC npc = Game.Instance.NPCMan.GetNPC(npcId);
            Game.Instance.GetHostPlayer().BeginCapturedNPC(npc, false);
        }

        /// <summary>
        /// 0 when there is no host.
        /// </summary>
        public static ulong HostPlayer_TabSelectNPC(int tid)
        {
            HostPlayer hostPlayer = Game.Instance.GetHostPlayer();
            if (hostPlayer != null)
            {
                return hostPlayer.TabSelectNPC(tid);
            }
            return 0;
        }

        /// <summary>
        /// Same pattern as the gather request: the npc id is stored, then the flag set on
        /// BehaviorAgent.
        /// </summary>
        public static void HostPlayer_InteractToNpc(ulong npcId)
        {
            HostPlayer hostPlayer = Game.Instance.GetHostPlayer();
            if (hostPlayer != null && hostPlayer.BehaviorAgent != null)
            {
                hostPlayer.BehaviorAgent.mClientInteractNpcId = npcId;
                hostPlayer.BehaviorAgent.mClientInteractNpc = true;
            }
        }

        /// <summary>
        /// Only sets mIsDescend on the agent.
        /// </summary>
        public static void HostPlayer_StopFly()
        {
            HostPlayer hostPlayer = Game.Instance.GetHostPlayer();
            if (hostPlayer != null && hostPlayer.BehaviorAgent != null)
            {
                hostPlayer.BehaviorAgent.mIsDescend = true;
            }
        }

        public static bool HostPlayer_IsFlying()
        {
            HostPlayer hostPlayer = Game.Instance.GetHostPlayer();
            return hostPlayer != null && hostPlayer.IsFlying;
        }

        /// <summary>
        /// Sets the lift flag and the direction from the three floats. HostPlayer_StopLift ends it
        /// by calling StopLift on the agent, not by clearing this flag here.
        /// </summary>
        public static void HostPlayer_StartLift(float dirX, float dirY, float dirZ)
        {
            HostPlayer hostPlayer = Game.Instance.GetHostPlayer();
            if (hostPlayer != null && hostPlayer.BehaviorAgent != null)
            {
                hostPlayer.BehaviorAgent.mIsLift = true;
                hostPlayer.BehaviorAgent.mLiftDirection = new Vector3(dirX, dirY, dirZ);
            }
        }

        public static void HostPlayer_StopLift()
        {
            HostPlayer hostPlayer = Game.Instance.GetHostPlayer();
            if (hostPlayer != null && hostPlayer.BehaviorAgent != null)
            {
                hostPlayer.BehaviorAgent.StopLift();
            }
        }

        public static bool Helper_IsWorking()
        {
            HostPlayer hostPlayer = Game.Instance.GetHostPlayer();
            return hostPlayer != null && hostPlayer.IsHangUp();
        }

        /// <summary>
        /// False without a host; otherwise BeginHangUp's result with false as its first argument,
        /// where Game_StartHelperImediatelly passes true. reason is cast to EHangReason unchecked.
        /// </summary>
        public static bool Game_StartHelper(int reason, ulong id)
        {
            HostPlayer hostPlayer = Game.Instance.GetHostPlayer();
            return hostPlayer != null && hostPlayer.BeginHangUp(false, (EHangReason)reason, id);
        }

        public static bool Game_StartHelperImediatelly(int reason, ulong id)
        {
            HostPlayer hostPlayer = Game.Instance.GetHostPlayer();
            return hostPlayer != null && hostPlayer.BeginHangUp(true, (EHangReason)reason, id);
        }

        public static bool Game_StopHelper()
        {
            HostPlayer hostPlayer = Game.Instance.GetHostPlayer();
            return hostPlayer != null && hostPlayer.StopHangUp();
        }

        public static void HPWorkTalking_SetTargetID(ulong idTarget)
        {
            HostPlayer hostPlayer = Game.Instance.GetHostPlayer();
            if (hostPlayer != null)
            {
                // The as cast leaves work null when TryTransferTo does not return an
                // HPWorkTalking, and then no target is set.
                HPWorkTalking work = hostPlayer.HPWorkMan.TryTransferTo(HP_WORK.TALKING, false) as HPWorkTalking;
                if (work != null)
                {
                    work.SetTargetID(idTarget);
                }
            }
        }

        public static void Host_BeginNPCServ(ulong idTarget)
        {
            HostPlayer hostPlayer = Game.Instance.GetHostPlayer();
            if (hostPlayer != null)
            {
                hostPlayer.BeginNPCServ(idTarget);
            }
        }

        public static void Host_EndNPCServ()
        {
            HostPlayer hostPlayer = Game.Instance.GetHostPlayer();
            if (hostPlayer != null)
            {
                hostPlayer.EndNPCServ();
            }
        }

        /// <summary>
        /// Returns false only when PlayerMan is missing; a missing player or head panel still
        /// returns true.
        /// </summary>
        public static bool SetCountryDutyTitle(ulong tid, string text)
        {
            if (Game.Instance.PlayerMan == null)
            {
                return false;
            }
            Player player = Game.Instance.PlayerMan.GetPlayer(tid);
            if (player != null)
            {
                PlayerHeadPanel headPanel = player.HeaderPanel;
                if (headPanel != null)
                {
                    headPanel.SetCountryTitle(text);
                    // The panel is shown unless the HideTitle game setting is on.
                    headPanel.Show(!Bean<Config>.Instance.GameSetting.HideTitle);
                }
            }
            return true;
        }

        public static bool SetHeadTitle(ulong tid, string text, Color color)
        {
            if (Game.Instance.PlayerMan == null)
            {
                return false;
            }
            Player player = Game.Instance.PlayerMan.GetPlayer(tid);
            if (player != null)
            {
                // CurrentTitle2 is stored even when text is null or empty, while the panel's rank
                // text and colour change only for non-empty text.
                player.CurrentTitle2 = text;
                PlayerHeadPanel headPanel = player.HeaderPanel;
                if (headPanel != null)
                {
                    if (!string.IsNullOrEmpty(text))
                    {
                        headPanel.SetRank(text);
                        headPanel.SetRankEffColor(color);
                    }
                    headPanel.Show(!Bean<Config>.Instance.GameSetting.HideTitle);
                }
            }
            return true;
        }

        public static bool SetNormalHeadTitle(ulong tid, string text, int color)
        {
            // color is 1-based and picks one of these five formats: 1 uses the first and 5 the
            // last. A value outside 1 to 5 makes the array index throw.
            string[] colorFormats = new string[] { "[FFFFFF]{0}[-]", "[00FF00]{0}[-]", "[00C8FF]{0}[-]", "[A000FF]{0}[-]", "[FFA000]{0}[-]" };
            if (Game.Instance.PlayerMan == null)
            {
                return false;
            }
            Player player = Game.Instance.PlayerMan.GetPlayer(tid);
            if (player != null)
            {
                // The same formatted string goes into CurrentTitle1 and into the panel's
                // appellation, with the appellation colour reset to white.
                player.CurrentTitle1 = string.Format(colorFormats[color - 1], text);
                PlayerHeadPanel headPanel = player.HeaderPanel;
                if (headPanel != null)
                {
                    headPanel.SetAppellationColor(Color.white);
                    headPanel.SetAppellation(string.Format(colorFormats[color - 1], text));
                    headPanel.Show(!Bean<Config>.Instance.GameSetting.HideTitle);
                }
            }
            return true;
        }

        /// <summary>
        /// A player with this id is tried first; an NPC is looked up only when no player matches.
        /// </summary>
        public static bool SetPlayerHp(ulong id, int hpRatio, int hpType)
        {
            if (Game.Instance.PlayerMan == null)
            {
                return false;
            }
            PlayerHeadPanel headPanel = null;
            Player player = Game.Instance.PlayerMan.GetPlayer(id);
            if (player != null)
            {
                headPanel = player.HeaderPanel;
                // A player without a head panel returns false, and no NPC is tried.
                if (headPanel != null)
                {
                    headPanel.SetHp(hpRatio, hpType);
                    return true;
                }
            }
            else
            {
                NPC npc = Game.Instance.NPCMan.GetNPC(id);
                // NPCs whose CanShowHp is false are left alone and return false.
                if (npc != null && npc.CanShowHp())
                {
                    headPanel = npc.HeaderPanel;
                    if (headPanel != null)
                    {
                        // A value of 1000 on an NPC whose hp bar is hidden returns true without
                        // calling SetHp, so the bar stays hidden; 999 would call SetHp.
                        if (!headPanel.GetHpObjActive() && hpRatio == 1000)
                        {
                            return true;
                        }
                        headPanel.SetHp(hpRatio, hpType);
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns false only when PlayerMan is missing.
        /// </summary>
        public static bool SetPlayerGuildHead(ulong mPlayerId, string guildname)
        {
            if (Game.Instance.PlayerMan == null)
            {
                return false;
            }
            Player player = Game.Instance.PlayerMan.GetPlayer(mPlayerId);
            if (player != null)
            {
                PlayerHeadPanel headPanel = player.HeaderPanel;
                if (headPanel != null)
                {
                    headPanel.SetGuild(guildname, true);
                }
            }
            return true;
        }

        public static bool SetPlayerNameHead(ulong mPlayerId, string name)
        {
            if (Game.Instance.PlayerMan == null)
            {
                return false;
            }
            Player player = Game.Instance.PlayerMan.GetPlayer(mPlayerId);
            if (player != null)
            {
                player.Name = name;
                // ResetShowName runs after Name changes and before GetShowName, so the panel shows
                // a name derived from the new one.
                player.ResetShowName();
                if (player.HeaderPanel != null)
                {
                    player.HeaderPanel.SetName(player.GetShowName());
                }
            }
            return true;
        }

        /// <summary>
        /// Unlike the player version, a missing NPC returns false. The name colour is refreshed
        /// together with the name.
        /// </summary>
        public static bool SetNpcNameHead(ulong mNpcId, string name)
        {
            if (Game.Instance.NPCMan == null)
            {
                return false;
            }
            NPC npc = Game.Instance.NPCMan.GetNPC(mNpcId);
            if (npc == null)
            {
                return false;
            }
            npc.Name = name;
            if (npc.HeaderPanel != null)
            {
                npc.HeaderPanel.SetName(name);
                npc.HeaderPanel.SetNameColor(npc.GetNameColor());
            }
            return true;
        }

        /// <summary>
        /// Returns 1 when the NPC has a head panel and 0 otherwise, including when NPCMan or the
        /// NPC is missing.
        /// </summary>
        public static int SetTaskHead(ulong npcId, int taskStatus)
        {
            LogMan.Logout(LogMan.Tag.Debug, ">>>>>>>>>>>>SetTaskHead1:npcId={0},taskStatus={1}", npcId, taskStatus);
            if (Game.Instance.NPCMan == null)
            {
                return 0;
            }
            PlayerHeadPanel headPanel = null;
            NPC npc = Game.Instance.NPCMan.GetNPC(npcId);
            if (npc != null)
            {
                headPanel = npc.HeaderPanel;
                if (headPanel != null)
                {
                    // -1 clears the task mark, and 0, 1 and 2 each pick a mask sprite by name. Any
                    // other status leaves the mark as it is.
                    if (taskStatus == -1)
                    {
                        headPanel.CloseTaskMask();
                    }
                    else if (taskStatus == 0)
                    {
                        headPanel.SetTaskMask("question_mark");
                    }
                    else if (taskStatus == 1)
                    {
                        headPanel.SetTaskMask("exclamation_mark");
                    }
                    else if (taskStatus == 2)
                    {
                        headPanel.SetTaskMask("question_mark_gray");
                    }
                }
                // Logged whenever the NPC exists, even if it has no head panel.
                LogMan.Logout(LogMan.Tag.Debug, ">>>>>>>>>>>>SetTaskHead2:npcId={0},npcName={1}", npcId, npc.Name);
            }
            return headPanel != null ? 1 : 0;
        }

        public static void SetCountryWarTitle(ulong playerId, int countryWarIcon)
        {
            if (Game.Instance.PlayerMan == null)
            {
                return;
            }
            Player player = Game.Instance.PlayerMan.GetPlayer(playerId);
            if (player != null)
            {
                player.ResetCountryWarTitle(countryWarIcon);
            }
        }

        public static void PlayGoldMineDupAnimation(ulong playerId)
        {
            if (Game.Instance.PlayerMan == null)
            {
                return;
            }
            Player player = Game.Instance.PlayerMan.GetPlayer(playerId);
            if (player == null)
            {
                return;
            }
            player.PlayGoldMineDupAnimation();
        }

        /// <summary>
        /// bRide true mounts id with the ride reason and false unmounts. True is returned once the
        /// player exists, whichever branch ran.
        /// </summary>
        public static bool PlayerRideMount(ulong playerId, int id, bool bRide, bool isPlayEffect)
        {
            if (Game.Instance.PlayerMan == null)
            {
                return false;
            }
            Player player = Game.Instance.PlayerMan.GetPlayer(playerId);
            if (player == null)
            {
                return false;
            }
            if (bRide)
            {
                player.Ride(id, EApperanceChangeReason.EACR_RIDE, isPlayEffect);
            }
            else
            {
                player.UnRide(EApperanceChangeReason.EACR_RIDE);
            }
            return true;
        }

        public static void PlayerRideModelByTreeShipId(ulong playerId, int treeShipId)
        {
            // Id 0 returns at once, and a config whose mountId is 0 mounts nothing. PlayerMan is
            // used without a null check.
            if (treeShipId == 0)
            {
                return;
            }
            Player player = Game.Instance.PlayerMan.GetPlayer(playerId);
            if (player == null)
            {
                return;
            }
            TrustShipConfig config = DataContainer.Instance.getTrustshipConfigById(treeShipId);
            if (config != null && config.mountId != 0)
            {
                player.Ride(config.mountId, EApperanceChangeReason.EACR_TRUSTEESHIP, true);
            }
        }

        /// <summary>
        /// group 1, 2 or 3 selects a settings key. Any other group, or a null or empty stored
        /// result, gives one "0" per key; three keys give {"0", "0", "0"}.
        /// </summary>
        public static string[] GetTalentSkillActived(int group, string[] keys)
        {
            string[] result = null;
            if (group == 1)
            {
                result = PlayerGameSetting.Instance.GetPlayerPrefArrary(PlayerGameSetting.SETTING_KEY.TALENTSKILLGROUP1, keys);
            }
            else if (group == 2)
            {
                result = PlayerGameSetting.Instance.GetPlayerPrefArrary(PlayerGameSetting.SETTING_KEY.TALENTSKILLGROUP2, keys);
            }
            else if (group == 3)
            {
                result = PlayerGameSetting.Instance.GetPlayerPrefArrary(PlayerGameSetting.SETTING_KEY.TALENTSKILLGROUP3, keys);
            }
            if (result == null || result.Length == 0)
            {
                result = new string[keys.Length];
                for (int i = 0; i < keys.Length; i++)
                {
                    result[i] = "0";
                }
            }
            return result;
        }

        /// <summary>
        /// A group other than 1, 2 or 3 stores nothing.
        /// </summary>
        public static void SetTalentSkillActived(int group, string[] keys, string[] values)
        {
            if (group == 1)
            {
                PlayerGameSetting.Instance.SetPlayerPrefArrary(PlayerGameSetting.SETTING_KEY.TALENTSKILLGROUP1, keys, values);
            }
            else if (group == 2)
            {
                PlayerGameSetting.Instance.SetPlayerPrefArrary(PlayerGameSetting.SETTING_KEY.TALENTSKILLGROUP2, keys, values);
            }
            else if (group == 3)
            {
                PlayerGameSetting.Instance.SetPlayerPrefArrary(PlayerGameSetting.SETTING_KEY.TALENTSKILLGROUP3, keys, values);
            }
        }

        /// <summary>
        /// Returns true when there is no panel, the current input is not a UI action, or the input
        /// point lies outside the BoxCollider's rectangle. Returns false when the point is inside
        /// or the panel has no BoxCollider.
        /// </summary>
        public static bool IsHidePanelTip(GameObject panel)
        {
            if (panel == null)
            {
                return true;
            }
            ProcessingInputInterface.ActionData action = Bean<ProcessingInputInterface>.Instance.CurrentAction;
            if (!action.bUIAction)
            {
                return true;
            }
            BoxCollider box = panel.GetComponent<BoxCollider>();
            if (box != null)
            {
                // The action's screen vector is turned into a world point through
                // UICamera.currentCamera, then into the panel's local space.
                Vector3 point = UICamera.currentCamera.ScreenToWorldPoint((Vector3)action.vVec);
                Transform trans = panel.transform;
                point = trans.InverseTransformPoint(point);
                Vector3 min = trans.position + box.center - box.size / 2f;
                Vector3 max = trans.position + box.center + box.size / 2f;
                // Only x and y are compared against the box bounds; z is ignored.
                if (point.x > max.x || point.x < min.x || point.y > max.y || point.y < min.y)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reuses the PanelRayCast already on the object and adds one only if it is missing, so
        /// repeated calls keep one component and just overwrite isTopPanel.
        /// </summary>
        public static void AddPanelRayCastScript(GameObject go, int isTopPanel)
        {
            if (go == null)
            {
                return;
            }
            PanelRayCast rayCast = go.GetComponent<PanelRayCast>();
            if (rayCast == null)
            {
                rayCast = go.AddComponent<PanelRayCast>();
            }
            rayCast.isTopPanel = isTopPanel;
        }

        public static void AddPanelRayCastScriptCallBack(GameObject go, int isTopPanel, LuaFunction luaFun)
        {
            if (go == null)
            {
                return;
            }
            PanelRayCast rayCast = go.GetComponent<PanelRayCast>();
            if (rayCast == null)
            {
                rayCast = go.AddComponent<PanelRayCast>();
            }
            rayCast.isTopPanel = isTopPanel;
            // A null luaFun leaves any callback set earlier in place.
            if (luaFun != null)
            {
                rayCast.SetLuaFun(luaFun);
            }
        }

        /// <summary>
        /// go must be non-null here; without a PanelRayCast, both Pause and Continue do nothing.
        /// </summary>
        public static void PausePanelRayCast(GameObject go)
        {
            PanelRayCast rayCast = go.GetComponent<PanelRayCast>();
            if (rayCast != null)
            {
                rayCast.Pause();
            }
        }

        public static void ContinuePanelRayCast(GameObject go)
        {
            PanelRayCast rayCast = go.GetComponent<PanelRayCast>();
            if (rayCast != null)
            {
                rayCast.Continue();
            }
        }

        /// <summary>
        /// sort is cast to UIGrid.Sorting without a range check.
        /// </summary>
        public static void SetUIGridSort(UIGrid uiGrid, int sort)
        {
            uiGrid.sorting = (UIGrid.Sorting)sort;
        }

        /// <summary>
        /// customMovement is set on every call, whatever movement value is chosen.
        /// </summary>
        public static void SetUIScrollViewMovement(UIScrollView uiScrollView, int movement, int x, int y)
        {
            uiScrollView.movement = (UIScrollView.Movement)movement;
            uiScrollView.customMovement = new Vector2(x, y);
        }

        //返回 0 非底部，0.5 接近底部 ， 1 达到底部
        public static float IsUIScrollViewBottom(UIScrollView uiScrollView, int xory)
        {
            // xory 1 checks the vertical axis and 0 the horizontal; any other value returns this
            // initial 0.
            float res = 0.0f;
            if (xory == 1)
            {
                Vector3 size1 = uiScrollView.bounds.size;
                Vector2 size2 = uiScrollView.GetComponent<UIPanel>().GetViewSize();

                float yMove = uiScrollView.GetComponent<UIPanel>().clipOffset.y;
                // The end is reached when the scrolled distance plus the view size comes within 50
                // of the content size. With content 1000 and view 400, an offset of -580 gives 980
                // >= 950, so 1; an offset of -30 gives 0.
                if (Math.Abs(yMove) + Math.Abs(size2.y) >= size1.y - 50)
                {
                    res = 1.0f;
                }
                else if (Math.Abs(yMove) <= 50)
                {
                    res = 0.0f;
                }
                else
                {
                    // Reached when the offset is more than 50 but short of the end; with content
                    // 1000 and view 400, an offset of -300 gives 700 < 950 and 300 > 50, so 0.5.
                    res = 0.5f;
                }

            }
            else if (xory == 0)
            {
                Vector3 size1 = uiScrollView.bounds.size;
                Vector2 size2 = uiScrollView.GetComponent<UIPanel>().GetViewSize();

                float xMove = uiScrollView.GetComponent<UIPanel>().clipOffset.x;
                // Same thresholds on x, with the view width and content width.
                if (Math.Abs(xMove) + Math.Abs(size2.x) >= size1.x - 50)
                {
                    res = 1.0f;
                }
                else if (Math.Abs(xMove) <= 50)
                {
                    res = 0.0f;
                }
                else
                {
                    res = 0.5f;
                }
            }

            return res;
        }

        #endregion
        #endregion

        #region 技能

        /// <summary>
        /// Learns the skill at level 1; SkillMan is used without a null check.
        /// </summary>
        public static void ChangeStateLearnSkill(int id)
        {
            if (Game.Instance.GetHostPlayer() != null)
            {
                Game.Instance.GetHostPlayer().SkillMan.LearnSkill(id, 1, false);
            }
        }

        public static void Lua_RemoveSkill(int id)
        {
            if (Game.Instance.GetHostPlayer() != null)
            {
                Game.Instance.GetHostPlayer().SkillMan.RemoveSkill(id);
            }
        }
        #endregion
        #region 剧情

        /// 到trigger列表中寻找trigger，并设置到current working cutscene中开始播放
        public static void SequenceTrigger(int id, bool bPlay)
        {
            // Does nothing without CutsceneMan; bPlay is passed straight to LoadCutScene.
            if (Game.Instance.CutsceneMan != null)
            {
                Game.Instance.CutsceneMan.LoadCutScene(id, bPlay);
            }
        }

        /// <summary>
        /// Same as SequenceTrigger(id, true).
        /// </summary>
        public static void SequenceTrigger(int id)
        {
            if (Game.Instance.CutsceneMan != null)
            {
                Game.Instance.CutsceneMan.LoadCutScene(id, true);
            }
        }
        #endregion

        // 托管相关
        #region trustShip
        public static void BeginTrustShip(ulong playerId, int id)
        {
            // PlayerMan is used without a null check. The host starts its own trust ship; any
            // other player starts an entrust, if the cast to ElsePlayer succeeds.
            Player player = Game.Instance.PlayerMan.GetPlayer(playerId);
            if (player != null)
            {
                if (player.IsHostPlayer())
                {
                    (player as HostPlayer).BeginTrustShip(id);
                }
                else
                {
                    ElsePlayer elsePlayer = player as ElsePlayer;
                    if (elsePlayer != null)
                    {
                        elsePlayer.StartEntrust(id);
                    }
                }
            }
        }

        public static bool IsIninTrustShip()
        {
            if(Game.Instance.GetHostPlayer() == null)
            {
                return false;
            }
            // BehaviorAgent is used without a null check.
            return Game.Instance.GetHostPlayer().BehaviorAgent.IsInTrusteeShip();
        }

        public static bool IsHostPlayerExemptCombat()
        {
            if (Game.Instance.GetHostPlayer() == null)
            {
                return false;
            }
    
            // True only when more than 6 time units of protection remain: end 1000 with now 990
            // gives 10 and true, while now 995 gives 5 and false.
            return (Game.Instance.GetHostPlayer().ProtectedEndTime - TimeMan.CurrentTime) > 6;
        }

        public static int GetHostPlayerProtectEndTime()
        {
            if (Game.Instance.GetHostPlayer() == null)
            {
                return 0;
            }
            
            // 0 without a host.
            return Game.Instance.GetHostPlayer().ProtectedEndTime;
        }

        public static void StopTrustShip(ulong playerId)
        {
            Player player = Game.Instance.PlayerMan.GetPlayer(playerId);
            if (player != null)
            {
                if (player.IsHostPlayer())
                {
                    (player as HostPlayer).StopTrustShip();
                }
                else
                {
                    ElsePlayer elsePlayer = player as ElsePlayer;
                    if (elsePlayer != null)
                    {
                        elsePlayer.StopEntrust();
                    }
                }
            }
        }

        public static void StarGodWeapon(int id)
        {
            if (Game.Instance.GetHostPlayer() != null)
            {
                // The int id is cast to ulong, so a negative id becomes a very large value.
                // StopGodWeapon sets the id back to 0.
                Game.Instance.GetHostPlayer().GodWeaponId = (ulong)id;
            }
        }

        public static void StopGodWeapon(int id)
        {
            if (Game.Instance.GetHostPlayer() != null)
            {
                Game.Instance.GetHostPlayer().GodWeaponId = 0;
            }
        }
        #endregion
        
        /// <summary>
        /// 动态数据OK
        /// </summary>
        public static void OnAllInitDLDataReady()
        {
            if (Game.Instance.GetHostPlayer() != null)
            {
                Game.Instance.GetHostPlayer().OnAllInitDLDataReady();
            }
        }

        public static void OnAllInitDataReady()
        {
            if (Game.Instance.GetHostPlayer() != null)
            {
                Game.Instance.GetHostPlayer().OnAllInitDataReady();
            }
        }
        
        public static void UpdateHostPlayerAllyCountry(int allyCountry)
        {
            if (Game.Instance.GetHostPlayer() != null)
            {
                Game.Instance.GetHostPlayer().AllyCountry = allyCountry;
            }
        }

        /// <summary>
        /// Only the low 8 bits of dir survive the byte cast, e.g. 257 becomes 1.
        /// </summary>
        public static void DecompressDirH(int dir, out float dirX, out float dirY, out float dirZ)
        {
            // 原版定点数描述下的方向
            UnityEngine.Vector3 nDir = MathUtil.DecompressDirH((byte)dir);
            dirX = nDir.x;
            dirY = nDir.y;
            dirZ = nDir.z;
        }
        
        public static GameObject CreateWorldEventScopeOfPrompt(int eventId, float x, float z, int rang)
        {
            // Null when there is no WorldEventMan.
            if (Game.Instance.WorldEventMan == null)
                return null;
            return Game.Instance.WorldEventMan.CreateWorldEventScopeOfPrompt(eventId, x, z, rang);
        }

        /// <summary>
        /// gatherState is cast to DYOBJ_GATHERSTATE without a range check. A missing manager or
        /// object logs the id as an error and changes nothing.
        /// </summary>
        public static void SetDyObjectGatherState(ulong id, int gatherState)
        {
            if (Game.Instance.DyObjectMan == null)
            {
                LogMan.Logout(LogMan.Tag.Error, "Sync DynamicObject Gather State Error: {0}", id);
                return;
            }
            DynamicObject dyObj = Game.Instance.DyObjectMan.GetDynamicObject(id);
            if (dyObj == null)
            {
                LogMan.Logout(LogMan.Tag.Error, "Sync DynamicObject Gather State Error: {0}", id);
                return;
            }
            dyObj.GatherState = (DYOBJ_GATHERSTATE)gatherState;
        }

        public static void PlayDyObjectGatherFX(ulong id)
        {
            if (Game.Instance.DyObjectMan == null)
            {
                return;
            }
            DynamicObject dyObj = Game.Instance.DyObjectMan.GetDynamicObject(id);
            if (dyObj == null)
            {
                return;
            }

            dyObj.PlayGatherEndFX();
        }

        /// <summary>
        /// Forwards the array and record size hints to LuaScriptMgr.CreateLuaTable; does nothing
        /// without a script manager.
        /// </summary>
        public static void CreateLuaTable(int narr, int nrec)
        {
            if (Bean<LuaScriptMgr>.Instance != null)
            {
                Bean<LuaScriptMgr>.Instance.CreateLuaTable(narr, nrec);
            }
        }

        public static void CreateLuaTableTest(int narr, int nrec)
        {
            if (Bean<LuaScriptMgr>.Instance != null)
            {
                Bean<LuaScriptMgr>.Instance.CreateLuaTable(narr, nrec);
            }
        }

        /// <summary>
        /// isFristParam picks TaskParam1 or TaskParam2. idx is truncated to a byte, e.g. 300
        /// becomes 44.
        /// </summary>
        public static void UpdateTaskParam(ulong playerId, bool isFristParam, int idx)
        {
            if (Game.Instance.PlayerMan == null)
            {
                return;
            }
            Player player = Game.Instance.PlayerMan.GetPlayer(playerId);
            if(player != null)
            {
                if (isFristParam)
                {
                    player.TaskParam1 = (byte)idx;
                }
                else
                {
                    player.TaskParam2 = (byte)idx;
                }
            }
        }

        /// <summary>
        /// Runs only when SDK login is possible. The server id and name come from the current
        /// server, and the role fields pass through unchanged.
        /// </summary>
        public static void SubmitGameData(string actionType, string playerId, string playerName, string levelStr, string roleCTime, string roleLevelMTime, string countryId)
        {
            // SDK是否可用
            if (Bean<SDKMan>.Instance.CheckCanLoginBySdk())
            {
                LogMan.Logout(LogMan.Tag.Log, "gameServer--->{0}", actionType);
                ServerData serverData = ServerSettingManager.GetCurrentServer();

                string roleId = playerId;
                string roleName = playerName;
                string roleGrade = levelStr;

                string severName = serverData.mServerID;
                string severLabel = serverData.mName;
                string rolePower = "";

                // createRole, loginRole and upgradeRole trigger their extra SDK calls first. Every
                // action type, including strings not listed here, is then submitted below.
                if (actionType == "createRole")
                {
                    Bean<SDKMan>.Instance.roleCreate(roleId, severName, severLabel, roleName);
                }
                else if (actionType == "loginRole")
                {
                    Bean<SDKMan>.Instance.roleLogin(roleId, severName, roleGrade, severLabel, roleName);
                    
                    // 上报给bugly  userid
                    Bean<SDKMan>.Instance.BuglySetUserId(roleId);
                    
                    // 上报给推送sdk
                    Bean<SDKMan>.Instance.InitNewPusTags(severName, countryId);

                    // On login, the floating view is created only when the isOpenSDKUserCenter
                    // setting is on.
                    if (Bean<Config>.Instance.GameSetting.isOpenSDKUserCenter)
                        Bean<SDKMan>.Instance.CreateFlowView(playerId, severName);
                }
                else if (actionType == "upgradeRole")
                {
                    Bean<SDKMan>.Instance.setLevel(roleGrade);
                }
                Bean<SDKMan>.Instance.SubmitGameData(actionType, roleId, roleName, roleGrade, severName, severLabel, roleCTime, roleLevelMTime, rolePower);
            }
        }

        // 请求购买金额，提供给sdk
        public static void RequestMM(float price, string productId, string productName, string orderId = "")
        {
            // SDK是否可用
            if (Bean<SDKMan>.Instance.CheckCanLoginBySdk())
            {
                // The host player and GameSession are used without null checks.
                ServerData serverData = ServerSettingManager.GetCurrentServer();
                HostPlayer hostPlayer = Game.Instance.GetHostPlayer();
                string roleId = hostPlayer.CID.ToString();
                string appName = Bean<Locale>.Instance.GetBaseString("APP_NAME");
                string cpInfo = Bean<Locale>.Instance.GetBaseString("CP_INFO");
                string roleName = hostPlayer.Name;
                string levelStr = hostPlayer.Level.ToString();
                string serverId = serverData.mServerID;
                // The order id joins the user id, role id and caller's order id with '|'; for
                // example, 1001, 5002 and A7 give 1001|5002|A7.
                string cpOrderid = string.Format("{0}|{1}|{2}", Bean<GameSession>.Instance.UserID, roleId, orderId);
                
                Bean<SDKMan>.Instance.MonyMM(price, productId, productName, appName, roleId, roleName, cpInfo, levelStr, serverId, cpOrderid);
            }
        }

        #region 国外对外暴露方法

        #region UpdateRoleInfo

        //更新角色信息接口
        public static void UpdateRoleInfo(string json)
        {
            // Both checks must pass. IsOverseaVersion always returns true, so in practice the SDK
            // check decides; the json goes to the SDK unchanged.
            if (!Bean<SDKMan>.Instance.CheckCanLoginBySdk()) return;
            if (IsOverseaVersion())
            {
                Bean<SDKMan>.Instance.UpdateRoleInfo(json);
            }
        }
        #endregion

        #region MonyMM
        //购买接口
        //json格式
        //        {
        //           "roleID":"1231",     ----玩家角色ID
        //	"roleName":"玩家角色名称",
        //	 "roleLevel":"50",   ---玩家等级
        //	 "zoneID":"1",
        //	 "zoneName":"服务器名称",
        //	"customInfo":"透传信息至服务器"
        //        }
        public static void MonyMMInfo(string json)
        {
            // Same two checks as UpdateRoleInfo; the purchase json is passed to the SDK unchanged.
            if (!Bean<SDKMan>.Instance.CheckCanLoginBySdk()) return;
            if (IsOverseaVersion())
            {
                Bean<SDKMan>.Instance.MonyMMInfo(json);
            }
        }
        #endregion

        #region freeLogin
        public static void freeLogin()
        {
            // Same two checks; the following oversea menu and service wrappers follow this pattern
            // as well.
            if (!Bean<SDKMan>.Instance.CheckCanLoginBySdk()) return;
            if (IsOverseaVersion())
            {
                Bean<SDKMan>.Instance.freeLogin();
            }
        }
        #endregion

        #region showCustom
        public static void showCustom()
        {
            if (!Bean<SDKMan>.Instance.CheckCanLoginBySdk()) return;
            if (IsOverseaVersion())
            {
                Bean<SDKMan>.Instance.showCustom();
            }
        }


        #endregion

        #region showFloatMenu
        public static void showFloatMenu()
        {
            if (!Bean<SDKMan>.Instance.CheckCanLoginBySdk()) return;
            if (IsOverseaVersion())
            {
                Bean<SDKMan>.Instance.showFloatMenu();
            }
        }
        #endregion

        #region closeFloatMenu
        public static void closeFloatMenu()
        {
            if (!Bean<SDKMan>.Instance.CheckCanLoginBySdk()) return;
            if (IsOverseaVersion())
            {
                Bean<SDKMan>.Instance.closeFloatMenu();
            }
        }


        #endregion
        #endregion

        #region 常用SDK接口

        #region ChangeRoleLogin
        /// <summary>
        /// 切换角色接口函数
        /// </summary>
        /// <returns>成功=1，失败=0</returns>
        public static int ChangeRoleLogin()
        {
            // 1 means the SDK call was made and 0 that SDK login is unavailable; Login, LogOut and
            // Quit use the same convention.
            if (Bean<SDKMan>.Instance.CheckCanLoginBySdk())
            {
                Bean<SDKMan>.Instance.ChangeRoleLogin();
                return 1;
            }
            else
            {
                return 0;
            }
        }

        #endregion

        #region Login
        public static int Login()
        {
            // The start event is recorded before the check, so it is sent even when 0 is returned.
            Bean<SDKMan>.Instance.SetEvent(GAMESERVER_EVENT.DIAN_JI_KAI_SHI);
            if (Bean<SDKMan>.Instance.CheckCanLoginBySdk())
            {
                // The result of SDKMan.Login() is passed to Co.Start with Co.Reason.SDKLogin, and
                // 1 is returned straight away.
                Co.Start(Bean<SDKMan>.Instance.Login(), null, Co.Reason.SDKLogin);
                return 1;
            }
            
            return 0;
        }
        #endregion

        #region LogOut
        public static int LogOut()
        {
            if (Bean<SDKMan>.Instance.CheckCanLoginBySdk())
            {
                Bean<SDKMan>.Instance.LogOut();
                return 1;
            }
            else
            {
                return 0;
            }
        }

        #endregion

        #region Quit
        public static int Quit()
        {
            if (Bean<SDKMan>.Instance.CheckCanLoginBySdk())
            {
                Bean<SDKMan>.Instance.Quit();
                return 1;
            }
            else
            {
                return 0;
            }
        }

        #endregion

        #region InitGameServerConfig
        public static void InitGameServerConfig()
        {
            if (Bean<SDKMan>.Instance.CheckCanLoginBySdk())
            {
                Bean<SDKMan>.Instance.InitGameServerConfig();
            }
        }

        #endregion

        #region CreateFlowView
        public static void CreateFlowView()
        {
            if (Bean<SDKMan>.Instance.CheckCanLoginBySdk())
            {
                // The floating view needs the host player's CID; without a host player nothing is
                // created.
                ServerData serverData = ServerSettingManager.GetCurrentServer();
                Player hostPlayer = Game.Instance.GetHostPlayer();
                if (hostPlayer != null)
                {
                    Bean<SDKMan>.Instance.CreateFlowView(hostPlayer.CID.ToString(), serverData.mServerID);
                }
            }
        }
        #endregion

        #region RemoveFlowView

        /// <summary>
        /// False when SDK login is unavailable; otherwise the SDK's own answer.
        /// </summary>
        public static bool IsCanControlFlowView()
        {
            if (Bean<SDKMan>.Instance.CheckCanLoginBySdk())
            {
                return Bean<SDKMan>.Instance.IsCanControlFlowView();
            }
            return false;
        }

        public static void RemoveFlowView()
        {
            if (Bean<SDKMan>.Instance.CheckCanLoginBySdk())
            {
                Bean<SDKMan>.Instance.RemoveFlowView();
            }
        }

        #endregion

        #region EnterUserCenter

        public static bool IsShowUserCenter()
        {
            if(Bean<SDKMan>.Instance.CheckCanLoginBySdk())
            {
                return Bean<SDKMan>.Instance.IsShowUserCenter();
            }
            return false;
        }

        public static void EnterUserCenter()
        {
            // IsShowUserCenter repeats the SDK check and adds the SDK's own flag, so both must
            // hold.
            if (Bean<SDKMan>.Instance.CheckCanLoginBySdk() && IsShowUserCenter())
            {
                Bean<SDKMan>.Instance.EnterUserCenter();
            }
        }

        #endregion

        #region canOpenBBS

        /// <summary>
        /// False when SDK login is unavailable.
        /// </summary>
        public static bool canOpenBBS()
        {
            if (Bean<SDKMan>.Instance.CheckCanLoginBySdk())
            {
                return Bean<SDKMan>.Instance.canOpenBBS();
            }
            return false;
        }

        #endregion

        #region showBBS

        public static void showBBS()
        {
            if (Bean<SDKMan>.Instance.CheckCanLoginBySdk())
            {
                Bean<SDKMan>.Instance.showBBS();
            }
        }
        #endregion

        #region showYSDKVPlayer

        /// <summary>
        /// Each query and action pair here follows one rule: the query returns false and the action
        /// does nothing when SDK login is unavailable.
        /// </summary>
        public static bool hasYSDKVPlayer()
        {
            if (Bean<SDKMan>.Instance.CheckCanLoginBySdk())
            {
                return Bean<SDKMan>.Instance.hasYSDKVPlayer();
            }
            return false;
        }

        public static void showYSDKVPlayer()
        {
            if (Bean<SDKMan>.Instance.CheckCanLoginBySdk())
            {
                Bean<SDKMan>.Instance.showYSDKVPlayer();
            }
        }

        #endregion

        #region hasGameServerCostomService

        public static bool hasGameServerCostomService()
        {
            if (Bean<SDKMan>.Instance.CheckCanLoginBySdk())
            {
                return Bean<SDKMan>.Instance.hasGameServerCostomService();
            }
            return false;
        }

        #endregion

        #region gameServerCostomService

        public static void gameServerCostomService()
        {
            if (Bean<SDKMan>.Instance.CheckCanLoginBySdk())
            {
                Bean<SDKMan>.Instance.gameServerCostomService();
            }
        }

        #endregion

        #region

        /// <summary>
        /// Forwards to SDKMan.Other only when SDK login is possible.
        /// </summary>
        public static void Other()
        {
            if (Bean<SDKMan>.Instance.CheckCanLoginBySdk())
            {
                Bean<SDKMan>.Instance.Other();
            }
        }

        #endregion

        #region AntiAddictionQuery
        //是否需要防沉迷请求
        public static bool HasAntiAddictionQuery()
        {
            if (Bean<SDKMan>.Instance.CheckCanLoginBySdk())
            {
                return Bean<SDKMan>.Instance.HasAntiAddictionQuery();
            }
            return false;
        }

        //防沉迷请求
        public static void AntiAddictionQuery()
        {
            if (Bean<SDKMan>.Instance.CheckCanLoginBySdk())
            {
                Bean<SDKMan>.Instance.AntiAddictionQuery();
            }
        }

        #endregion

        #region Share
        //是否需要分享功能
        public static bool HasShare()
        {
            if (Bean<SDKMan>.Instance.CheckCanLoginBySdk())
            {
                return Bean<SDKMan>.Instance.HasShare();
            }
            return false;
        }

        //分享
        public static void Share()
        {
            if (Bean<SDKMan>.Instance.CheckCanLoginBySdk())
            {
                Bean<SDKMan>.Instance.Share();
            }
        }
        #endregion

        #region openGameGradeActivity
        public static void openGameGradeActivity(string jsonStr)
        {

        }
        #endregion

        #region firstTimeExperience
        public static void firstTimeExperience(string actionStr)
        {

        }
        #endregion

        #region

        public static void retention(string actionStr)
        {

        }
        #endregion
        #region purchaseCompleteLog
        //购买完成接口
        public static void purchaseCompleteLog(string jsonStr)
        {
        }
        #endregion
        #region
        public static void pushEnable(int flag)
        {

        }
        #endregion

        #region
        public static void setPushIcon(string jsonstr)
        {
        }
        #endregion
        #region
        public static void nightPushEnable(int flag)
        {

        }
        #endregion

        #region 谷歌成就

        public static void googleAchievementsUnlock(string jsonStr)
        {
        }

        public static bool isUseGoogleAchievements()
        {
            return false;
        }


        public static void openGoogleAchievements()
        {
        }
        #endregion

        #region 台湾接口
        public static bool isUseNaverCafePlugSdk()
        {
            return false;
        }

        public static void openNaverCafeApp()
        {
        }

        public static void showNaverCafePlugWidget()
        {
        }

        public static void openHome()
        {

        }

        public static void openBoard()
        {
        }
        #endregion

        #region 消耗品
        public static void CallConsumePurchase()
        {
        }
        #endregion
        #endregion

        #region 账号切换,这两个是用来给lua处理消息用的
        //提供给lua使用的接口
        public static int SwitchAccount()
        {
            // Always returns 0 to Lua.
            return 0;
        }
        //提供给lua使用的验证账号信息
        public static int CheckCanLoginBySdk()
        {
            // This Lua-facing method is separate from SDKMan.CheckCanLoginBySdk, which the
            // wrappers above call; it always returns 0.
            return 0;
        }

        /// <summary>
        /// The guide move and guide wall methods do nothing without a host. Each End method clears
        /// what its Start method set on GuideMoveMan.
        /// </summary>
        public static void StartGuideMove(string modeName, int posX, int posY, int posZ)
        {
            HostPlayer hostPlayer = Game.Instance.GetHostPlayer();
            if (hostPlayer == null)
                return;

            hostPlayer.GuideMoveMan.SetGuideMoveInfo(modeName, posX, posY, posZ);
        }

        public static void EndGuideMove()
        {
            HostPlayer hostPlayer = Game.Instance.GetHostPlayer();
            if (hostPlayer == null)
                return;

            hostPlayer.GuideMoveMan.ClearGuideMove();
        }

        public static void StartGuideWall(string modeName, int posX, int posY, int posZ)
        {
            HostPlayer hostPlayer = Game.Instance.GetHostPlayer();
            if (hostPlayer == null)
                return;

            hostPlayer.GuideMoveMan.SetGuideWallInfo(modeName, posX, posY, posZ);
        }

        public static void EndGuideWall()
        {
            HostPlayer hostPlayer = Game.Instance.GetHostPlayer();
            if (hostPlayer == null)
                return;
        
            hostPlayer.GuideMoveMan.ClearGuideWall();
        }

        /// <summary>
        /// Both fields are written together, so the country id always comes from the same call as
        /// the flag.
        /// </summary>
        public static void SetIsCountryWar(bool isCountryWar, int CountryWarCountryId)
        {
            HostPlayer hostPlayer = Game.Instance.GetHostPlayer();
            if (hostPlayer == null)
                return;

            hostPlayer.IsCountryWar = isCountryWar;
            hostPlayer.CountryWarCountryId = CountryWarCountryId;
        }


        /// <summary>
        /// Forwards all six values to HostPlayer.StarMoveTrigger; nothing happens without a host.
        /// </summary>
        public static void StartMoveTrigger(int triggerId, int cutsceneId, int posX, int posY, int posZ, int range)
        {
            HostPlayer hostPlayer = Game.Instance.GetHostPlayer();
            if (hostPlayer == null)
                return;

            hostPlayer.StarMoveTrigger(triggerId, cutsceneId, posX, posY, posZ, range);
        }

        /// <summary>
        /// isChangeScene is passed on as an int, unconverted.
        /// </summary>
        public static void EndMoveTrigger(int isChangeScene)
        {
            HostPlayer hostPlayer = Game.Instance.GetHostPlayer();
            if (hostPlayer == null)
                return;

            hostPlayer.EndMoveTrigger(isChangeScene);
        }

        /// <summary>
        /// NPCMan is used without a null check; with no NPC for the template id, no guide is
        /// created.
        /// </summary>
        public static void NpcArrowTrigger(int npcTempId, string uiName, int showTime, string desc1, string desc2, string desc3)
        {
            NPC npc = Game.Instance.NPCMan.GetNpcByTID(npcTempId, true, false);
            if (npc != null)
            {
                npc.CreateNpcHeaderGuide(uiName, showTime, desc1, desc2, desc3);
            }
        }

        /// <summary>
        /// BehaviorAgent is used without a null check.
        /// </summary>
        public static void EndAutoPathing()
        {
            HostPlayer hostPlayer = Game.Instance.GetHostPlayer();
            if (hostPlayer == null)
                return;

            hostPlayer.BehaviorAgent.StopMove();
        }

        /// <summary>
        /// Plays the named sound with fixed extra arguments 0, true and false.
        /// </summary>
        public static void Play2DSoundFile(string soundName)
        {
            Bean<SoundPlayer>.Instance.Play2DSoundFile(soundName, 0, true, false);
        }

        /// <summary>
        /// -1 when there is no host; otherwise the host's own result.
        /// </summary>
        public static int SendRideUnRide(bool bRide)
        {
            HostPlayer hostPlayer = Game.Instance.GetHostPlayer();
            if (hostPlayer == null)
            {
                return -1;
            }

            return hostPlayer.SendRideUnRide(bRide);
        }

        // 是否飞行
        public static int SendRideUnRideNew(bool bRide, bool isFly, bool fightingFly, int rideMountId)
        {
            // -1 when there is no host; the four values are passed on unchanged.
            HostPlayer hostPlayer = Game.Instance.GetHostPlayer();
            if (hostPlayer == null)
            {
                return -1;
            }

            return hostPlayer.SendRideUnRideNew(bRide, isFly, fightingFly, rideMountId);
        }

        /// <summary>
        /// The treasure hunt methods use the host player without a null check.
        /// </summary>
        public static void SetTreasureInfo(UInt64 type, int treasureId, int mapId, int posx, int posy, int posz)
        {
            Game.Instance.GetHostPlayer().SetTreasureHuntInfo(type, treasureId, mapId, posx, posy, posz);
        }

        public static void ClearHuntBox(UInt64 type)
        {
            Game.Instance.GetHostPlayer().ClearHuntBox(type);
        }

        public static void UpdateHuntBox()
        {
            Game.Instance.GetHostPlayer().UpdateHuntBox();
        }

        public static void EnableUICamera(bool enable)
        {
            Game.Instance.EnableUICamera(enable);
        }

        public static void EnableUICameraNgui2(bool enable)
        {
            Game.Instance.EnableUICameraNgui2(enable);
        }

        public static void ResetUserInput()
        {
            Bean<ProcessingInputInterface>.Instance.Reset();
        }

        /// <summary>
        /// Only the NGUI and NGUI_2 camera types are handled; any other type returns without
        /// changes.
        /// </summary>
        public static void ResetAnchorCamera(GameObject rootObj, int nCameraType)
        {
            if (rootObj == null)
            {
                return;
            }

            UICamera cam = null;
            if (nCameraType ==  (int)EnumUICameraType.EUICAMERATYPE_NGUI)
            {
                cam = Game.Instance.uiCamera;
            }
            else if (nCameraType == (int)EnumUICameraType.EUICAMERATYPE_NGUI_2)
            {
                cam = Game.Instance.uiCameraNgui2;
            }
            else
            {
                return;
            }

            UIAnchor[] anchorList = rootObj.GetComponentsInChildren<UIAnchor>(true);
            if (anchorList == null)
            {
                return;
            }

            for (int i = 0; i < anchorList.Length; ++i)
            {
                // Anchors that already have a camera keep it; only those without one get the
                // chosen UICamera's cachedCamera.
                if (anchorList[i] != null && anchorList[i].uiCamera == null)
                {
                    anchorList[i].uiCamera = cam.cachedCamera;
                }
            }            
        }

        // 返回当前是否正在播放剧情
        public static bool IsPlayingCutscene()
        {
            // False when there is no CutsceneMan.
            if (Game.Instance.CutsceneMan == null)
            {
                return false;
            }
            return Game.Instance.CutsceneMan.IsPlaying;
        }

        // 获得战场国战信息
        public static void GetFBCountryWarNum(out int killerNum, out int deadNum, out int assetNum)
        {
            // The host player is used without a null check.
            killerNum = Game.Instance.GetHostPlayer().FBCountryWarKillNum;
            deadNum = Game.Instance.GetHostPlayer().FBCountryWarDeadNum;
            assetNum = Game.Instance.GetHostPlayer().FBCountryWarAssetNum;
        }
        #endregion

        public static void SetNpcSpeech(ulong npcId, string txt)
        {
            // Only ids that Global.ISNPCID accepts are looked up; a missing manager or NPC changes
            // nothing.
            if (Global.ISNPCID(npcId))
            {
                NPCManager npcManager = Game.Instance.NPCMan;
                if (npcManager != null)
                {
                    NPC npc = npcManager.GetNPC(npcId);
                    if (npc != null)
                    {
                        npc.SetSpeachText(txt);
                    }
                }
            }
        }

        // 根据偏移量设置贴图的Rect
        public static void SetUITextureUV(UITexture tex, float cx, float cy, float w, float h)
        {
            // The rect is centred on (cx, cy): cx 0.5, cy 0.5, w 0.5 and h 0.5 give x 0.25, y
            // 0.25, width 0.5 and height 0.5.
            tex.uvRect = new Rect(cx - w / 2, cy - h / 2, w, h);
            // Clamp keeps the texture from repeating when the rect reaches outside 0 to 1. It
            // changes wrapMode on the texture object itself, so every user of that texture sees
            // the change.
            if ( tex.mainTexture != null )
                tex.mainTexture.wrapMode = TextureWrapMode.Clamp;
        }

        //异步调用GC
        public static void GCAsync()
        {
            // Forwards to ResourceReleaseMan.GCAsync.
            Bean<ResourceReleaseMan>.Instance.GCAsync();
        }

        // 后台声音设置接口
        public static void PlayOrPauseMusic(bool IsStart)
        {
            // IsStart true plays the music and false pauses it.
            Singleton<MusicPlayer>.Instance.PauseOrPlayMusic(IsStart);
        }
        public static void RestoreMusic()
        {
            // Plays when the CloseMusic setting is off and pauses when it is on.
            PlayOrPauseMusic(!Bean<Config>.Instance.GameSetting.CloseMusic);
        }

        public static void RestoreSound()
        {
            // Restores sound from oldCloseSound and passes isRestore false, so the saved value is
            // not overwritten. It only brings back what an earlier PlayOrPauseSound call with
            // isRestore true saved.
            PlayOrPauseSound(!Bean<Config>.Instance.GameSetting.oldCloseSound, false);
        }

        public static void PlayOrPauseSound(bool IsStart, bool isRestore)
        {
            if(isRestore)
            {
                // With isRestore, the current CloseSound is saved first so RestoreSound can bring
                // it back later; without it, the earlier saved value stays.
                Bean<Config>.Instance.GameSetting.oldCloseSound = Bean<Config>.Instance.GameSetting.CloseSound;
            }
            // CloseSound is stored as the inverse of IsStart.
            Bean<Config>.Instance.GameSetting.CloseSound = !IsStart;
        }

        // 获取释放技能相关的 用作托管重连后读取技能使用自表 使用本地配置数据
        public static short[] GetCastSkillSequence()
        {
            // Reads the sequence from the local HelperSetting, not from the server.
            return Bean<Config>.Instance.HelperSetting.GetCastSkillSequence();
        }

        /// 设置释放技能相关的 
        public static void SetCastSkillSequenc(int index, short skillIndex)
        {
            Bean<Config>.Instance.HelperSetting.SetCastSkillSequenc(index, skillIndex);
        }

        /// 获取智能提示 配置项的bit或  用作联通OTA需求设置相关
        public static Int64[] GetInforms()
        {
            return Bean<Config>.Instance.HelperSetting.GetInforms();
        }

        /// 设置智能提示 配置项的bit或
        public static void SetInforms(int index, Int64 skillIndex)
        {
            Bean<Config>.Instance.HelperSetting.SetInforms(index, skillIndex);
        }

        // 获取挖宝记录
        public static bool GetHuntTaskData(byte index)
        {
            // index is 1-based: index 1 reads datas[0]. Index 0, or one beyond the length, returns
            // false; with 10 records, index 11 gives false.
            bool[] datas = Bean<Config>.Instance.HuntTaskData.GetHuntTaskData();
            if (index - 1 < 0 || index - 1 >= datas.Length)
            {
                // 错误
                return false;
            }
            return datas[index - 1];
        }

        // 设置挖宝记录
        public static void SetHuntTaskData(int index, bool value)
        {
            // Converts the 1-based index to the 0-based byte that SetHuntTaskData takes; index 1
            // writes slot 0.
            Bean<Config>.Instance.HuntTaskData.SetHuntTaskData((byte)(index - 1), value);
        }

        // 清理挖宝记录
        public static void ClearHuntTaskData()
        {
            bool[] datas = Bean<Config>.Instance.HuntTaskData.GetHuntTaskData();
            // Loops from 1 to Length, so each call hands SetHuntTaskData a valid 1-based index.
            for (int i = 1; i <= datas.Length; ++i)
            {
                SetHuntTaskData(i, false);
            }
        }

        // 获得当前引用的CLRObject的数量
        public static int GetCLRObjectNum()
        {
            // Reads the object count straight from the Lua translator.
            return Bean<LuaScriptMgr>.Instance.lua.translator.objectsNum;
        }

        // 输出dlg中引用的CLRObject
        public static void PrintDlgCLRObject(int CLRObjectNum)
        {
            Bean<LuaScriptMgr>.Instance.lua.translator.PrintDlgCLRObject(CLRObjectNum);
        }

        /// 语音标志显示
        public static void UpdateVoiceSpriteStatus(ulong playerId, int iTrue, string spriteName)
        {
            Player player = Game.Instance.PlayerMan.GetPlayer(playerId);
            if (player != null)
            {
                // Any nonzero iTrue counts as true.
                player.SetVoiceSprite(iTrue != 0, spriteName);
            }
        }

        public static void Vibrate(int milliseconds)
        {
            // Forwards the duration in milliseconds to DeviceNativeCall.VibrateTime.
            DeviceNativeCall.VibrateTime(milliseconds);
        }

        /// 获得当前网络状态
        public static int GetNetState()
        {
            // The network type enum is returned as its integer value.
            return (int)DeviceNativeCall.GetNetType();
        }

        /// 获得当前电池状态
        public static int GetBatteryLevel()
        {
            return DeviceNativeCall.GetBatteryStrength();
        }

        // 用于字符串合法性检查
        public static bool StringLegalCheck(string str, int[] legalArr)
        {
            // 数组必须是[已知]偶数个
            if (legalArr.Length % 2 == 1)
            {
                // An odd-length array fails at once, even for an empty string.
                return false;
            }
            // legalArr holds inclusive [start, end] pairs of UTF-16 code values, and each
            // character must fall inside at least one pair. With {48, 57, 65, 90}, "A1" passes and
            // "a" (97) fails. An empty string passes for any even-length array.
            for (int i = 0; i < str.Length; i++)
            {
                int c = (int)str[i];
                bool isLegal = false;
                for (int j = 0; j < legalArr.Length; j += 2)
                {
                    int start = legalArr[j];
                    int end = legalArr[j + 1];
                    if (c >= start && c <= end)
                    {
                        isLegal = true;
                        break;
                    }
                }
                if (!isLegal)
                {
                    // Logs the string, the failing index and the code in hex, then stops at the
                    // first illegal character.
                    LogMan.Logout(LogMan.Tag.Debug, "StringLegalCheck illegal : {0}, {1}-{2:x02}", str, i, c);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 服务器同步TimeMan
        /// <param name="sysTime">时间</param>
        /// <param name="zong_off">时区</param>
        /// </summary>
        ///	<returns>void
        public static void RecvTimeSync(int sysTime, int zong_off)
        {
            // Forwards the server time and zone offset to TimeMan unchanged.
            TimeMan.RecvTimeSync(sysTime, zong_off);
        }

        public static bool RegexIsMatch(string rex, string str)
        {
            // An empty pattern or text returns false before anything is compiled; both must be
            // non-null. An invalid pattern makes the Regex constructor throw.
            if (rex.Length == 0 || str.Length == 0)
            {
                return false;
            }
            // A new Regex is built on every call; nothing is cached between calls.
            System.Text.RegularExpressions.Regex reg = new Regex(rex);
            if (reg == null)
            {
                return false;
            }

            return reg.IsMatch(str);
        }

        //削弱启动
        public static void ShowStarCityOwner(int prof, int[] pos, int layer,
            int act, int mGender, int scale, string name)
        {
            // Nothing happens without a host; StrongPointMan is used without a null check.
            HostPlayer player = Game.Instance.GetHostPlayer();
            if (player == null)
            {
                return;
            }
            player.StrongPointMan.SetStarCityOwnerInfo(prof, pos, layer, act, mGender, scale, name);
        }

        public static void SetStarCityOwnerEquip(int[] equips)
        {
            HostPlayer player = Game.Instance.GetHostPlayer();
            if (player == null)
            {
                return;
            }
            player.StrongPointMan.UpdateEquipments(equips);
        }
        /// <summary>
        /// 处于被上下左右箭头按钮选定状态
        /// </summary>
        public static void ShowCatureEffects(ulong playerId)
        {
            // PlayerMan is used without a null check; an unknown player id is ignored.
            Player player = Game.Instance.PlayerMan.GetPlayer(playerId);
            if (player != null)
            {
                player.ShowCatureEffects();
            }
        }
        /// <summary>
        /// 取消被上下左右箭头按钮选定状态
        /// </summary>
        public static void EndCatureEffects(ulong playerId)
        {
            Player player = Game.Instance.PlayerMan.GetPlayer(playerId);
            if (player != null)
            {
                player.EndCatureEffects();
            }
        }
        #region
        /// <summary>
		/// 启动转盘
		/// </summary>
		/// <param name="go"></param>
		/// <param name="totalIndex"></param>
		/// <param name="intervalAngleFactor"></param>
		/// <param name="speed"></param>
        public static void StartTurnTable(GameObject go, int totalIndex, float intervalAngleFactor, float speed)
        {
            if (go == null)
            {
                return;
            }

            // Init runs only when the component is first added. Later calls reuse it with the
            // original totalIndex and angle factor, and only the speed changes.
            TurnTableControl control = go.GetComponent<TurnTableControl>();

            if (control == null)
            {
                control = go.AddComponent<TurnTableControl>();
                control.Init(go, totalIndex, intervalAngleFactor);
            }

            control.StartRotation(speed);
        }
		
		/// <summary>
		/// 结束转盘
		/// </summary>
		/// <param name="go"></param>
        public static void StopTurnTable(GameObject go)
        {
            // Does nothing when go is null or has no TurnTableControl, so it has effect only after
            // StartTurnTable has run on that object.
            if (go == null)
            {
                return;
            }

            TurnTableControl control = go.GetComponent<TurnTableControl>();
            if (control == null)
            {
                return;
            }

            control.StopRotation();
        }
		
		/// <summary>
		/// 设置转盘停止的位置
		/// </summary>
        /// <param name="go"></param>
        /// <param name="indexList"></param>		
        public static void SetTurnTableAward(GameObject go, int[] indexList)
        {
            if (go == null)
            {
                return;
            }

            // Like StopTurnTable, this needs the component that StartTurnTable added; otherwise
            // the indices are ignored.
            TurnTableControl control = go.GetComponent<TurnTableControl>();
            if (control == null)
            {
                return;
            }

            control.SetStopLocation(indexList);
        }

        /// <summary>
        /// Returns SDKMan.ChannelName without the SDK login check.
        /// </summary>
        public static string GetChannelName()
        {
            return Bean<SDKMan>.Instance.ChannelName;
        }

        
        public static string GetVerifyCode(string phoneNumber)
        {
            return "";
        }
        
        /// <summary>
        /// Returns whatever SDKMan.GetMetaValue returns for the key, without the SDK login check.
        /// </summary>
        public static string GetMetaValue(string metaKey)
        {
            return Bean<SDKMan>.Instance.GetMetaValue(metaKey);
        }

        #endregion

        #region 抓屏

        public static void UploadLogFileToServer()
        {
            ConsoleLog.UploadLogFileToServer();
        }

        public static void CaptureScreenTexture(bool disableUI, bool useSystemCapture)
        {
        }

        public static void DisplayCapture(UITexture uiTex)
        {
        }

        public static void ShareCapture(int iType)
        {
        }

        #endregion

        #region 事件埋点
        /// <summary>
        /// Event tracking calls go straight to SDKMan, without the SDK login check.
        /// </summary>
        public static void SetEvent(string identifier, int iCheckOneTime = 0)
        {
            Bean<SDKMan>.Instance.SetEvent(identifier, iCheckOneTime);
        }

        public static void SetEvent(string identifier, string content)
        {
            Bean<SDKMan>.Instance.SetEvent(identifier, content);
        }


        public static void setEventWithHashMap(string identifier, string content)
        {
            Bean<SDKMan>.Instance.setEventWithHashMap(identifier, content);
        }


        public static void beginEvent(string identifier)
        {
            Bean<SDKMan>.Instance.beginEvent(identifier);
        }

        //结束自定义事件。
        public static void endEvent(string identifier, string content)
        {
            Bean<SDKMan>.Instance.endEvent(identifier, content);
        }
        #endregion

        #region 框架新增加lua调用接口
        // 是否国外版本
        public static bool IsOverseaVersion()
        {
            // Always true, so the oversea SDK wrappers depend only on the SDK login check.
            return true;
        }

        /// 获取语言类型
        public static int GetLanguageVersion()
        {
            return AppContext.LANGUAGE;
        }

        public static int GetResLanguageVersion()
        {
            return AppContext.RES_LANGUAGE;
        }


        /// 获取语言类型
        public static bool SaveLanguageConfig(int resLangId)
        {
            // Overwrites the file with the current language and resLangId separated by a space;
            // for example, 1 and 3 give "1 3". True is returned whenever the write completes,
            // because File.WriteAllText throws on failure rather than returning.
            File.WriteAllText(AppPathInit.ExternalFolder + "/bootconfig/language", string.Format("{0} {1}", AppContext.LANGUAGE, resLangId));
            return true;
        }

        // 重启游戏
        public static void RestartApp()
        {
            Game.Instance.RestartGame();
        }

        public static void ChangeResolution(int idx)
        {
            // Only stores the index in GameSetting; nothing is applied within this method.
            Bean<Config>.Instance.GameSetting.PreferedWinResolution = idx;
        }

        public static void PlayerSetCustomHeadIcon()
        {
            // Calls the Android method by name; no result comes back here.
            AndroidCaller.Call("SelectHeadPictureFromFile");
        }

        public static void DeletePlayerCustomHeadIcon(ulong actorId)
        {
           // Forwards the actor id to PlayerHeadIconMan; the save, display and request methods
           // below likewise pass their arguments on unchanged.
           PlayerHeadIconMan.Instance.DeletePlayerHeadIcon(actorId); 
        }

        public static void SavePlayerCustomHeadIcon(string path)
        {
            PlayerHeadIconMan.Instance.SaveCropImage(path);
        }

        public static void DisplayTemporaryHeadIcon(string path, UITexture tex)
        {
            PlayerHeadIconMan.Instance.ShowTemporaryHeadIcon(path, tex);
        }

        public static void SetPlayerHeadIcon(UITexture uiTex, ulong actorId)
        {
            PlayerHeadIconMan.Instance.RequestUIDisplay(uiTex, actorId);
        }
        #endregion

    }
    #endregion
}
